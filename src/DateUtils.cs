/*
 * Static helpers for DateTime and TimeSpan arithmetic: fixed tick-count durations, truncation and
 * ceiling to units or intervals, relabeling of Kind, time-zone conversion, overflow-checked
 * shifting, numeric stamps and duration text. A string-wrapping DateText struct infers year, month
 * and day order from a format pattern. Most methods stand alone. TryRoundRange builds on
 * TryAddTicks, StartOfNextUnit chains TruncateTo into AddUnits, and IsLastWeekday uses EndOfMonth.
 * Each unit-based switch sends an unmatched unit to a default arm instead of throwing.
 */
using System.Runtime.CompilerServices;

/// <summary>
/// Date and time helper methods.
/// </summary>
public static class DateTimeHelpers
{
    public static readonly DateTime UnixEpoch = DateTime.UnixEpoch;

    public static readonly TimeSpan Tick = TimeSpan.FromTicks(1);

    public static readonly TimeSpan DefaultTick = TimeSpan.FromTicks(1);

    public static readonly TimeSpan Millisecond = TimeSpan.FromMilliseconds(1);

    public static readonly TimeSpan Second = TimeSpan.FromSeconds(1);

    /// <summary>
    /// A tick is 100 ns, so 300,000,000 ticks is 30 s. The other FromTicks literals use the same
    /// scale, with 864,000,000,000 ticks per day, so 6,048,000,000,000 is exactly seven days.
    /// </summary>
    public static readonly TimeSpan ThirtySeconds = TimeSpan.FromTicks(300_000_000);

    public static readonly TimeSpan Minute = TimeSpan.FromMinutes(1);

    public static readonly TimeSpan FiveMinutes = TimeSpan.FromTicks(3_000_000_000);

    public static readonly TimeSpan TenMinutes = TimeSpan.FromTicks(6_000_000_000);

    public static readonly TimeSpan FifteenMinutes = TimeSpan.FromTicks(9_000_000_000);

    public static readonly TimeSpan TwentyMinutes = TimeSpan.FromTicks(12_000_000_000);

    public static readonly TimeSpan ThirtyMinutes = TimeSpan.FromTicks(18_000_000_000);

    public static readonly TimeSpan FortyFiveMinutes = TimeSpan.FromTicks(27_000_000_000);

    public static readonly TimeSpan Hour = TimeSpan.FromMinutes(60);

    public static readonly TimeSpan TwoHours = TimeSpan.FromMinutes(120);

    public static readonly TimeSpan ThreeHours = TimeSpan.FromTicks(108_000_000_000);

    public static readonly TimeSpan SixHours = TimeSpan.FromTicks(216_000_000_000);

    public static readonly TimeSpan TwelveHours = TimeSpan.FromTicks(432_000_000_000);

    public static readonly TimeSpan Day = TimeSpan.FromMinutes(1_440);

    public static readonly TimeSpan TwoDays = TimeSpan.FromTicks(1_728_000_000_000);

    public static readonly TimeSpan ThreeDays = TimeSpan.FromTicks(2_592_000_000_000);

    public static readonly TimeSpan FiveDays = TimeSpan.FromTicks(4_320_000_000_000);

    public static readonly TimeSpan Week = TimeSpan.FromTicks(6_048_000_000_000);

    public static readonly TimeSpan TwoWeeks = TimeSpan.FromTicks(12_096_000_000_000);

    public static readonly TimeSpan ThreeWeeks = TimeSpan.FromTicks(18_144_000_000_000);

    /// <summary>
    /// 30.436875 days is Year's 365.2425 days divided by 12, so unlike ThirtyDays and ThirtyOneDays
    /// it is not a whole number of days.
    /// </summary>
    public static readonly TimeSpan Month = TimeSpan.FromDays(30.436875);

    public static readonly TimeSpan FourWeeks = TimeSpan.FromTicks(24_192_000_000_000);

    public static readonly TimeSpan ThirtyDays = TimeSpan.FromTicks(25_920_000_000_000);

    public static readonly TimeSpan ThirtyOneDays = TimeSpan.FromTicks(26_784_000_000_000);

    public static readonly TimeSpan Quarter = TimeSpan.FromDays(91.310625);

    public static readonly TimeSpan NinetyOneDays = TimeSpan.FromTicks(78_624_000_000_000);

    /// <summary>
    /// 121.7475 days is 365.2425 / 3, as Quarter and HalfYear are 365.2425 / 4 and / 2. The
    /// whole-day neighbours FourMonths, ONetwentyTwoDays, OneEightyTwoDays and OneEightyThreeDays
    /// are 121, 122, 182 and 183 days.
    /// </summary>
    public static readonly TimeSpan HalfYearApprox = TimeSpan.FromDays(121.7475);

    public static readonly TimeSpan FourMonths = TimeSpan.FromTicks(104_544_000_000_000);

    public static readonly TimeSpan ONetwentyTwoDays = TimeSpan.FromTicks(105_408_000_000_000);

    public static readonly TimeSpan HalfYear = TimeSpan.FromDays(182.62125);

    public static readonly TimeSpan OneEightyTwoDays = TimeSpan.FromTicks(157_248_000_000_000);

    public static readonly TimeSpan OneEightyThreeDays = TimeSpan.FromTicks(158_112_000_000_000);

    public static readonly TimeSpan Year = TimeSpan.FromDays(365.2425);

    /// <summary>
    /// Exactly 365 days with no leap day, and TwoYears is exactly 730 days, whereas Year carries
    /// the fractional 365.2425.
    /// </summary>
    public static readonly TimeSpan ThreeHundredSixtyFiveDays = TimeSpan.FromTicks(315_360_000_000_000);

    public static readonly TimeSpan TwoYears = TimeSpan.FromTicks(630_720_000_000_000);

    /// <summary>
    /// Timeout.InfiniteTimeSpan is negative one millisecond, the value that timer and wait APIs
    /// read as no timeout.
    /// </summary>
    public static readonly TimeSpan InfiniteDuration = System.Threading.Timeout.InfiniteTimeSpan;
    /// <summary>
    /// TimeOnly.MaxValue is one tick before midnight, so this is the largest TimeSpan that is still
    /// a time of day.
    /// </summary>
    public static readonly TimeSpan MaxTimeOfDay = System.TimeOnly.MaxValue.ToTimeSpan();

    private static long UtcNowTicks = DateTime.UtcNow.Ticks;

    /// <summary>
    /// The default 26,297,460,000,000 and 315,569,520,000,000 ticks are 30.436875 and 365.2425
    /// days, matching Month and Year, so calendar months and years are approximated rather than
    /// counted. Any unit not listed, Millisecond included, yields one millisecond.
    /// </summary>
    public static TimeSpan GetTimeUnitSpan(Lane2 unit, 
        long ticksinOneMonth = 26_297_460_000_000, 
        long ticksinOneYear = 315_569_520_000_000)
    {
        return unit switch
        {
            Lane2.Year => new TimeSpan(ticksinOneYear),
            Lane2.Month => new TimeSpan(ticksinOneMonth),
            Lane2.Day => Day,
            Lane2.Hour => Hour,
            Lane2.Minute => Minute,
            Lane2.Second => Second,
            _ => Millisecond
        };
    }

    /// <summary>
    /// Shifts both ends of <paramref name="range"/> by <paramref name="offset"/>
    /// </summary>
    /// <param name="range">The input range</param>
    /// <param name="offset">The amount added to the start and the end</param>
    /// <param name="outputRange">if returned true, this returns the shifted range, otherwise the same one as being passed</param>
    /// <returns>Whether both ends could be shifted</returns>
    public static bool TryRoundRange(DateTimeRange range, TimeSpan offset, out DateTimeRange outputRange)
    {
        // Both shifts are attempted before checking. If either end would leave the DateTime range,
        // the caller gets the untouched input range back rather than a half-shifted one.
        bool startSuccess = TryAddTicks(range.Start, offset, out DateTime start),
            endSuccess = TryAddTicks(range.End, offset, out DateTime end);

        if (startSuccess && endSuccess)
        {
            outputRange = new DateTimeRange(start, end);
            return true;
        }

        outputRange = range;
        return false;
    }

    public static long ToNumericStamp(DateTime date, SuffixLevel level)
    {
        // Tick count of the Unix epoch, equal to DateTime.UnixEpoch.Ticks.
        const long unixEpochTicks = 621_355_968_000_000_000;

        // Plain unit levels divide the ticks counted since year 1, and the Unix levels subtract
        // the epoch first. Integer division truncates toward zero, so a pre-epoch instant rounds
        // toward the epoch. The date levels pack decimal digits: Year 2024, Month 3, Day 5 gives
        // Date 20240305 and ShortDate 240305. An unmatched level returns -1.
        return level switch
        {
            SuffixLevel.Ticks => date.Ticks,
            SuffixLevel.Microseconds => date.Ticks / 10,
            SuffixLevel.Milliseconds => date.Ticks / 10_000,
            SuffixLevel.Seconds => date.Ticks / 10_000_000,
            SuffixLevel.Minutes => date.Ticks / 600_000_000,
            SuffixLevel.Hours => date.Ticks / 36_000_000_000,
            SuffixLevel.Days => date.Ticks / 864_000_000_000,
            SuffixLevel.UnixTicks => date.Ticks - unixEpochTicks,
            SuffixLevel.UnixMicroseconds => (date.Ticks - unixEpochTicks) / 10,
            SuffixLevel.UnixMilliseconds => (date.Ticks - unixEpochTicks) / 10_000,
            SuffixLevel.UnixSeconds => (date.Ticks - unixEpochTicks) / 10_000_000,
            SuffixLevel.UnixMinutes => (date.Ticks - unixEpochTicks) / 600_000_000,
            SuffixLevel.UnixHours => (date.Ticks - unixEpochTicks) / 36_000_000_000,
            SuffixLevel.UnixDays => (date.Ticks - unixEpochTicks) / 864_000_000_000,
            SuffixLevel.ShortDate => date.Year % 100 * 10_000L + date.Month * 100L + date.Day,
            SuffixLevel.Date => date.Year * 10_000L + date.Month * 100L + date.Day,
            SuffixLevel.DateHour => date.Year * 1_000_000L + date.Month * 10_000L + date.Day * 100L + date.Hour,
            SuffixLevel.DateMinute => date.Year * 100_000_000L + date.Month * 1_000_000L + date.Day * 10_000L + date.Hour * 100L + date.Minute,
            SuffixLevel.DateSecond => date.Year * 10_000_000_000L + date.Month * 100_000_000L + date.Day * 1_000_000L + date.Hour * 10_000L + date.Minute * 100L + date.Second,
            SuffixLevel.DateMillisecond => date.Year * 10_000_000_000_000L + date.Month * 100_000_000_000L + date.Day * 1_000_000_000L + date.Hour * 10_000_000L + date.Minute * 100_000L + date.Second * 1_000L + date.Millisecond,
            _ => -1
        };
    }

    /// <summary>
    /// Counts whole intervals since year 1 by integer division, so a one-hour interval gives ticks
    /// / 36,000,000,000. A zero or negative interval returns the raw tick count instead of dividing
    /// by zero.
    /// </summary>
    public static long CountIntervals(DateTime date, TimeSpan interval)
        => interval.Ticks <= 0 ? date.Ticks : date.Ticks / interval.Ticks;

    /// <summary>
    /// Keeps only the calendar date; time of day and Kind are dropped.
    /// </summary>
    public static DateOnly ToDateOnly(DateTime date) => new(date.Year, date.Month, date.Day);

    /// <summary>
    /// utcNow lets a caller pin the reference instant, otherwise the current UTC time is used. The
    /// subtraction ignores Kind, and a span in the future gives a negative result.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static double DaysSince(DateTime span, DateTime? utcNow = default) 
        => ((utcNow ?? DateTime.UtcNow) - span).TotalDays;

    /// <summary>
    /// Compares against UtcNow on raw ticks regardless of d.Kind, so d needs to be a UTC value for
    /// the result to be real elapsed time.
    /// </summary>
    public static TimeSpan ElapsedSince(DateTime d) => DateTime.UtcNow - d;

    /// <summary>
    /// Packs month * 100 + day, so month 3, day 5 gives 305, and keys sort in calendar order within
    /// a year.
    /// </summary>
    public static int MonthDayKey(DateTime date) => date.Month * 100 + date.Day;

    public static int WeekOfMonth(DateTime date)
    {
        // Ceiling of Day / 7: days 1 to 7 are week 1, day 8 starts week 2, and days 29 to 31 give
        // week 5. Weeks count from the first of the month, not from a weekday.
        int weekNo = date.Day / 7;
        if (date.Day % 7 > 0)
            weekNo++;
        return weekNo;
    }

    /// <summary>
    /// Returns midnight of the last day with Kind Unspecified, because the three-argument
    /// constructor carries neither the input's time nor its Kind.
    /// </summary>
    public static DateTime EndOfMonth(DateTime date) => new DateTime(date.Year, date.Month, DateTime.DaysInMonth(date.Year, date.Month));

    public static bool IsLastWeekday(DateTime d, DayOfWeek dayOfWeek)
    {
        DateTime lastDay = EndOfMonth(d);
        // True when d falls on dayOfWeek within the final seven days of its month; in a 31-day
        // month, days 25 to 31 qualify.
        return (d.DayOfWeek == dayOfWeek) && (d.Day > lastDay.Day - 7);
    }

    /// <summary>
    /// Subtracts the tick remainder modulo the interval and keeps Kind, so 10:07 with five minutes
    /// gives 10:05. A zero interval throws DivideByZeroException from the modulo.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static DateTime TruncateToInterval(DateTime dateTime, TimeSpan moduleBy) => dateTime.AddTicks(-(dateTime.Ticks % moduleBy.Ticks));

    /// <summary>
    /// Adds what is left to the next boundary, so 10:07 with five minutes gives 10:10. An already
    /// aligned 10:05 also moves a full interval, to 10:10, so the result is strictly later for any
    /// positive interval.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static DateTime CeilingToInterval(DateTime dateTime, TimeSpan moduleBy) => dateTime.AddTicks(moduleBy.Ticks - (dateTime.Ticks % moduleBy.Ticks));


    /// <summary>
    /// Rebuilds the date from its components down to the chosen unit and keeps Kind. Millisecond
    /// drops sub-millisecond ticks, and any other unit value returns the input unchanged.
    /// </summary>
    public static DateTime TruncateTo(DateTime date, Lane2 timeUnit)
    {
        return timeUnit switch
        {
            // Round down to year start
            Lane2.Year => new DateTime(date.Year, 1, 1, 0, 0, 0, date.Kind),

            // Round down to month start
            Lane2.Month => new DateTime(date.Year, date.Month, 1, 0, 0, 0, date.Kind),

            // Round down to day start
            Lane2.Day => new DateTime(date.Year, date.Month, date.Day, 0, 0, 0, date.Kind),

            // Round down to hour start
            Lane2.Hour => new DateTime(date.Year, date.Month, date.Day, date.Hour, 0, 0, date.Kind),

            // Round down to minute start
            Lane2.Minute => new DateTime(date.Year, date.Month, date.Day, date.Hour, date.Minute, 0, date.Kind),

            // Round down to second start
            Lane2.Second => new DateTime(date.Year, date.Month, date.Day, date.Hour, date.Minute, date.Second, date.Kind),

            // Round down to millisecond start
            Lane2.Millisecond => new DateTime(date.Year, date.Month, date.Day, date.Hour, date.Minute, date.Second, date.Millisecond, date.Kind),

            // Invalid time unit or no rounding needed
            _ => date
        };
    }

    public static DateTime StartOfNextUnit(DateTime date, Lane2 timeUnit)
    {
        // Truncating first means 14:30 on any day with Month gives midnight on the first of the
        // next month. An unlisted unit leaves the date unchanged through both calls.
        DateTime roundedDown = TruncateTo(date, timeUnit);
        return AddUnits(roundedDown, timeUnit);
    }

    /// <summary>
    /// timeFactor may be negative to move backward. AddMonths and AddYears clamp to the last valid
    /// day, so day 31 plus one month into a 30-day month lands on day 30.
    /// </summary>
    public static DateTime AddUnits(DateTime date, Lane2 unit, int timeFactor = 1)
    {
        return unit switch
        {
            Lane2.Year => date.AddYears(timeFactor),
            Lane2.Month => date.AddMonths(timeFactor),
            Lane2.Day => date.AddDays(timeFactor),
            Lane2.Hour => date.AddHours(timeFactor),
            Lane2.Minute => date.AddMinutes(timeFactor),
            Lane2.Second => date.AddSeconds(timeFactor),
            Lane2.Millisecond => date.AddMilliseconds(timeFactor),
            _ => date
        };
    }

    /// <summary>
    /// The comparison uses ticks only and ignores Kind; on a tie dateTriggerTime is returned.
    /// </summary>
    public static DateTime MaxOf(DateTime date, DateTime dateTriggerTime)
    {
        return date > dateTriggerTime ? date : dateTriggerTime;
    }

    /// <summary>
    /// True for any time past midnight, even a single tick.
    /// </summary>
    public static bool HasTimeOfDay(DateTime dateTime) => dateTime.TimeOfDay.Ticks > 0L;

    public static bool HasMilliseconds(DateTime dateTime) => dateTime.Millisecond > 0;

    /// <summary>
    /// These three relabel Kind on the same ticks without shifting the clock value, unlike
    /// ToUniversalTime or ToLocalTime.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static DateTime AsUnspecified(DateTime date) => new(date.Ticks, DateTimeKind.Unspecified);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static DateTime AsUtc(DateTime date) => new(date.Ticks, DateTimeKind.Utc);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static DateTime AsLocal(DateTime date) => new(date.Ticks, DateTimeKind.Local);

    /// <summary>
    /// Converts the instant into timeZoneInfo's clock time. An Unspecified input is first labeled
    /// UTC, or Local when isAssumedLocal is set, so its source zone is explicit before ConvertTime
    /// runs.
    /// </summary>
    public static DateTime ConvertFromZone(DateTime dateTime, TimeZoneInfo timeZoneInfo, bool isAssumedLocal = false)
    {
        if (dateTime.Kind == DateTimeKind.Unspecified)
        {
            dateTime = new(dateTime.Ticks, isAssumedLocal ? DateTimeKind.Local : DateTimeKind.Utc);
        }
        return TimeZoneInfo.ConvertTime(dateTime, timeZoneInfo);
    }

    /// <summary>
    /// Converts <paramref name="date"/> to <see cref="DateTimeKind.Local"/>; a <see cref="DateTimeKind.Unspecified"/> value is treated as UTC unless <paramref name="isAssumedLocal"/> is set
    /// </summary>
    /// <param name="date"></param>
    /// <param name="isAssumedUTC">treats a <see cref="DateTimeKind.Local"/> value as UTC</param>
    /// <param name="isAssumedLocal">treats a <see cref="DateTimeKind.Unspecified"/> value as local</param>
    /// <returns></returns>
    public static DateTime ToLocal(DateTime date, bool isAssumedUTC = false, bool isAssumedLocal = false)
    {
        // A Local value passes through untouched unless isAssumedUTC relabels it as UTC so that it
        // gets converted.
        if (date.Kind == DateTimeKind.Local)
        {
            if (isAssumedUTC)
            {
                date = new(date.Ticks, DateTimeKind.Utc);
            }
        }
        else if (date.Kind == DateTimeKind.Unspecified)
        {
            if (isAssumedLocal)
            {
                date = new(date.Ticks, DateTimeKind.Local);
            }
            // otherwise, go to ToLocalTime()
        }

        // Utc values and still-Unspecified values reach ToLocalTime, which reads Unspecified as
        // UTC.
        if (date.Kind != DateTimeKind.Local)
        {
            date = date.ToLocalTime();
        }

        return date;
    }

    /// <summary>
    /// Reads the clock time of <paramref name="timeStamp"/> as a time in <paramref name="zone"/> and converts it to UTC
    /// </summary>
    /// <param name="zone">The timezone the clock time of <paramref name="timeStamp"/> belongs to</param>
    /// <param name="timeStamp"></param>
    /// <param name="isAssumedZoned">converts a <see cref="DateTimeKind.Utc"/> value too, instead of returning it unchanged</param>
    /// <returns></returns>
    public static DateTime ToUtcKind(DateTime timeStamp, TimeZoneInfo zone, bool isAssumedZoned = false)
    {
        // A Utc value is returned as is unless isAssumedZoned says its clock time belongs to zone.
        if (timeStamp.Kind != DateTimeKind.Utc || isAssumedZoned)
        {
            // Relabeling to Unspecified is needed because ConvertTimeToUtc throws
            // ArgumentException when a Local or Utc Kind disagrees with the source zone. A clock
            // time that falls in a daylight-saving gap of zone also throws.
            return TimeZoneInfo.ConvertTimeToUtc(timeStamp.Kind != DateTimeKind.Unspecified ? new(timeStamp.Ticks, DateTimeKind.Unspecified) : timeStamp, zone);
        }

        return timeStamp;
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static bool TryAddTicks(DateTime dateTime, TimeSpan offset, out DateTime date)
    {
        // Adds in long and reinterprets the sum as ulong, so a negative sum wraps to a huge value.
        // A single comparison then rejects results both before year 1 and after
        // DateTime.MaxValue.Ticks.
        var newTicks = (ulong)(dateTime.Ticks + offset.Ticks);

        var success = newTicks <= 3155378975999999999;
        // On failure the input is returned unchanged along with false; in both cases the input's
        // Kind is kept.
        date = success ? new DateTime((long)newTicks, dateTime.Kind) : dateTime;

        return success;
    }

    /// <summary>
    /// Linear in the year only; month, day and time of day do not affect the result.
    /// </summary>
    public static double MoonAgeEstimate(DateTime date) => 29.530588853 + 2.162e-9 * date.Year;

    /// <summary>
    /// Uses only Year, Month and Day and ignores time of day. Every term is computed in double
    /// arithmetic with no flooring, so each term contributes its fractional part.
    /// </summary>
    public static double JulianDay(DateTime date) => 2 - date.Year / 100d + date.Year / 100d / 4 + date.Day + 365.25 * (date.Year + 4716) + 30.6001 * (date.Month + 1) - 1524.5;

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static bool IsZero(TimeSpan timeSpan) => timeSpan.Ticks == 0L;

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static TimeSpan Min(TimeSpan timeInterval, TimeSpan other) => timeInterval < other ? timeInterval : other;

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static TimeSpan Max(TimeSpan timeInterval, TimeSpan other) => timeInterval > other ? timeInterval : other;

    /// <summary>
    /// long.DivRem yields quotient and remainder, so 95 minutes over 30 minutes sets integralPart
    /// to 3 and returns 5 minutes. The remainder takes the numerator's sign, and a zero denominator
    /// throws DivideByZeroException.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static TimeSpan DivideSpan(TimeSpan numerator, TimeSpan denominator, out long integralPart)
    {
        (integralPart, long fractional_part) = long.DivRem(numerator.Ticks, denominator.Ticks);
        return new TimeSpan(fractional_part);
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static TimeSpan AddSeconds(TimeSpan timeSpan, int seconds) => timeSpan.Add(TimeSpan.FromSeconds(seconds));

    /// <summary>
    /// Returns a formated string for <paramref name="timeSpan"/>
    /// </summary>
    public static string FormatDuration(TimeSpan timeSpan, bool compactStr = false, bool roundedToPastOne = false, bool zeroPadded = false, string delimiter = " ",
        Flags8 unitSuppress = Flags8.DaysAndSmaller,
        bool autoUppercase15t = false
        )
    {
        // Units are appended largest first, each only when its Flags8 bit is set in unitSuppress.
        // The *Ye flags record which units were written, so compact mode knows whether to prefix a
        // separator.
        string returnStr = "";
        bool whatDaysYe = false
        ,    whatHoursYe = false
        ,    whatMinutesYe = false
        ,    whatSecondsYe = false;

        // Days and Milliseconds appear only when nonzero or when roundedToPastOne forces every
        // enabled unit. Hours, Minutes and Seconds also appear at zero in compact mode.
        if ((unitSuppress & Flags8.Days) == Flags8.Days && (timeSpan.Days > 0 || roundedToPastOne))
        {
            // Non-compact text is the count, a space, the unit word (first letter capitalized when
            // autoUppercase15t is set), an s when the count is not 1, and then the delimiter.
            returnStr += timeSpan.Days.ToString(zeroPadded ? "" : "0") + (compactStr ? "" : " " + (autoUppercase15t ? "D" : "d") + "ay" + (timeSpan.Days != 1 ? "s" : "") + delimiter);
            whatDaysYe = true;
        }

        if ((unitSuppress & Flags8.Hours) == Flags8.Hours && (timeSpan.Hours > 0 || roundedToPastOne || compactStr))
        {
            // Compact mode writes no unit words or delimiters; each separator depends on the
            // previous unit having been written. One day, 2 h, 3 min, 4 s and 5 ms renders as 1
            // 2:3:4.5, with no digit padding.
            returnStr += (compactStr && whatDaysYe ? " " : "")
            + timeSpan.Hours.ToString(zeroPadded ? "" : "0") + (compactStr ? "" : " " + (autoUppercase15t ? "H" : "h") +  "" + (timeSpan.Hours != 1 ? "s" : "") + delimiter);
            whatHoursYe = true;
        }

        if ((unitSuppress & Flags8.Minutes) == Flags8.Minutes && (timeSpan.Minutes > 0 || roundedToPastOne || compactStr))
        {
            returnStr += 
            (compactStr && whatHoursYe ? ":" : "")
            + timeSpan.Minutes.ToString(zeroPadded ? "" : "0") + (compactStr ? "" : " " + (autoUppercase15t ? "M" : "m") +  "" + (timeSpan.Minutes != 1 ? "s" : "") + delimiter);
            whatMinutesYe = true;
        }

        if ((unitSuppress & Flags8.Seconds) == Flags8.Seconds && (timeSpan.Seconds > 0 || roundedToPastOne || compactStr))
        {
            returnStr += 
            (compactStr && whatMinutesYe ? ":" : "")
            + timeSpan.Seconds.ToString(zeroPadded ? "" : "0") + (compactStr ? "" : " " + (autoUppercase15t ? "S" : "s") +  "" + (timeSpan.Seconds != 1 ? "s" : "") + delimiter);
            whatSecondsYe = true;
        }

        if ((unitSuppress & Flags8.Milliseconds) == Flags8.Milliseconds && (timeSpan.Milliseconds > 0 || roundedToPastOne))
        {
            returnStr +=
            (compactStr && whatSecondsYe ? "." : "")
            + timeSpan.Milliseconds.ToString(zeroPadded ? "" : "0") + (compactStr ? "" : " " + (autoUppercase15t ? "M" : "m") +  "" + (timeSpan.Milliseconds != 1 ? "s" : ""));
        }

        // Removes one trailing delimiter left by the last unit written; if nothing qualified, the
        // result is empty.
        if (returnStr.EndsWith(delimiter, StringComparison.Ordinal))
            returnStr = returnStr[..^delimiter.Length];

        return returnStr;
    }

    /// <summary>
    /// Indexes MathUtil.PowersOfTwo at the DayOfWeek value plus one, so Sunday (0) reads index 1
    /// and Saturday (6) reads index 7. The entry is narrowed to byte before the cast to
    /// MarkerFlags.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static MarkerFlags DayCodeOf(DayOfWeek dayOfWeek) => (MarkerFlags)(byte)MathUtil.PowersOfTwo[(int)dayOfWeek + 1];

    /// <summary>
    /// Moves Sunday from 0 to the end of the week: Monday 1 to Sunday 7, or Monday 0 to Sunday 6
    /// when zeroBased is set.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static int WeekdayNumber(DayOfWeek dayOfWeek, bool zeroBased = false)
        => dayOfWeek == DayOfWeek.Sunday ? 7 - (zeroBased ? 1 : 0) : (int)dayOfWeek - (zeroBased ? 1 : 0);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static int DaysUntil(DayOfWeek target, DayOfWeek from, bool excludeCurrent = false)
    {
        // Counts forward days from from to target, plus one unless excludeCurrent is set. Friday
        // to Monday is 7 - (5 - 1) = 3 with excludeCurrent and 4 without, and the same day gives 0
        // or 1.
        int extra = excludeCurrent ? 0 : 1;

        if (target == from)
            return extra;

        if (target < from)
            return 7 - ((int)from - (int)target) + extra;

        return (int)target - (int)from + extra;
    }
}

/// <summary>
/// Wraps a string with ordinal value equality. default(DateText) holds null, which ToString
/// returns, GetHashCode maps to 0, and Equals treats as equal to another default.
/// </summary>
public struct DateText(string value) : IEquatable<DateText>
{
    public static readonly System.Globalization.DateTimeFormatInfo InvariantDateFormat = System.Globalization.CultureInfo.InvariantCulture.DateTimeFormat;

    private readonly string value = value;

    public override string ToString() => value;

    public override bool Equals(object? obj)
    {
        if (obj is DateText other)
        {
            return Equals(other);
        }
        return false;
    }

    public override int GetHashCode() => value?.GetHashCode(StringComparison.Ordinal) ?? 0;

    public bool Equals(DateText other) => this.value == other.value;

    public static bool AreEqual(DateText lhs, DateText rhs) => lhs.Equals(rhs);

    public static bool AreNotEqual(DateText lhs, DateText rhs) => !lhs.Equals(rhs);

    public static DateText FromString(string value) => new(value);

    public static string ToText(DateText value) => value.ToString();

    /// <summary>
    /// By default "M" is looked for as month, so "MM" in "dMMyyyy" is found as month
    /// <br />
    /// Lowercase "m" is also taken as month if <paramref name="monthM"/> is set
    /// </summary>
    public static DateOrder DetectDateOrder(ReadOnlySpan<char> format, DateOrder @default = DateOrder.YearMonthDay, bool monthM = false)
    {
        // An empty or whitespace-only pattern gives the caller's default.
        if (format.IsEmpty || MemoryExtensions.IsWhiteSpace(format))
            return @default;
        else 
        {
            // int.MaxValue marks a component not yet seen. Only the first position of each letter
            // is kept, and the scan stops once all three are found.
            const int minOrder = int.MaxValue;
            const int maxDepth = 3;

            int positionYear = minOrder, positionMonth = minOrder, positionDay = minOrder;
            int foundComponents = 0;

            for (int i = 0; i < format.Length; ++i)
            {
                char ch = format[i];
                // Year and day letters match in either case. Month matches only uppercase M unless
                // monthM also admits m, which .NET custom format strings use for minutes.
                char nice = char.ToLowerInvariant(ch);
                // year
                if (nice == 'y' && positionYear == minOrder)
                {
                    positionYear = i;
                    ++foundComponents;
                }
                // month
                else if (positionMonth == minOrder && (ch == 'M' || monthM && nice == 'm'))
                {
                    positionMonth = i;
                    ++foundComponents;
                }
                // day
                else if (nice == 'd' && positionDay == minOrder)
                {
                    positionDay = i;
                    ++foundComponents;
                }

                if (foundComponents == maxDepth)
                    break;
            }

            bool hasYear = positionYear != minOrder, 
            hasMonth = positionMonth != minOrder, 
            hasDay = positionDay != minOrder;

            // With no year, month or day letter, the default is returned. With exactly two,
            // YearMonthDay results when year precedes the other or month precedes day, otherwise
            // DayMonthYear. Alone, year gives YearMonthDay, month MonthDayYear and day
            // DayMonthYear.
            if (!hasYear && !hasMonth && !hasDay)
                return @default;
            else if (hasYear && hasMonth && hasDay)
            {
                // All six relative orders are covered. dMMyyyy has day 0, month 1 and year 3 and
                // yields DayMonthYear, while yyyy-dd-MM yields YearDayMonth.
                if (positionYear < positionMonth)
                    if (positionMonth < positionDay)
                        return DateOrder.YearMonthDay;
                    else if (positionYear < positionDay)
                        return DateOrder.YearDayMonth;
                    else return DateOrder.DayYearMonth;
                else if (positionMonth < positionDay)
                    if (positionYear < positionDay)
                        return DateOrder.MonthYearDay;
                    else return DateOrder.MonthDayYear;
                else return DateOrder.DayMonthYear;
            }
            else if (hasYear && hasMonth)
                if (positionYear < positionMonth)
                    return DateOrder.YearMonthDay;
                else return DateOrder.DayMonthYear;
            else if (hasYear && hasDay) 
                if (positionYear < positionDay)
                    return DateOrder.YearMonthDay;
                else return DateOrder.DayMonthYear;
            else if (hasMonth && hasDay)
                if (positionMonth < positionDay)
                    return DateOrder.YearMonthDay;
                else return DateOrder.DayMonthYear;
            else if (hasYear) 
                return DateOrder.YearMonthDay;
            else if (hasMonth) 
                return DateOrder.MonthDayYear;
            else if (hasDay) 
                return DateOrder.DayMonthYear;
            else return @default;
        }
    }
}
