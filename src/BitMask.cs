/// <summary>
/// Zero plus single bits from 1 to 512; Mask60 is 4|8|16|32 and Mask963 is 512|256|128|64|2|1.
/// </summary>
public enum BitMask
{
    Mask0 = 0,
    Mask1 = 1,
    Mask2 = 2,
    Mask4 = 4,
    Mask8 = 8,
    Mask16 = 16,
    Mask32 = 32,
    Mask64 = 64,
    Mask128 = 128,
    Mask256 = 256,
    Mask512 = 512,
    Mask60 = 60,
    Mask963 = 963,
}
