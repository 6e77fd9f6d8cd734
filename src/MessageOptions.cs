/// <summary>What a message box says: text, caption, icon, buttons and details.</summary>
public sealed class MessageOptions
{
    public MessageOptions(string text, string caption, MessageIcon icon, MessageButtons buttons, string details)
    {
        Text = text;
        Caption = caption;
        Icon = icon;
        Buttons = buttons;
        Details = details;
    }

    public MessageOptions(string text, MessageIcon icon, MessageButtons buttons, string caption, string details)
        : this(text, caption, icon, buttons, details)
    {
    }

    public string Text { get; set; }

    public string Caption { get; set; }

    public MessageIcon Icon { get; set; }

    public MessageButtons Buttons { get; set; }

    /// <summary>More text, shown when the user expands the message.</summary>
    public string Details { get; set; }
}
