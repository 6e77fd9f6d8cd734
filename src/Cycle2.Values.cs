/*
 * Gives a curve's sine value at a time measured from an origin: from the cycle's own Duration when
 * UsesOwnValues is set, otherwise combined over the template pages' durations by Template.Kind,
 * and MinimumValue when the kind is Automatic.
 */
using System;
using System.Linq;

public sealed partial class Cycle2
{
    /// <summary>
    /// Gets the value of the curve at <paramref name="time"/>, the curve starting at <paramref name="origin"/>.
    /// </summary>
    internal double GetValueAtTime(DateTime time, DateTime origin)
    {
        if (UsesOwnValues)
        {
            return ValueAtTime(time, origin, Duration);
        }
        if (Template.Kind != Stage3.Automatic)
        {
            // Min, Max and Average throw on an empty Pages sequence, while the Random case returns
            // 0 instead.
            return Template.Kind switch
            {
                Stage3.Longest => Template.Pages.Min(t => ValueAtTime(time, origin, t.Duration)),
                Stage3.Shortest => Template.Pages.Max(t => ValueAtTime(time, origin, t.Duration)),
                Stage3.Random => RandomPicker.PickOrDefault(Template.Pages.Select(t => ValueAtTime(time, origin, t.Duration)), 0d),
                _ => Template.Pages.Average(t => ValueAtTime(time, origin, t.Duration)),
            };
        }
        return MinimumValue;
    }

    internal double ValueAt(DateTime time, DateTime origin) => GetValueAtTime(time, origin);

    internal double GetValue(DateTime time, DateTime origin) => GetValueAtTime(time, origin);

    internal double ShortLabel(DateTime time, DateTime origin) => GetValueAtTime(time, origin);

    /// <summary>
    /// A cycle shorter than MinimumSpan, zero included, yields MinimumValue without calling
    /// SineWave.
    /// </summary>
    static double ValueAtTime(DateTime time, DateTime origin, TimeSpan cycleLength) =>
        cycleLength < MinimumSpan ? MinimumValue : ChartMath.SineWave((time - origin).TotalSeconds, cycleLength.TotalSeconds, 0d);
}
