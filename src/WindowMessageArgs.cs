using System;
using System.Windows.Forms;

/// <summary>A window message seen by the program's message filter.</summary>
public sealed class WindowMessageArgs : EventArgs
{
    public WindowMessageArgs(Message message)
    {
        Message = message;
    }

    public Message Message { get; }

    /// <summary>Set by a handler that has dealt with the message, so that it goes no further.</summary>
    public bool Handled { get; set; }
}
