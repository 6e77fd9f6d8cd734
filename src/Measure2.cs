/*
 * Describes a unit for showing a color-component value: an OptionFlags id, a value range with a
 * scale factor, and an optional suffix. The display name and prefix come from a BorderAttribute
 * looked up by id and cached on first use. Equality and hashing go by Id only, so two instances
 * with different ranges or suffixes still compare equal. NumberFormat2 reads ScaledAmount, Prefix
 * and Suffix when it formats a value.
 */
using System;
using System.Runtime.CompilerServices;
using System.Text.Json.Serialization;

/// <summary>Отображение значения цветового компонента
/// <br/><br/>Единица измерения, применяемая при отображении значения цветового компонента
/// </summary>
public class Measure2 :
    IEquatable<Measure2>, INamedKey, IDefaultable2
{
    private BorderAttribute? unitInfo;
    private string? prefix;

    public Measure2(OptionFlags id, Interval<float>? amount = default, string? suffix = null, float scale = 1f) {
        Id = id;
        Amount = amount ?? RangeMath.UnitInterval;
        Suffix = suffix;
        Scale = scale;
    }

    public static readonly Measure2 Percent = new(
           id: OptionFlags.Percent,
           amount: RangeMath.UnitInterval,
           suffix: "%"
        );

    [JsonPropertyName("")]
    public OptionFlags Id { get; init; }

    [JsonPropertyName("")]
    public Interval<float> Amount { get; init; }

    /// <summary>
    /// Recomputed on every read from Amount and Scale; NumberFormat2 rescales Scaled values into
    /// this range.
    /// </summary>
    public Interval<float> ScaledAmount => Interval<float>.Multiply(Amount, Scale);

    [JsonPropertyName("")]
    public string? Suffix { get; init; }

    [JsonPropertyName("")]
    public float Scale { get; init; } = 1f;

    /// <summary>
    /// Looked up once and cached in unitInfo; the cache is not synchronized, so concurrent first
    /// reads may each perform the lookup.
    /// </summary>
    public BorderAttribute UnitInfo
        => unitInfo ??= EnumAttributes.GetAttributeOrDefault(Id, null);
    public string Name
       => UnitInfo.Name;
    string INamedKey.Key3 => Name;
    /// <summary>
    /// Cached like UnitInfo, but a null prefix from the attribute is not stored, so it is looked up
    /// again on every read.
    /// </summary>
    public string Prefix
        => prefix ??= UnitInfo.Prefix;

    /// <inheritdoc/>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public bool Equals(Measure2? other)
        => other is not null && this.Id == other.Id;

    /// <inheritdoc/>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public override bool Equals(object? obj)
        => obj is Measure2 x && this.Equals(x);
    /// <inheritdoc/>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public override int GetHashCode()
        => unchecked((int)(ulong)this.Id & 0xFF);
    /// <summary>
    /// Compares Id only, the same rule Equals uses.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static bool IsSameUnit(Measure2 that, Measure2 other)
        => that.Id == other.Id;
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static bool IsDifferentUnit(Measure2 left, Measure2 right)
        => left.Id != right.Id;
    /// <summary>
    /// Creates a measure with the unit interval as its range, no suffix and a scale of 1.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static Measure2 FromId
        (
            OptionFlags id)
        => new(id);
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static OptionFlags GetId(Measure2 measure)
        => measure.Id;
}
