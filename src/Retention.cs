using System;

/// <summary>How long log files are kept: for one unit of time (<see cref="Lane2"/>), or without limit.</summary>
public readonly struct Retention
{
    private Retention(Lane2? unit)
    {
        Unit = unit;
    }

    /// <summary>The unit of time files are kept for; none when they are kept without limit.</summary>
    public Lane2? Unit { get; }

    public bool IsUnlimited => Unit == null;

    public static Retention For(Lane2 unit) => new Retention(unit);

    public static Retention Unlimited() => new Retention(null);

    /// <summary>Files last written before this time are out of the retention period.</summary>
    public DateTime CutoffUtc(DateTime nowUtc) => Unit switch
    {
        null => DateTime.MinValue,
        Lane2.Year => nowUtc.AddYears(-1),
        Lane2.Month => nowUtc.AddMonths(-1),
        Lane2.Week => nowUtc.AddDays(-7),
        Lane2.Day => nowUtc.AddDays(-1),
        Lane2.Hour => nowUtc.AddHours(-1),
        Lane2.Minute => nowUtc.AddMinutes(-1),
        Lane2.Second => nowUtc.AddSeconds(-1),
        _ => nowUtc.AddMilliseconds(-1),
    };
}
