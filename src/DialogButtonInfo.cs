/// <summary>
/// A button of a message box: an extra button with its own text and result, or (without text) which of the
/// standard buttons is the default.
/// </summary>
public readonly struct DialogButtonInfo
{
    public DialogButtonInfo(string text, MessageResult result)
    {
        Text = text;
        Result = result;
    }

    public DialogButtonInfo(MessageResult result, string text) : this(text, result)
    {
    }

    public string Text { get; }

    public MessageResult Result { get; }

    /// <summary>An extra button is asked for.</summary>
    public bool IsCustom => !string.IsNullOrEmpty(Text);

    public static DialogButtonInfo FromResult(MessageResult result) => new DialogButtonInfo(null, result);

    public static DialogButtonInfo WithDefault(MessageResult result) => FromResult(result);
}
