/// <summary>
/// Single bits up to 16 plus Choice7 (1|2|4) and Choice31 (all five bits), with Combined aliasing
/// Choice7.
/// </summary>
public enum Choice
{
    Choice0 = 0,
    Choice1 = 1,
    Choice2 = 2,
    Choice4 = 4,
    Choice8 = 8,
    Choice16 = 16,
    Choice7 = 7,
    Choice31 = 31,
    Combined = Choice7,
}
