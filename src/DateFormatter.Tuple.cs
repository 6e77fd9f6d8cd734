using System;
using System.Globalization;
using System.Numerics;
using System.Text;

public static partial class DateFormatter
{
    /// <summary>
    /// Formats the components of a tuple (a size, a pair) one after the other: each with <paramref name="format"/>, between
    /// <paramref name="prefix"/> and <paramref name="suffix"/>, parted by <paramref name="separator"/> (", " when none is given).
    /// Without <see cref="FormatOptions.Compact"/> each component is led by its name (<paramref name="names"/>, else the tuple's
    /// <see cref="IPairedTuple{TSelf, T}.ComponentNames"/>) and <paramref name="nameSeparator"/> ("=" when none is given).
    /// Numbers are written in the invariant culture when <paramref name="invariant"/> is set and no provider is given,
    /// each padded to <paramref name="width"/> characters.
    /// </summary>
    public static string? Format<TTuple, T>(TTuple value, string? format, FormatOptions options, string? prefix, string? suffix,
        string? separator, string? nameSeparator, bool invariant, IFormatProvider? provider, string[]? names, int width)
        where TTuple : IPairedTuple<TTuple, T>
        where T : INumber<T>
    {
        provider ??= invariant ? CultureInfo.InvariantCulture : CultureInfo.CurrentCulture;
        separator = string.IsNullOrEmpty(separator) ? ", " : separator;
        nameSeparator = string.IsNullOrEmpty(nameSeparator) ? "=" : nameSeparator;
        if ((options & FormatOptions.Compact) != 0)
            names = null;
        else
            names ??= TTuple.ComponentNames;

        var text = new StringBuilder(prefix);
        for (int i = 0; i < value.Length; i++)
        {
            if (i > 0)
                text.Append(separator);
            if (names is not null && i < names.Length)
                text.Append(names[i]).Append(nameSeparator);
            string component = value[i] is T number ? number.ToString(format, provider) : Convert.ToString(value[i], provider) ?? "";
            text.Append(component.PadLeft(width));
        }
        return text.Append(suffix).ToString();
    }
}
