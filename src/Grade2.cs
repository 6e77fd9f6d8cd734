/// <summary>
/// Bits 1, 2 and 4, with Grade7 combining all three; the named members alias these, and Standard is
/// 7.
/// </summary>
internal enum Grade2
{
    Grade0 = 0,
    Grade1 = 1,
    Grade22 = 2,
    Grade4 = 4,
    Grade7 = 7,
    None = Grade0,
    Frames = Grade1,
    Blocks = Grade22,
    Slices = Grade4,
    Standard = Grade7,
}
