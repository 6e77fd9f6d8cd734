/// <summary>
/// How a channel value between 0 and 1 is written out (NumberFormat2).
/// </summary>
public enum ValueKind
{
    Float = 0,
    Byte = 1,
    TenBit = 2,
    Word = 3,
    Percent = 4,
    Scaled = 5,
}
