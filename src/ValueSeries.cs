using System;
using System.Collections.Generic;
using System.Linq;
using ZLinq;

/// <summary>
/// A readonly list of values for a given cycle of an entry
/// </summary>
public class ValueSeries : IEquatable<LinkKey>, IReadOnlyList<double>
{
    /// <summary>
    /// Constructs a <see cref="ValueSeries"/>, a readonly list of values.
    /// </summary>
    /// <param name="owner">The originating entry</param>
    /// <param name="descriptor">The requested cycle</param>
    /// <param name="timing">The time range to analize</param>
    /// <param name="step">The time step to use</param>
    /// <param name="values">An optional array to pass for the values</param>
    public ValueSeries(DiaryEntry owner, Cycle2 descriptor, DateTimeRange timing, TimeSpan step, double[] values = null)
    {
        Owner = owner;
        Descriptor = descriptor;
        Timing = timing;
        Step = step;
        var date = owner.Date;
        Values = values ?? [.. timing.EnumerateByStep(step, false).Select(time => descriptor.ValueAt(time, date))];
    }

    /// <summary>
    /// The <see cref="DiaryEntry"/> containing the data for this <see cref="ValueSeries"/>.
    /// </summary>
    public DiaryEntry Owner { get; }
        
    /// <summary>
    /// The <see cref="Cycle2"/> for this <see cref="ValueSeries"/>.
    /// </summary>
    public Cycle2 Descriptor { get; }
    
    /// <summary>
    /// The entry name and the cycle name, separated by a colon.
    /// </summary>
    public string DisplayName { get => string.Concat(Owner?.Name, ": ", Descriptor?.Name); }
    
    /// <summary>
    /// The entry's normalized title and the cycle name, separated by a colon.
    /// </summary>
    public string LongName { get => string.Concat(Owner?.NormalizedTitle, ": ", Descriptor?.Name); }

    /// <summary>
    /// Returns <see cref="LongName"/> or <see cref="DisplayName"/> when qualified, otherwise the cycle name alone.
    /// </summary>
    public string Label(bool qualified, bool useLongName) {
        return qualified ? useLongName ? LongName : DisplayName : Descriptor?.Name ?? "";
    }

    /// <summary>
    /// The <see cref="LinkKey"/> of the entry and cycle of this <see cref="ValueSeries"/>.
    /// </summary>
    public LinkKey Key { get => new LinkKey(Owner, Descriptor, 0); }

    /// <summary>
    /// The time range used to calculate values for this <see cref="ValueSeries"/>
    /// </summary>
    public DateTimeRange Timing { get; private set; }

    /// <summary>
    /// The interval between two values of this <see cref="ValueSeries"/>
    /// </summary>
    public TimeSpan Step { get; private set; }
    
    /// <summary>
    /// Backing reference to the values calculated for this <see cref="ValueSeries"/>
    /// </summary>
    public double[] Values { get; private set; }

    /// <summary>
    /// The <see cref="TimeSpan"/> from the entry date to the start of <see cref="Timing"/>
    /// </summary>
    public TimeSpan StartOffset { get => Timing.Start - Owner.Date; }

    /// <summary>
    /// Returns the first element of <see cref="Values"/> or <c>0</c> if the list is empty.
    /// </summary>
    public double FirstValue { get => Values.FirstOrDefault(); }

    /// <summary>
    /// Returns the sum of <see cref="Values"/>.
    /// </summary>
    public double Total { get => SpanMath.Sum<double>(Values, 0d); }

    /// <summary>
    /// Returns the average of <see cref="Values"/>.
    /// </summary>
    public double Average { get => Values.Average(); }

    /// <summary>
    /// Returns the maximum of <see cref="Values"/>, or <c>100</c> for cycles using their own values when <see cref="Timing"/> lasts longer than the cycle.
    /// </summary>
    public double Maximum { get =>  (Descriptor.UsesOwnValues && Timing.Duration > Descriptor.Duration) ?  100 : Values.Max(); }
    
    /// <summary>
    /// Returns the minimum of <see cref="Values"/>, or <c>-100</c> for cycles using their own values when <see cref="Timing"/> lasts longer than the cycle.
    /// </summary>
    public double Minimum { get => (Descriptor.UsesOwnValues && Timing.Duration > Descriptor.Duration) ? -100 : Values.Min(); }

    /// <summary>
    /// Compares <see cref="Values"/> with the point-wise average of this and the other series; returns <c>1</c> when there are no others.
    /// </summary>
    /// <param name="others">The series to average with</param>
    public double AverageWith(ReadOnlySpan<ValueSeries> others)
    {
        if (others.IsEmpty) return 1;
        if (others.Length == 1) return SpanMath.Similarity<double>(Values, Values.Zip(others[0].Values, (value, other) => (value + other) / 2).ToArray(), 0d);

        var otherValues = others.AsValueEnumerable().Select(other => other.Values);
        int length = int.Min(Values.Length, otherValues.Min(values => values.Length));
        int divisor = others.Length + 1;
        var averaged = new double[length];
        for (int i = 0; i < length; i++)
        {
            double othersSum = 0;
            foreach (var values in otherValues)
            {
                othersSum += values[i];
            }
            averaged[i] = (Values[i] + othersSum) / divisor;
        }
        return SpanMath.Similarity<double>(Values, averaged, 0d);
    }

    /// <summary>
    /// Backing reference to the chart points of this <see cref="ValueSeries"/>
    /// </summary>
    ObservableList<DateTimePoint> points;

    /// <summary>
    /// The chart points of this <see cref="ValueSeries"/>, created on first use and updated by <see cref="Reset"/>.
    /// </summary>
    public ObservableList<DateTimePoint> Points { get => points ??= new ObservableList<DateTimePoint>(BuildPoints(), null, null); }

    /// <summary>
    /// The number of <see cref="Values"/>.
    /// </summary>
    public int Count { get => Values.Length; }

    /// <summary>
    /// The value at the given index.
    /// </summary>
    public double this[int idx] { get => Values[idx]; }

    /// <summary>
    /// Enumerates <see cref="Values"/>.
    /// </summary>
    public IEnumerator<double> GetEnumerator()
    {
        return ArrayHelpers.GetEnumeratorOf<double>(Values);
    }

    System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
    {
        return GetEnumerator();
    }

    /// <summary>
    /// The <see cref="PageValue"/> at the given index with its next and previous values.
    /// </summary>
    internal PageValue PageValueAt(int index)
    {
        return new PageValue(Descriptor, Values[index], index < Values.Length - 1 ? Values[index + 1] : FollowingValue, index > 0 ? Values[index - 1] : PrecedingValue);
    }

    /// <summary>
    /// The values returned as a list of <see cref="PageValue"/>.
    /// </summary>
    public IEnumerable<PageValue> Samples
    {
        get
        {
            if (Values.Length == 0) return [];
            else return Enumerable.Range(0, Values.Length).Select(PageValueAt);
        }
    }

    /// <summary>
    /// The values in this <see cref="ValueSeries"/> returned in a traversable row-per-entry list of <c>(<see cref="DateTime"/> key, <see langword="double"></see> value)</c> tuples.
    /// </summary>
    internal IEnumerable<ValueTuple<DateTime, double>> TimedValues
    {
        get
        {
            if (Values.Length == 0) return Enumerable.Empty<(DateTime, double)>();
            return CollectionExtensions2.SelectIndexed<double, ValueTuple<DateTime, double>>(Values, (index, value) => (Timing.Start + (index * Step), value));
        }
    }

    /// <summary>
    /// Creates one <see cref="DateTimePoint"/> per entry of <see cref="Samples"/>.
    /// </summary>
    internal IEnumerable<DateTimePoint> BuildPoints()
    {
        return EnumerableExtensions.SelectIndexed<PageValue, DateTimePoint>(Samples, (index, sample) => new DateTimePoint(Timing.Start + (index * Step), sample), 0);
    }

    /// <summary>
    /// The cycle value one <see cref="Step"/> before the start of <see cref="Timing"/>.
    /// </summary>
    public double PrecedingValue { get => Descriptor.ValueAt(Timing.Start - Step, Owner.Date); }

    /// <summary>
    /// The cycle value at the next step after the end of <see cref="Timing"/>.
    /// </summary>
    public double FollowingValue { get => Descriptor.ValueAt(Timing.End + (Step - DateTimeHelpers.DivideSpan(Timing.Duration, Step, out _)), Owner.Date); }

    /// <summary>
    /// Updates this <see cref="ValueSeries"/> for a new time range or Step by recalculating.
    /// </summary>
    /// <param name="timing">The new time range to use</param>
    /// <param name="step">The new Step to use</param>
    /// <param name="force">Whether or not to force recalculation in all cases</param>
    internal void Reset(DateTimeRange timing, TimeSpan step, bool force = false)
    {
        if (!force && DateTimeRange.AreEqual(Timing, timing) && Step == step) return;
        Timing = timing;
        Step = step;
        long length = timing.DurationTicks / step.Ticks + 1;
        var date = Owner.Date;
        if (length == Values.Length)
        {
            StringJoiner.CopyTo<double>(timing.EnumerateByStep(step, false).Select(time => Descriptor.ValueAt(time, date)), Values);
            if (points != null)
            {
                for (int i = 0; i < Values.Length; i++)
                {
                    var point = ((ListWrapper<DateTimePoint, SortedCollection<DateTimePoint>>)points)[i];
                    point.Value = Timing.Start + (i * Step);
                    point.Data = PageValueAt(i);
                }
            }
        }
        else
        {
            Values = [.. timing.EnumerateByStep(step, false).Select(time => Descriptor.ValueAt(time, date))];
            points?.ReplaceAll(BuildPoints(), false);
        }
    }

    /// <summary>
    /// Returns <see langword="true"/> if the <see cref="LinkKey"/> refers to the same entry and cycle.
    /// </summary>
    /// <param name="key">The key to compare</param>
    public bool Equals(LinkKey key)
    {
        return Descriptor.Id2 == key.Second?.Id2 &&
               Owner.Id2 == key.First?.Id2;
    }

    /// <summary>
    /// Compares this <see cref="ValueSeries"/> to another <see cref="ValueSeries"/> based on <see cref="Descriptor"/>, <see cref="Owner"/>, <see cref="Timing"/> and <see cref="Step"/>, returning <see langword="true"/> if everything is equal.
    /// </summary>
    /// <param name="other">The series to compare</param>
    public bool Equals(ValueSeries other)
    {
        return other != null &&
               Descriptor.Id2 == other.Descriptor.Id2 &&
               Owner.Id2 == other.Owner.Id2 &&
               DateTimeRange.AreEqual(Timing, other.Timing) &&
               Step == other.Step;
    }

    /// <summary>
    /// Compares this <see cref="ValueSeries"/> to an unkown <see langword="object"/> returning <see langword="true"/> if it's is equal.
    /// </summary>
    /// <param name="obj">The object to be compared</param>
    /// <returns><see langword="true"/> if the compared object is of type <see cref="ValueSeries"/> and is equal</returns>
    public override bool Equals(object obj)
    {
        return obj is ValueSeries series && Equals(series);
    }

    /// <summary>
    /// Returns a 32-bit hash derived from the data used to construct this <see cref="ValueSeries"/> (<see cref="Descriptor"/>, <see cref="Owner"/>, <see cref="Timing"/>, <see cref="Step"/>).
    /// </summary>
    /// <returns>A hash suitable for use in hashing algorithms and data structures like a hash table.</returns>
    public override int GetHashCode()
    {
        return HashCode.Combine(Descriptor.Id2 << 16 | Owner.Id2, Timing.Start.Ticks, Timing.End.Ticks, Step.Ticks);
    }

    /// <summary>
    /// Returns the string representation of <see cref="DisplayName"/>.
    /// </summary>
    /// <returns>The string representation of <see cref="DisplayName"/>.</returns>
    public override string ToString()
    {
        return DisplayName;
    }
}
