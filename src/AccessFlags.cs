/// <summary>
/// Each named value sets one distinct bit, using all eight bits of the byte.
/// </summary>
public enum AccessFlags : byte
{
    None = 0,
    Read = 1,
    Write = 2,
    Execute = 4,
    Delete = 8,
    Create = 16,
    Modify = 32,
    Share = 64,
    Admin = 128,
}
