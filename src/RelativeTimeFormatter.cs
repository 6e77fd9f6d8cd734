using System;

/// <summary>
/// The notification frequency wrapper, which stores the inputted frequency from the user interface.
/// </summary>
internal class RelativeTimeFormatter
{
    private PriorityLevel level;
    private int count;
    private double multiplier = 1;
    private string unitName;
    private KeyGlyph direction;
    private string text;
    private TimeSpan span;
    private static readonly int[] UnitSeconds = { 1, 60, 3_600, 86_400, 604_800, 2_592_000, 31_536_000, 315_360_000 };
    private static readonly string[] UnitNames = { Strings.Lookup(""), Strings.Lookup(""), Strings.Lookup(""), Strings.Lookup(""), Strings.Lookup(""), Strings.Lookup(""), Strings.Lookup(""), Strings.Lookup("") };

    /// <summary>
    /// Notification frequency constructor.
    /// </summary>
    internal RelativeTimeFormatter(PriorityLevel level, int count)
    {
        this.level = level;
        this.count = count;
        Initialize();
    }

    /// <summary>
    /// Get the context/denomination for which the given frequency applies.
    /// </summary>
    internal static TimeUnitResult GetUnit(PriorityLevel level)
    {
        string? name = default;
        double factor = 1;
        int seconds, configured;

        switch (level)
        {
            case PriorityLevel.AtFirst:
            case PriorityLevel.BeforeFirst:
            case PriorityLevel.AfterFirst:

                configured = AppSettings2.AppSettings.aidm;
                break;

            case PriorityLevel.AtSecond:
            case PriorityLevel.BeforeSecond:
            case PriorityLevel.AfterSecond:

                configured = AppSettings2.AppSettings.aidn;
                break;

            case PriorityLevel.AtThird:
            case PriorityLevel.BeforeThird:
            case PriorityLevel.AfterThird:

                configured = AppSettings2.AppSettings.aido;
                break;

            default:

                configured = 1;
                break;
        }
        seconds = configured;

        for (int index = 0; index < UnitSeconds.Length; index++)
        {
            if (seconds == UnitSeconds[index])
            {
                name = UnitNames[index];
                break;
            }
        }

        if (string.IsNullOrEmpty(name))
        {
            for (int index = 0; index < UnitSeconds.Length; index++)
            {
                int lower = UnitSeconds[index];
                int upper = index < UnitSeconds.Length - 1 ? UnitSeconds[index + 1] : UnitSeconds[index];

                if (seconds > lower - 1 && seconds < upper)
                {
                    factor = (double)seconds / lower;
                    name = UnitNames[index];
                    break;
                }
                else if (index == UnitSeconds.Length - 1 && string.IsNullOrEmpty(name))
                {
                    factor = (double)seconds / UnitSeconds[index];
                    name = UnitNames[index];
                    break;
                }
            }
        }
        return new TimeUnitResult(name!, factor);
    }

    /// <summary>
    /// Determine the <see cref="TimeSpan"/> object for the given frequency denomination.
    /// </summary>
    internal static TimeSpan GetSpan(PriorityLevel level)
    {
        return level switch
        {
            PriorityLevel.AfterFirst => new(0, 0, AppSettings2.AppSettings.aidm),
            PriorityLevel.AfterSecond => new(0, 0, AppSettings2.AppSettings.aidn),
            PriorityLevel.AfterThird => new(0, 0, AppSettings2.AppSettings.aido),
            PriorityLevel.BeforeFirst => -new TimeSpan(0, 0, AppSettings2.AppSettings.aidm),
            PriorityLevel.BeforeSecond => -new TimeSpan(0, 0, AppSettings2.AppSettings.aidn),
            PriorityLevel.BeforeThird => -new TimeSpan(0, 0, AppSettings2.AppSettings.aido),
            _ => TimeSpan.Zero
        };
    }

    /// <summary>
    /// Determine the negative offset from the captured moment back to the start of the unit of the given length in seconds.
    /// Weeks are counted from the given first day of the week; decades from the start of the current decade.
    /// </summary>
    /// <param name="moment">Captured/input UTC <see cref="DateTime"/> object (usually today's timestamp) to calculate relative to.</param>
    /// <param name="seconds">Length of the unit in seconds.</param>
    internal static TimeSpan GetOffset(DateTime moment, int seconds, DayOfWeek firstDay = DayOfWeek.Sunday)
    {
        TimeSpan offset;

        switch (seconds)
        {
            case 604_800:

                offset = -TimeSpan.FromSeconds(moment.Second + (moment.Minute * 60) + (moment.Hour * 3_600) + (DateTimeHelpers.DaysUntil(moment.DayOfWeek, firstDay, true) * 86_400));
                break;

            case 315_360_000:

                offset = -TimeSpan.FromSeconds(moment.Second + ((moment.Minute * 60) + (moment.Hour * 3_600) + ((moment.DayOfYear - 1) * 86_400) + ((moment.Year % 10) * 31_536_000)));

                break;

            default:

                offset = -(moment - DateTimeHelpers.TruncateToInterval(moment, TimeSpan.FromTicks(seconds * TimeSpan.TicksPerSecond)));
                break;
        }
        return offset;
    }

    internal static TimeSpan GetOffsetForMode(DateTime moment, string mode, DayOfWeek firstDay = DayOfWeek.Sunday)
    {
        var offset = (mode == Strings.Lookup("")) ? GetOffset(moment, AppSettings2.AppSettings.aidm, firstDay) : (mode == Strings.Lookup("")) ? GetOffset(moment, AppSettings2.AppSettings.aidn, firstDay) : TimeSpan.Zero;
        return offset;
    }

    /// <summary>
    /// Get the context for the given frequency, determine its unit name and multiplier, and
    /// evaluate whether the frequency points forwards or backwards.
    /// </summary>
    private void Initialize()
    {
        Span = GetSpan(level);

        TimeUnitResult unit = GetUnit(level);
        UnitName = unit.UnitName;
        multiplier = unit.Multiplier;
        Direction = Span > TimeSpan.Zero ? KeyGlyph.After : KeyGlyph.Before;

        BuildText();
    }

    /// <summary>
    /// Construct the string representation of the preset, including the suffix directional characters.
    /// </summary>
    private void BuildText()
    {
        string plural = (int)Math.Round(count * multiplier) > 1 ? "s" : "";
        string approximate = (int)Math.Round(count * multiplier) != (count * multiplier) ? "~" : "";

        Text = $"{approximate}{(int)Math.Round(count * multiplier)} {UnitName}{plural}{Strings.Lookup("")}{EnumAttributes.FindAttributeByKey(Direction, Strings.Lookup("")).akvq}";
    }

    /// <summary>
    /// Unit name of the interval.
    /// </summary>
    internal string UnitName { get => unitName; private set => unitName = value; }

    /// <summary>
    /// Directional mode for <see cref="RelativeTimeFormatter"/>
    /// </summary>
    internal KeyGlyph Direction { get => direction; private set => direction = value; }

    /// <summary>
    /// Formatted string of the count, unit and direction.
    /// </summary>
    internal string Text { get => text; private set => text = value; }

    /// <summary>
    /// Stored desired count of units.
    /// </summary>
    internal int Count
    {
        get => count;
        set
        {
            count = value;
            BuildText();
        }
    }

    /// <summary>
    /// Get the interval determined from the user input, in <see cref="TimeSpan"/> format.
    /// </summary>
    internal TimeSpan Span { get => span; private set => span = value; }
}

/// <summary>
/// Container object holding the unit name and multiplier determined for the configured interval in seconds.
/// </summary>
internal struct TimeUnitResult
{
    internal string UnitName;
    internal double Multiplier;

    internal TimeUnitResult(string unitName, double multiplier)
    {
        UnitName = unitName;
        Multiplier = multiplier;
    }
}
