/*
 * Describes how a float in the 0 to 1 range is turned into text: Kind picks the scaling or integer
 * range, Format is the numeric format string, and AffixOptions choose whether a Measure2's prefix
 * and suffix surround the number and whether the invariant culture is forced. FormatValue does the
 * conversion, and the static fields are preset formats. Equality and hashing cover all six
 * properties, but FormatValue does not read Separator.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Text;
using System.Text.Json.Serialization;

#pragma warning disable CA1200
public readonly struct NumberFormat2 : IEquatable<NumberFormat2> {

    /// <summary>
    /// Prefix is always null from this constructor and can be set only through an object
    /// initializer.
    /// </summary>
    public NumberFormat2(
        ValueKind kind = default,
        string? format = null,
        string? separator = null,
        AffixOptions options = default,
        string? suffix = null) {
        Prefix = null;
        Kind = kind;
        Format = format;
        Separator = separator;
        Options = options;
        Suffix = suffix;
    }

    [JsonPropertyName("")]
    public ValueKind Kind { get; init; }

    [JsonPropertyName("")]
    public string? Format { get; init; }

    [JsonPropertyName("")]
    public string? Separator { get; init; }

    [JsonPropertyName("")]
    public string? Prefix { get; init; }

    [JsonPropertyName("")]
    public string? Suffix { get; init; }

    [JsonPropertyName("")]
    public AffixOptions Options { get; init; }

    #region static fields

    /// <summary>
    /// Renders 1.0 as "FF" and 0.5 as "7F", because the value is scaled by 255 and truncated.
    /// </summary>
    public static readonly NumberFormat2 HexByte = new(
        kind: ValueKind.Byte,
        format: "X2");

    public static readonly NumberFormat2 HexByteLower = new(
        kind: ValueKind.Byte,
        format: "x2");

    public static readonly NumberFormat2 HexByteAlternate = new(
        kind: ValueKind.Byte,
        format: "X2",
        options: AffixOptions.Alternate);

    /// <summary>Значение 123, 123</summary>
    public static readonly NumberFormat2 DecimalList = new(
        kind: ValueKind.Byte,
        format: "D",
        separator: ", ");

    /// <summary>Значение 123, 123</summary>
    public static readonly NumberFormat2 DecimalListAlternate = new(
        kind: ValueKind.Byte,
        format: "D",
        separator: ", ",
        options: AffixOptions.Alternate);

    /// <summary>Значение 1023, 1023</summary>
    public static readonly NumberFormat2 DecimalShortList = new(
        kind: ValueKind.TenBit,
        format: "D",
        separator: ", ");

    /// <summary>
    /// PlainText and PercentText take their format strings from Strings.Lookup, so their output
    /// depends on that table.
    /// </summary>
    public static readonly NumberFormat2 PlainText = new(
        kind: ValueKind.Float,
        format: Strings.Lookup(""),
        separator: ", ");

    public static readonly NumberFormat2 PercentText = new(
        kind: ValueKind.Percent,
        format: Strings.Lookup(""),
        separator: ", ");

    /// <summary>
    /// With the Scaled kind and Postfix, the value is rescaled into the measure's scaled range and
    /// the measure's suffix is appended.
    /// </summary>
    public static readonly NumberFormat2 ValueWithSeparator = new(
        kind: ValueKind.Scaled,
        format: null,
        separator: ", ",
        options: AffixOptions.Postfix);

    #endregion static fields
    /// <summary>
    /// Byte, TenBit and Word multiply the value by 255, 1023 or 65535 and truncate toward zero, so
    /// 0.5 becomes 127 and, with the default X2, "7F". Percent multiplies by 100. Scaled rescales
    /// into the measure's ScaledAmount when a measure is given and formats the raw value otherwise.
    /// Values outside 0 to 1 are not clamped before conversion.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveOptimization)]
    public string FormatValue(float value, Measure2? measure = null, IFormatProvider? provider = null) {
        string r;
        // The Invariant option overrides any provider the caller passed.
        if ((Options & AffixOptions.Invariant) != 0)
            provider = CultureInfo.InvariantCulture;

        r = Kind switch {
            ValueKind.Percent => (value * 100).ToString(Format ?? Strings.Lookup(""), provider),
            ValueKind.Byte => ((int)(value * 255)).ToString(Format ?? "X2", provider),
            ValueKind.TenBit => ((int)(value * 1023)).ToString(Format ?? "D", provider),
            ValueKind.Word => ((int)(value * 65535)).ToString(Format ?? "X4", provider),
            ValueKind.Scaled => (measure is not null
                ? (RangeMath.Rescale(value, measure.ScaledAmount)).ToString(Format ?? Strings.Lookup(""), provider)
                : value.ToString(Format ?? Strings.Lookup(""), provider)),
            _ => value.ToString(Format ?? Strings.Lookup(""), provider)
        };

        // With Prefix set, the leading text is the measure's Prefix followed by this format's
        // Suffix, and the Prefix property is not used; without a measure only Suffix remains. With
        // Postfix set, only the measure's Suffix is appended, so nothing is added when there is no
        // measure.
        return ((Options & AffixOptions.Prefix) == default ? null : measure?.Prefix + Suffix) +
            r +
               ((Options & AffixOptions.Postfix) == default ? null : measure?.Suffix);
    }
    /// <summary>
    /// Leaves Format null, so FormatValue falls back to the default format string for the kind.
    /// </summary>
    public static NumberFormat2 ForKind(ValueKind kind)
        => new(kind, null);
    /// <summary>
    /// Puts the member list from AppendMembers between leading text from Strings.Lookup and a
    /// closing brace; a space always comes before the brace because AppendMembers always returns
    /// true.
    /// </summary>
    public override string ToString() {
        System.Text.StringBuilder builder = new();
        builder.Append(Strings.Lookup(""));
        builder.Append(Strings.Lookup(""));

        if (AppendMembers(builder: builder))
            builder.Append(' ');

        builder.Append('}');
        return builder.ToString();
    }

    /// <summary>
    /// Appends each property as a label from Strings.Lookup followed by its value; a null string
    /// property appends nothing after its label.
    /// </summary>
    private bool AppendMembers(System.Text.StringBuilder builder) {

        builder.Append(Strings.Lookup(""));
        builder.Append(Kind.ToString());
        builder.Append(Strings.Lookup(""));
        builder.Append(Format);

        builder.Append(Strings.Lookup(""));
        builder.Append(Separator);

        builder.Append(Strings.Lookup(""));
        builder.Append(Prefix);

        builder.Append(Strings.Lookup(""));
        builder.Append(Suffix);

        builder.Append(Strings.Lookup(""));
        builder.Append(Options.ToString());

        return true;
    }

    public static bool IsNotEqual(NumberFormat2 left, NumberFormat2 right)
        => !(IsEqual(left, right));
    public static bool IsEqual(NumberFormat2 left, NumberFormat2 right)
        => left.Equals(right);
    /// <summary>
    /// Combines the six property hashes in the order Equals compares them, multiplying by
    /// -1521134295 before each addition, so equal formats hash equally; the default string comparer
    /// hashes null as 0.
    /// </summary>
    public override int GetHashCode()
        => ((((((((((EqualityComparer<ValueKind>
        .Default.GetHashCode(Kind)
        * -1521134295)
        + EqualityComparer<string?>
        .Default.GetHashCode(Format!))
        * -1521134295)
        + EqualityComparer<string?>
        .Default.GetHashCode(Separator!))
        * -1521134295)
        + EqualityComparer<string?>
        .Default.GetHashCode(Prefix!))
        * -1521134295)
        + EqualityComparer<string?>
        .Default.GetHashCode(Suffix!))
        * -1521134295)
        + EqualityComparer<AffixOptions>
        .Default.GetHashCode(Options));
    public override bool Equals(object? obj)
        => obj is NumberFormat2 that && Equals(that);
    /// <summary>
    /// Strings are compared ordinally and case-sensitively by the default comparer, so formats that
    /// differ only in letter case are unequal.
    /// </summary>
    public bool Equals(NumberFormat2 other)
        => EqualityComparer<ValueKind>
        .Default.Equals(Kind, other.Kind)
        && EqualityComparer<string?>
        .Default.Equals(Format, other.Format)
        && EqualityComparer<string?>
        .Default.Equals(Separator, other.Separator)
        && EqualityComparer<string?>
        .Default.Equals(Prefix, other.Prefix)
        && EqualityComparer<string?>
        .Default.Equals(Suffix, other.Suffix)
        && EqualityComparer<AffixOptions>
        .Default.Equals(Options, other.Options);
}
