using System;
using System.Globalization;
using System.Runtime.CompilerServices;

public static class DateFormatter
{
    /// <summary>Determines whether the specified period is elapsed.</summary>
    /// <param name="period">The period.</param>
    /// <returns>
    /// __<c>true</c>__ if the specified period is elapsed; otherwise, __<c>false</c>__.
    /// </returns>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static bool IsElapsed(SuffixLevel period) => (period >= SuffixLevel.TPlusOne) && (period <= SuffixLevel.TMinusTwelve);

    /// <summary>
    /// Formats the specified format string with the supplied arguments.
    /// </summary>
    /// <param name="format">The format to use.</param>
    /// <param name="args">The arguments to format.</param>
    /// <returns>
    /// The formatted string, or __<c>null</c>__ if <paramref name="format" /> is __<c>null</c>__.
    /// </returns>
    public static string? Format(string? format, object?[]? args) => format is { } ? string.Format(format, args!) : default;

    /// <summary>
    /// Formats the specified format string with a single argument, using the specified provider.
    /// </summary>
    /// <typeparam name="T">The type of the argument.</typeparam>
    /// <param name="format">The format to use.</param>
    /// <param name="provider">The provider.</param>
    /// <param name="arg">The argument to format.</param>
    /// <returns>
    /// The formatted string, or __<c>null</c>__ if <paramref name="format" /> is __<c>null</c>__.
    /// </returns>
    public static string? FormatProvider<T>(string? format, IFormatProvider provider, T arg) => format is { } ? string.Format(provider, format, (object?)arg) : default;

    /// <summary>
    /// Formats the specified format string with the invariant culture.
    /// </summary>
    /// <param name="format">The format.</param>
    /// <param name="args">The arguments.</param>
    /// <returns>
    /// The formatted string, or __<c>null</c>__ if <paramref name="format" /> is __<c>null</c>__.
    /// </returns>
    public static string? Fmt(string? format, object?[]? args) => format is { } ? string.Format(CultureInfo.InvariantCulture, format, args!) : default;

    /// <summary>Creates the new numeric format.</summary>
    /// <param name="decimals">The decimals.</param>
    /// <returns>
    /// The new numeric format.
    /// </returns>
    public static string CreateNumberFormat(int decimals = 0) => "F" + decimals.ToString();

    /// <summary>
    /// Converts the numeric value of this instance to its equivalent string representation using the specified format (fallback to the invariant number format)
    /// and number decimals.
    /// </summary>
    /// <param name="value">The value.</param>
    /// <param name="decimals">The decimals.</param>
    /// <param name="provider">The format provider.</param>
    /// <returns>
    /// A string that represents the current object.
    /// </returns>
    public static string FormattedString(decimal value, int decimals = 2, IFormatProvider? provider = null) => value.ToString(CreateNumberFormat(decimals), provider ?? FormatTable.InvariantNumberFormat);

    public static string CreateString(double value, int decimals = 2, IFormatProvider? provider = null) => value.ToString(CreateNumberFormat(decimals), provider ?? FormatTable.InvariantNumberFormat);

    /// <summary>
    /// Converts the value to a sortable stamp that can stand in a file name (no separators, no colons).
    /// </summary>
    /// <param name="value">The value.</param>
    /// <returns>The stamp, for example 20240131-235959.</returns>
    public static string ToFileStamp(DateTime value) => value.ToString("yyyyMMdd-HHmmss", CultureInfo.InvariantCulture);

    /// <summary>
    /// Converts the value of this instance to its equivalent short date string representation using the invariant date format.
    /// </summary>
    /// <param name="value">The value.</param>
    /// <returns>A string that represents the current object.</returns>
    public static string ToShortDateFormattedString(DateTime value) => value.ToString(Strings.Lookup(""), DateText.InvariantDateFormat);

    /// <summary>
    /// Converts the value of this instance to its equivalent date string representation using the specified format (fallback to the invariant date format).
    /// </summary>
    /// <param name="value">The value.</param>
    /// <param name="period">The period.</param>
    /// <param name="provider">The format provider.</param>
    /// <param name="expanded">
    /// __<c>true</c>__ if the expanded format should be used, instead of the compressed format; otherwise, __<c>false</c>__.
    /// </param>
    /// <returns>
    /// A string that represents the current object.
    /// </returns>
    public static string ToLongDateFormattedString(DateTime value, SuffixLevel period = default, IFormatProvider? provider = null,
                                                   bool expanded = false) => IsElapsed(period)
                                                                                 ? DateTimeHelpers.ToNumericStamp(value, period).ToString()
                                                                                 : value.ToString(GetLongDateFormat(value, period, expanded),
                                                                                                  provider ?? DateText.InvariantDateFormat);

    /// <summary>Gets the long date format.</summary>
    /// <param name="dateTime">The dateTime.</param>
    /// <param name="period">The period.</param>
    /// <param name="expanded">
    /// __<c>true</c>__ if the expanded format should be used, instead of the compressed format; otherwise, __<c>false</c>__.
    /// </param>
    /// <returns>
    /// The long date format.
    /// </returns>
    public static string GetLongDateFormat(DateTime dateTime, SuffixLevel period, bool expanded = false) => period switch
                                                                                                           {
                                                                                                               SuffixLevel.Weeks
                                                                                                                when expanded => Strings.Lookup(""),
                                                                                                               SuffixLevel.Weeks => Strings.Lookup(""),
                                                                                                               SuffixLevel.Months
                                                                                                                when expanded => Strings.Lookup(""),
                                                                                                               SuffixLevel.Months => Strings.Lookup(""),
                                                                                                               SuffixLevel.Quarters
                                                                                                                when expanded => Strings.Lookup(""),
                                                                                                               SuffixLevel.Quarters => Strings.Lookup(""),
                                                                                                               _ when expanded =>
                                                                                                                   DateTimeHelpers.HasMilliseconds(dateTime)
                                                                                                                       ? Strings.Lookup("")
                                                                                                                       : DateTimeHelpers.HasTimeOfDay(dateTime)
                                                                                                                           ? Strings.Lookup("")
                                                                                                                           : Strings.Lookup(""),
                                                                                                               _ =>
                                                                                                                   DateTimeHelpers.HasMilliseconds(dateTime)
                                                                                                                       ? Strings.Lookup("")
                                                                                                                       : DateTimeHelpers.HasTimeOfDay(dateTime)
                                                                                                                           ? Strings.Lookup("")
                                                                                                                           : Strings.Lookup("")
                                                                                                           };

    /// <summary>Pluralizes the specified unit in case of value .</summary>
    /// <param name="value">The value.</param>
    /// <param name="unit">The unit.</param>
    /// <param name="separator">The separator.</param>
    /// <param name="format">The format.</param>
    /// <param name="provider">The provider.</param>
    /// <returns>The unit pluralized depending the value supplied.</returns>
    public static string Pluralize(int value, string? unit = default, string? separator = " ", string? format = default, IFormatProvider? provider = default) =>
        unit is { }
            ? value.ToString(format, provider) + separator + unit + (value is 1 or -1 ? "" : "s")
            : value.ToString(format, provider);

    /// <summary>
    /// Formats the components of a tuple-like value, each optionally preceded by its name, between a prefix and a suffix.
    /// </summary>
    /// <returns>The formatted string, or __<c>null</c>__ if the value has no components.</returns>
    public static string? Format<TSelf, T>(TSelf value, IFormatProvider? provider, FormatOptions options, string? separator, string? nameSeparator,
        string? prefix, string? suffix, bool useComponentNames, string? format, string[]? names, int reserved)
        where TSelf : IPairedTuple<TSelf, T>
    {
        if (value.Length == 0)
            return null;
        names ??= useComponentNames && (options & FormatOptions.Compact) == 0 ? TSelf.ComponentNames : null;
        var builder = new System.Text.StringBuilder(prefix);
        for (int i = 0; i < value.Length; i++)
        {
            if (i > 0)
                builder.Append(separator);
            if (names is { } && i < names.Length)
                builder.Append(names[i]).Append(nameSeparator);
            builder.Append(value[i] is IFormattable formattable ? formattable.ToString(format, provider) : value[i]?.ToString());
        }
        return builder.Append(suffix).ToString();
    }
}
