/// <summary>
/// Byte-backed values in which the three nonzero members each carry a one-character Border
/// attribute, and Other aliases ReparsePoint (3).
/// </summary>
public enum Bucket : byte
{
    None = 0,
    [Border("", "", 'S', default)]
    SymbolicLink = 1,
    [Border("", "", 'J', default)]
    Junction = 2,
    [Border("", "", 'R', default)]
    ReparsePoint = 3,
    Other = ReparsePoint,
}
