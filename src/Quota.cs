/// <summary>
/// Single bits up to 64, with the combinations Quota12 (4|8) and Quota96 (32|64).
/// </summary>
public enum Quota
{
    Quota0 = 0,
    Quota1 = 1,
    Quota2 = 2,
    Quota4 = 4,
    Quota8 = 8,
    Quota12 = 12,
    Quota16 = 16,
    Quota32 = 32,
    Quota64 = 64,
    Quota96 = 96,
}
