using SkiaSharp;

/// <summary>
/// Options of the program's bitmap rendering: the pixel format it draws in, and the size of a pixel of each format.
/// </summary>
public sealed class RenderOptions(RenderOption format)
{
    /// <summary>The options of the WinForms renderer: GDI+ bitmaps, 32 bits per pixel in BGRA order.</summary>
    public static RenderOptions Default { get; } = new RenderOptions(RenderOption.Bgra8888);

    public RenderOption Format { get; } = format;

    /// <summary>The bytes one pixel of <paramref name="format"/> takes.</summary>
    public static int GetStep(RenderOption format) => ColorTypeConverter.ToSkColorType(format).GetBytesPerPixel();
}
