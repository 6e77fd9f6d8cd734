using System;

/// <summary>Flags of SetWindowPos (SWP_*).</summary>
[Flags]
public enum SetWindowPosFlags : uint
{
    NoZOrder = 0x0004,
    NoActivate = 0x0010,
    NoOwnerZOrder = 0x0200,
}
