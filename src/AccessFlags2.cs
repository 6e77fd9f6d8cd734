/// <summary>The date and time parts an edit mask lets the user enter.</summary>
[System.Flags]
public enum AccessFlags2
{
    None = 0,
    Year = 1,
    Month = 2,
    Day = 4,
    Hour = 8,
    Minute = 16,
    Second = 32,
    Millisecond = 64,
    All = Year | Month | Day | Hour | Minute | Second | Millisecond,
}
