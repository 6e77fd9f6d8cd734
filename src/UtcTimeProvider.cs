using System;

/// <summary>
/// Provides a <see cref="TimeProvider"/> implementation whose local time zone is always UTC.
/// </summary>
public class UtcTimeProvider : TimeProvider, ISingleton<UtcTimeProvider>
{
    static readonly UtcTimeProvider I = new();
    public static UtcTimeProvider Instance => I;

    public override sealed TimeZoneInfo LocalTimeZone => TimeZoneInfo.Utc;
}
