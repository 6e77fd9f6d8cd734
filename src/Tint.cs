/// <summary>
/// Zero plus single-bit values from 1 to 64, seven bits in all.
/// </summary>
public enum Tint
{
    Tint0 = 0,
    Tint1 = 1,
    Tint2 = 2,
    Tint4 = 4,
    Tint8 = 8,
    Tint16 = 16,
    Tint32 = 32,
    Tint64 = 64,
}
