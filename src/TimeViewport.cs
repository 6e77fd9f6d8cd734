/*
 * Holds a visible time range together with the step between points, and derives new viewports for
 * mouse-wheel, pan and zoom input. Each navigation method returns a new value and leaves this one
 * unchanged. ApplyMouseWheel reads the navigation settings on AppSettings2.AppSettings to choose
 * between ZoomByPercent and Move. ZoomByRatio resizes around the current midpoint, using the
 * default viewport width and default step from the same settings. Equality and hashing cover only
 * the range and the step.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Text;
using System.Text.Json.Serialization;

public struct TimeViewport : ICacheOptions, IEquatable<TimeViewport>
{
    private DateTimeRange range;
    private TimeSpan step;
    public TimeViewport(DateTimeRange range, TimeSpan step)
    {
        Range = range;
        Step = step;
    }

    [JsonPropertyName("")]
    public DateTimeRange Range
    {
        get => range;
        set => range = value;
    }

    [JsonPropertyName("")]
    public TimeSpan Step
    {
        get => step;
        set => step = value;
    }

    /// <summary>
    /// The cache options interface is served by the same two fields: Expiry is the range and
    /// Timeout is the step.
    /// </summary>
    DateTimeRange ICacheOptions.Expiry { get => Range; set => Range = value; }

    TimeSpan ICacheOptions.Timeout { get => Step; set => Step = value; }

    /// <summary>
    /// Counts the step points from start to end inclusive, so a 12-hour range with a 1-hour step
    /// gives 13. The long division throws when Step is zero, and ToString calls this too.
    /// </summary>
    public int Count => (int)(Range.DurationTicks / Step.Ticks + 1L);

    internal TimeViewport ApplyMouseWheel(int delta, bool withCtrl = false)
    {
        TimeViewport result;
        double amount;
        if (AppSettings2.AppSettings.NavigationMouseWheelInvert)
            delta *= -1;

        // The viewport zooms when the Ctrl state matches the zoom-with-Ctrl setting, that is the
        // setting on with Ctrl held or both off; otherwise the wheel pans. The delta is scaled by
        // the configured percentage, so delta 1 with 10% gives 0.1.
        if (AppSettings2.AppSettings.NavigationMouseWheelZoomWithCtrl & withCtrl
            || !AppSettings2.AppSettings.NavigationMouseWheelZoomWithCtrl && !withCtrl)
        {
            amount = delta * (AppSettings2.AppSettings.NavigationMouseWheelZoomPercentage / 100.0);
            result = ZoomByPercent(amount);
        }
        else if (AppSettings2.AppSettings.NavigationMouseWheelZoomWithCtrl ^ withCtrl)
        {
            amount = delta * (AppSettings2.AppSettings.NavigationMouseWheelMovePercentage / 100.0);
            result = Move(amount);
        }
        else//无动作
        {
            result = default;
        }

        return result;
    }

    internal TimeViewport Move(double delta)
    {
        DateTimeRange current = Range;
        // The pan distance is |delta| times a tenth of the current duration in whole seconds. A
        // 3600-second range gives 360 seconds per unit, so delta 0.5 moves 180 seconds. The sign
        // of delta picks Shift or Unshift, and the step is kept.
        TimeSpan offset = TimeSpan.FromSeconds(Math.Round(Math.Abs(delta)
            * (int)Math.Round(current.Duration.TotalSeconds / 10.0)));
        return new TimeViewport(delta < 0.0 ? DateTimeRange.Shift(current, offset) : DateTimeRange.Unshift(current, offset), Step);
    }

    internal TimeViewport ZoomByPercent(double percent)
    {
        DateTimeRange current = Range;
        TimeSpan timeSpan = Step;
        // The duration is divided by factor, and half the difference is taken off or added at each
        // end. With 3600 seconds and percent 0.2, factor 1.2 gives 3000, so the range shrinks by
        // 300 seconds per side. Percent -0.2 gives factor 0.8, a target of 4500 and 450 seconds of
        // expansion per side.
        double factor = 1.0 + percent;
        TimeSpan margin = new TimeSpan(0,
            0,
            (int)Math.Round(Math.Abs(current.Duration.TotalSeconds
                - (int)Math.Round(current.Duration.TotalSeconds / factor)) / 2.0));
        DateTimeRange newRange = percent < 0.0 ? current.Expand(margin) : current.Shrink(margin);
        // The step is scaled by the same factor and kept at one second or more, in whole seconds
        // only, so a 60-second step becomes 50 at factor 1.2.
        TimeSpan newStep = new TimeSpan(0,
            0,
            (int)Math.Max(1, Math.Round(timeSpan.TotalSeconds / factor)));
        return new TimeViewport(newRange, newStep);
    }

    /// <summary>
    /// The result depends only on the midpoint of the current range and on the default settings.
    /// The range is first recentered to the default width, then widened for ratios below 1 or
    /// narrowed for ratios above 1. With a 3600-second default width and a 60-second default step,
    /// ratio 0.5 gives a 7200-second range and a 120-second step. Ratio 2 gives 1800 seconds and 30
    /// seconds, and ratio 1 gives the default width and step.
    /// </summary>
    internal TimeViewport ZoomByRatio(double ratio)
    {
        DateTimeRange newRange;
        int stepSeconds;
        if (ratio < 1.0)
        {
            DateTimeRange centered = Recenter(Range);
            TimeSpan margin = new TimeSpan(0,
                0,
                (int)Math.Round(Math.Abs(AppSettings2.AppSettings.DefaultViewportSeconds
                    - (int)Math.Round(AppSettings2.AppSettings.DefaultViewportSeconds / ratio)) / 2.0));
            (newRange, stepSeconds) = (centered.Expand(margin), (int)Math.Round(AppSettings2.AppSettings.DefaultStepSeconds / ratio));
        }
        else if (ratio > 1.0)
        {
            DateTimeRange centered = Recenter(Range);
            TimeSpan margin = new TimeSpan(0,
                0,
                (int)Math.Round(Math.Abs(AppSettings2.AppSettings.DefaultViewportSeconds
                    - (int)Math.Round(AppSettings2.AppSettings.DefaultViewportSeconds / ratio)) / 2.0));
            (newRange, stepSeconds) = (centered.Shrink(margin), (int)Math.Max(1, Math.Round(AppSettings2.AppSettings.DefaultStepSeconds / ratio)));
        }
        else
        {
            DateTimeRange centered = Recenter(Range);
            (newRange, stepSeconds) = (new DateTimeRange(centered.Start, centered.End), AppSettings2.AppSettings.DefaultStepSeconds);
        }

        return new TimeViewport(newRange, new TimeSpan(0, 0, stepSeconds));
    }

    /// <summary>
    /// Moves both ends toward or away from the midpoint so that the width becomes
    /// DefaultViewportSeconds. For 10:00 to 14:00 with a 3600-second default, start gains 7200
    /// minus 1800, which is 5400 seconds, and end loses 5400 seconds, giving 11:30 to 12:30.
    /// </summary>
    private static DateTimeRange Recenter(DateTimeRange range)
    {
        return new DateTimeRange(range.Start.AddSeconds(Math.Round(range.Duration.TotalSeconds / 2.0)
            - Math.Round(AppSettings2.AppSettings.DefaultViewportSeconds / 2.0)), range.End.AddSeconds(Math.Round(AppSettings2.AppSettings.DefaultViewportSeconds / 2.0)
            - Math.Round(range.Duration.TotalSeconds / 2.0)));
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public void Deconstruct(out DateTimeRange range, out TimeSpan step)
    {
        range = Range;
        step = Step;
    }

    /// <summary>
    /// The output takes the form "ViewportChangedEventArgs { Viewport = ..., Interval = ...,
    /// CandleCount = ... }". AppendMembers always returns true, so a space comes before the closing
    /// brace.
    /// </summary>
    public override string ToString()
    {
        StringBuilder stringBuilder = new StringBuilder();
        stringBuilder.Append("ViewportChangedEventArgs");
        stringBuilder.Append(" { ");
        if (AppendMembers(stringBuilder))
            stringBuilder.Append(' ');

        stringBuilder.Append('}');
        return stringBuilder.ToString();
    }

    private bool AppendMembers(StringBuilder builder)
    {
        builder.Append("Viewport = ");
        builder.Append(Range);
        builder.Append(", ");
        builder.Append("Interval = ");
        builder.Append(Step);
        builder.Append(", ");
        builder.Append("CandleCount = ");
        builder.Append(Count);
        return true;
    }

    public static bool IsNotEqual(TimeViewport left, TimeViewport right) { return !IsEqual(left, right); }

    public static bool IsEqual(TimeViewport left, TimeViewport right) { return left.Equals(right); }

    /// <summary>
    /// Combines the range and step hashes with a fixed multiplier, which matches Equals comparing
    /// the same two fields.
    /// </summary>
    public override int GetHashCode() { return (EqualityComparer<DateTimeRange>.Default.GetHashCode(range) * -1521134295) + EqualityComparer<TimeSpan>.Default.GetHashCode(step); }

    public override bool Equals(object? obj) { return obj is TimeViewport && Equals((TimeViewport)obj); }

    public bool Equals(TimeViewport other) { return EqualityComparer<DateTimeRange>.Default.Equals(range, other.range) && EqualityComparer<TimeSpan>.Default.Equals(step, other.step); }
}
