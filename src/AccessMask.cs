/// <summary>
/// Power-of-two flags from Read to Admin; ReadWriteExecute is 1|2|4 (7) and All is 15, every flag
/// combined.
/// </summary>
public enum AccessMask
{
    None = 0,
    Read = 1,
    Write = 2,
    Delete = 4,
    Admin = 8,
    ReadWriteExecute = 7,
    All = 15,
}
