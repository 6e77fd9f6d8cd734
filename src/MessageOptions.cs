using System;

/// <summary>What a message box says: text, caption, icon, buttons and details.</summary>
public sealed class MessageOptions
{
    public MessageOptions(string text, string caption, MessageIcon icon, MessageButtons buttons, Func<MessageButtons, string> resultText)
    {
        Text = text;
        Caption = caption;
        Icon = icon;
        Buttons = buttons;
        ResultText = resultText;
    }

    public MessageOptions(string text, MessageIcon icon, MessageButtons buttons, string caption, string details)
        : this(text, caption, icon, buttons, (Func<MessageButtons, string>)null)
    {
        Details = details;
    }

    public string Text { get; set; }

    public string Caption { get; set; }

    public MessageIcon Icon { get; set; }

    public MessageButtons Buttons { get; set; }

    /// <summary>More text, shown when the user expands the message.</summary>
    public string Details { get; set; }

    /// <summary>What the answer was, told for the button the user chose (the box logs it).</summary>
    public Func<MessageButtons, string> ResultText { get; set; }
}
