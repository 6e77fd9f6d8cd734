using System;

/// <summary>Fixed time spans.</summary>
public static class TimeUnits
{
    public static readonly TimeSpan Day = TimeSpan.FromDays(1);

    /// <summary>One day (same as <see cref="Day"/>).</summary>
    public static readonly TimeSpan OneDay = Day;
}
