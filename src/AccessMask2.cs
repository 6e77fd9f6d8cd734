/// <summary>
/// Byte-sized bit flags with single bits up to 64, plus combined masks.
/// </summary>
public enum AccessMask2 : byte
{
    None = 0,
    First = 1,
    Root = 2,
    Name = 4,
    Last = 8,
    Previous = 16,
    Relative = 32,
    Scheme = 64,
    ReadWrite = 3,
    LowSix = 63,
    LowSeven = 127,
    Mask12 = 12,
    Mask13 = 13,
    Mask15 = 15,
}
