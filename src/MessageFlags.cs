using System;

/// <summary>How a message box is shown.</summary>
[Flags]
public enum MessageFlags
{
    None = 0,

    /// <summary>Centred on its owner, which waits for it.</summary>
    Modal = 1,
}
