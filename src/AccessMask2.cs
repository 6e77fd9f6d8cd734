public enum AccessMask2 : byte
{
    None = 0,
    Bit0 = 1,
    Bit1 = 2,
    Bit2 = 4,
    Bit3 = 8,
    Bit4 = 16,
    Bit5 = 32,
    Bit6 = 64,
    ReadWrite = 3,
    LowSix = 63,
    LowSeven = 127,
    Mask12 = 12,
    Mask13 = 13,
    Mask15 = 15,
}
