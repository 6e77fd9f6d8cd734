/// <summary>
/// A unit of time, from the largest to the smallest.
/// </summary>
public enum Lane2
{
    Year = 0,
    Month = 1,
    Week = 2,
    Day = 3,
    Hour = 4,
    Minute = 5,
    Second = 6,
    Millisecond = 7,
}
