/// <summary>
/// Bits 1, 2, 4 and 8 plus the combinations 3 (1|2), 7 (1|2|4), 11 (1|2|8) and 15 (all four).
/// </summary>
public enum Filter2
{
    Filter0 = 0,
    Filter1 = 1,
    Filter2b = 2,
    Filter4 = 4,
    Filter8 = 8,
    Filter3 = 3,
    Filter7 = 7,
    Filter11 = 11,
    Filter15 = 15,
}
