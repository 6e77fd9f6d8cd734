/// <summary>
/// Byte flags covering every single bit from 1 to 128, with None at zero.
/// </summary>
public enum Shift : byte
{
    None = 0,
    HasExtraByte = 1,
    Shift2 = 2,
    Shift4 = 4,
    Shift8 = 8,
    Shift16 = 16,
    Shift32 = 32,
    Shift64 = 64,
    Shift128 = 128,
}
