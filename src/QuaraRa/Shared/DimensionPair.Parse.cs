/*
 * Reads a DimensionPair from text of the form "(first;second)". The string overloads and Parse all
 * route to the span TryParse, which trims, strips the parentheses, splits at the first ';' and
 * reads each side with TryParseColor. Parse turns a failure into a FormatException that carries
 * the input. The explicit interface members hand off to TryFromSpan and FromTuple.
 */
using System.Globalization;

namespace QuaraRa.Shared;

public partial struct DimensionPair
{
    static bool ISpanParser<DimensionPair, ColorValue?>.TryParse(ReadOnlySpan<ColorValue?> span, out DimensionPair result) => TryFromSpan(span, out result);

    static DimensionPair IOperationFactory<(ColorValue?, ColorValue?), DimensionPair>.Create((ColorValue?, ColorValue?) value) => FromTuple(value);

    /// <summary>Reads a pair as written by <see cref="CanAppend"/>: "(first;second)", each colour as "#RRGGBB" or "#AARRGGBB" or left out.</summary>
    public static DimensionPair Parse(string s, IFormatProvider provider) => Parse(s.AsSpan(), provider);

    public static bool TryParse(string s, IFormatProvider provider, out DimensionPair result) => TryParse(s.AsSpan(), provider, out result);

    public static DimensionPair Parse(ReadOnlySpan<char> s, IFormatProvider provider)
        => TryParse(s, provider, out DimensionPair result) ? result : throw new FormatException(s.ToString());

    public static bool TryParse(ReadOnlySpan<char> s, IFormatProvider provider, out DimensionPair result)
    {
        result = default;
        s = s.Trim();
        if (s.Length < 2 || s[0] != '(' || s[^1] != ')')
            return false;
        s = s[1..^1];
        int separator = s.IndexOf(';');
        // Splitting at the first ';' leaves any later ';' in the second side, where the hex check
        // rejects it, so "(#FF0000;#00FF00;)" fails.
        if (separator < 0 || !TryParseColor(s[..separator], out ColorValue? first) || !TryParseColor(s[(separator + 1)..], out ColorValue? second))
            return false;
        result = new DimensionPair(first, second);
        return true;
    }

    private static bool TryParseColor(ReadOnlySpan<char> s, out ColorValue? color)
    {
        color = null;
        s = s.Trim();
        // A blank side succeeds as null, so "(;)" parses to two missing colours.
        if (s.IsEmpty)
            return true;
        ReadOnlySpan<char> hex = s.TrimStart('#');
        // The check runs on the digits after any leading '#', so "FF0000" also passes, while
        // FromHex receives the trimmed text with its '#'.
        if ((hex.Length != 6 && hex.Length != 8) || !uint.TryParse(hex, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out _))
            return false;
        color = ColorValue.FromSystemColor(ColorValue.FromHex(s.ToString()));
        return true;
    }
}
