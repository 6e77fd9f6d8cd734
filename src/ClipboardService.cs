using System.Runtime.Intrinsics;
using System.Runtime.Intrinsics.X86;

/// <summary>
/// Доступ к буферу обмена через API Windows Forms.
/// </summary>
public sealed class ClipboardService : StringValueBase
{
    public static ClipboardService Instance { get; } = new ClipboardService();

    /// <summary>
    /// Читает текст из буфера обмена.
    /// </summary>
    public override bool TryGetText(out string text)
    {
        text = null;
        try
        {
            text = System.Windows.Forms.Clipboard.GetText();
            return true;
        }
        catch { return false; }
    }

    /// <summary>
    /// Записывает текст в буфер обмена или очищает его для пустой строки.
    /// </summary>
    public override bool TrySetText(string text)
    {
        try
        {
            if (StringExtensions.IsEmpty(text)) System.Windows.Forms.Clipboard.Clear();
            else System.Windows.Forms.Clipboard.SetText(text);
            return true;
        }
        catch { return false; }
    }

    /// <summary>
    /// Записывает текст в буфер обмена в заданном формате.
    /// </summary>
    public void SetTextWithFormat(string text, System.Windows.Forms.TextDataFormat format)
    {
        if (StringExtensions.IsEmpty(text)) return;
        try { System.Windows.Forms.Clipboard.SetText(text, format); }
        catch { }
    }

    /// <summary>
    /// Помещает изображение в буфер обмена.
    /// </summary>
    public void SetImage(System.Drawing.Bitmap image)
    {
        if (image != null)
        {
            try { System.Windows.Forms.Clipboard.SetImage(image); }
            catch { }
        }
    }
}
