using System.Runtime.CompilerServices;
#pragma warning disable CS0660
#pragma warning disable CS0661

/// <summary>
/// A key linking a diary entry to a cycle, with a weight.
/// </summary>
public readonly struct LinkKey(DiaryEntry first, Cycle2 second, byte weight = 0) : IComparableValue<LinkKey>, IComparable<LinkKey>, IEquatable<LinkKey>
{
    /// <summary>
    /// The linked diary entry.
    /// </summary>
    public DiaryEntry First { get; } = first;
    /// <summary>
    /// The linked cycle.
    /// </summary>
    public Cycle2 Second { get; } = second;
    /// <summary>
    /// The weight of this link.
    /// </summary>
    public byte Weight { get; } = weight;
    /// <summary>
    /// Gives the UI string representation of this link.
    /// </summary>
    public string Label => First?.Name + ": " + Second?.Name;
    /// <summary>
    /// Creates a series for this link over the given range.
    /// </summary>
    internal ValueSeries ToTimed(DateTimeRange range, TimeSpan duration)
    {
        return new ValueSeries(First, Second, range, duration, null!);
    }
    /// <summary>
    /// Compares this object with <paramref name="other"/> for equality.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public bool Equals(LinkKey other) => Second?.Id2 == other.Second?.Id2 && First?.Id2 == other.First?.Id2 && Weight == other.Weight;
    /// <summary>
    /// Compares this object to <paramref name="other"/> for sorting.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public int CompareTo(LinkKey other)
    {
        int t = ComparisonHelpers.CompareNullables<int>(First?.Id2, other.First?.Id2);
        if (t != 0) return t;
        t = ComparisonHelpers.CompareNullables<int>(Second?.Id2, other.Second?.Id2);
        if (t != 0) return t;
        return Weight.CompareTo(other.Weight);
    }
    /// <summary>
    /// Compares this object with <paramref name="obj"/> for equality.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public override bool Equals(object? obj)
    {
        if (obj is LinkKey other) return Equals(other);
        return false;
    }
    /// <summary>
    /// Gets the hash code of this object.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public override int GetHashCode()
    {
        return (Second?.Id2 ?? 0) << 16 | (First?.Id2 ?? 0) | Weight << 24;
    }
    /// <summary>
    /// Gives the UI string representation of this link.
    /// <see cref="Label"/>
    /// </summary>
    public override string ToString() => Label;
    /// <summary>
    /// Compares <paramref name="left"/> with <paramref name="right"/> for equality.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static bool IsEqual(LinkKey left, LinkKey right) => left.Equals(right);
    /// <summary>
    /// Compares <paramref name="left"/> with <paramref name="right"/> for inequality.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static bool IsNotEqual(LinkKey left, LinkKey right) => !left.Equals(right);
}
#pragma warning restore CS0660
#pragma warning restore CS0661
