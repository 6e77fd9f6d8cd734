/// <summary>
/// Byte values 0 to 14 in order; only 1 and 6 have descriptive names, Numeric and Capitalized.
/// </summary>
public enum PhaseKind : byte
{
    Phase0 = 0,
    Numeric = 1,
    Phase2 = 2,
    Phase3 = 3,
    Phase4 = 4,
    Phase5 = 5,
    Capitalized = 6,
    Phase7 = 7,
    Phase8 = 8,
    Phase9 = 9,
    Phase10 = 10,
    Phase11 = 11,
    Phase12 = 12,
    Phase13 = 13,
    Phase14 = 14,
}
