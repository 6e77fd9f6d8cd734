using System.Runtime.CompilerServices;
using System.Text;
using System.Text.Json.Serialization;

namespace QuaraRa.Shared;

/// <summary>
/// Represents a pair of optional values.
/// </summary>
/// <param name="first">The first value.</param>
/// <param name="second">The second value.</param>
public partial struct DimensionPair(ColorValue? first, ColorValue? second = default) : IAppendableValue<DimensionPair>, IParsable<DimensionPair>, IBuilderChecker, IDoubleTuple<ColorValue?>, ITuplePair<ColorValue?, ColorValue?>, ITuple, IKeyed3<ColorValue?, ColorValue?>, IElementList<ColorValue?>, IArity, ISpanCounter<ColorValue?>, IPairedTuple<DimensionPair, ColorValue?>, IPairAccessor<DimensionPair, ColorValue?>, ISpanParser<DimensionPair, ColorValue?>, IEquatable<DimensionPair>, IComposable, IPairFactory<DimensionPair, ColorValue?, ColorValue?>, IFromTuple<(ColorValue?, ColorValue?), DimensionPair>, IOperationFactory<(ColorValue?, ColorValue?), DimensionPair>, IComponentAccess<DimensionPair, ColorValue?>, ISpanParsable<DimensionPair>
{
    /// <summary>
    /// Gets or sets the first value.
    /// </summary>
    [JsonIgnore] public ColorValue? First { get; set; } = first;

    /// <summary>
    /// Gets or sets the second value.
    /// </summary>
    [JsonIgnore] public ColorValue? Second { get; set; } = second;

    /// <summary>
    /// Gets a value indicating whether this pair is empty, i.e. both values are none.
    /// </summary>
    public bool IsEmpty => !First.HasValue && !Second.HasValue;

    ColorValue? ITuplePair<ColorValue?, ColorValue?>.Item1 => First;

    ColorValue? IPairFactory<DimensionPair, ColorValue?, ColorValue?>.SerializableItem1 => First;

    ColorValue? ITuplePair<ColorValue?, ColorValue?>.Item2 => Second;

    ColorValue? IPairFactory<DimensionPair, ColorValue?, ColorValue?>.SerializableItem2 => Second;

    #region IndexTuple
    /// <summary>
    /// Gets the value at the specified index.
    /// </summary>
    /// <param name="p">Target index.</param>
    /// <returns>The value, or <c>null</c> for an index out of range.</returns>
    object ITuple.this[int p] => p switch
    {
        0 => First,
        1 => Second,
        _ => default(ColorValue?)
    };

    /// <summary>
    /// Gets the number of items.
    /// </summary>
    int ITuple.Length => 2;
    #endregion IndexTuple

    /// <summary>
    /// Determines whether this instance and another specified <see cref="DimensionPair"/> have the same values.
    /// </summary>
    /// <param name="other"><see cref="DimensionPair"/> to compare to.</param>
    /// <returns><c>TRUE</c> if both values are equal; otherwise, <c>FALSE</c>.</returns>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public bool Equals(DimensionPair other) => First.HasValue == other.First.HasValue
        && (!First.HasValue || ColorValue.AreEqual(First.Value, other.First.Value))
        && Second.HasValue == other.Second.HasValue
        && (!Second.HasValue || ColorValue.AreEqual(Second.Value, other.Second.Value));

    /// <summary>
    /// Returns the hash code for this instance.
    /// </summary>
    /// <returns>The hash code for this instance.</returns>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public override int GetHashCode() => First.GetHashCode() ^ Second.GetHashCode();

    /// <summary>
    /// Creates a pair from a tuple.
    /// </summary>
    /// <param name="tuple">The tuple to convert.</param>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static DimensionPair FromTuple((ColorValue? first, ColorValue? second) tuple) => new(tuple.first, tuple.second);

    /// <summary>
    /// Converts a pair to a tuple.
    /// </summary>
    /// <param name="tuple">The <see cref="DimensionPair"/> to convert.</param>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static (ColorValue? first, ColorValue? second) ToTuple(DimensionPair tuple) => (tuple.First, tuple.Second);

    /// <summary>
    /// Creates a pair holding only a first value.
    /// </summary>
    /// <param name="theValue">The first value.</param>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static DimensionPair FromValue(ColorValue theValue) => new(theValue, default);

    /// <summary>
    /// Formats both values; the second one only when it is set and not flagged by <c>alir</c>.
    /// </summary>
    /// <param name="format">The number format.</param>
    /// <param name="options">The format options.</param>
    /// <param name="provider">The format provider.</param>
    /// <returns>The formatted text.</returns>
    public string Format(NumberFormat2 format, DimensionFormatOptions options = default, IFormatProvider provider = null)
    {
        var effective = format;
        if ((options & DimensionFormatOptions.Invariant) != 0)
            effective = format with { Options = format.Options | AffixOptions.Invariant };

        string prefix = null;
        string suffix = null;
        if ((options & DimensionFormatOptions.Bracketed) != 0)
        {
            prefix = Strings.Lookup("");
            suffix = Strings.Lookup("");
        }

        var first = First?.Format(effective, provider)
                    ?? StringFormat2.Slugify(Strings.Lookup(""), (Signature)3932222);

        var second = Second.HasValue && !Second.Value.alir
            ? string.Concat(Strings.Lookup(""), Second.Value.Format(effective, provider))
            : "";

        return string.Concat(first, prefix, second, suffix);
    }

    /// <summary>
    /// <inheritdoc/>
    /// </summary>
    public override string ToString() => $"({First}, {Second})";

    static DimensionPair IPairFactory<DimensionPair, ColorValue?, ColorValue?>.CreatePair(ColorValue? theValue, ColorValue? theUnit) => new(theValue, theUnit);

    /// <summary>
    /// Appends the pair as <c>(first;second)</c>, leaving out values that are not set.
    /// </summary>
    /// <param name="pop">To append to.</param>
    /// <returns>Always <c>TRUE</c>.</returns>
    public bool CanAppend(StringBuilder pop)
    {
        pop.Append('(');
        if (First.HasValue)
            First.GetValueOrDefault().CanAppend(pop);

        pop.Append(";");
        if (Second.HasValue)
            Second.GetValueOrDefault().CanAppend(pop);

        pop.Append(')');
        return true;
    }

    /// <summary>
    /// Creates a pair from the first two items of a span.
    /// </summary>
    /// <param name="s">The source items.</param>
    /// <param name="result">The created pair.</param>
    /// <returns><c>TRUE</c> if the span holds at least two items; otherwise, <c>FALSE</c>.</returns>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static bool TryFromSpan(ReadOnlySpan<ColorValue?> s, out DimensionPair result)
    {
        result = default;

        if (s.Length < 2)
            return false;

        result = new(s[0], s[1]);
        return true;
    }

    /// <summary>
    /// Writes both values into a span.
    /// </summary>
    /// <param name="s">The target span.</param>
    /// <param name="shifting">The number of items written.</param>
    /// <returns><c>TRUE</c> if the span can hold two items; otherwise, <c>FALSE</c>.</returns>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public bool TryWriteTuple(Span<ColorValue?> s, out int shifting)
    {
        shifting = 0;

        if (s.Length < 2)
            return false;

        s[0] = First;
        s[1] = Second;

        shifting = 2;
        return true;
    }

    /// <summary>
    /// Determines whether two pairs are unequal.
    /// </summary>
    public static bool NotEqual(DimensionPair left, DimensionPair right) => !Equal(left, right);

    /// <summary>
    /// Determines whether two pairs are equal.
    /// </summary>
    public static bool Equal(DimensionPair left, DimensionPair right) => left.Equals(right);

    /// <summary>
    /// Indicates whether this instance and a specified object are equal.
    /// </summary>
    /// <param name="obj"><see cref="DimensionPair"/> to compare to.</param>
    public override bool Equals(object obj) => obj is DimensionPair pair && Equals(pair);
}
