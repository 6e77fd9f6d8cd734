using System;

/// <summary>
/// The buttons a message box shows; the single buttons combine as flags.
/// </summary>
[Flags]
public enum MessageButtons
{
    None = 0,
    OkButtn = 1,
    YesButtn = 2,
    NoButtn = 4,
    CnclButt = 8,
    CloseBtn = 16,
    TryagBtn = 32,
    ContButt = 64,
    CantBeBt = 128,
    CustomBB = 256,
    OK = OkButtn,
    Ok = OkButtn,
    Yes = YesButtn,
    No = NoButtn,
    YesNo = YesButtn | NoButtn,
}

/// <summary>
/// What the user answered to a message box or task dialog.
/// </summary>
public enum MessageResult
{
    None = 0,
    Ok = 1,
    Cancel = 2,
    Abort = 3,
    Yes = 6,
    No = 7,
    Close = 8,
    Continue = 11,
    Handled = 12,
    Accepted = 13,
}

/// <summary>
/// How a notification draws attention to itself.
/// </summary>
public enum MessageKind
{
    None = 0,
    Flash = 1,
}
