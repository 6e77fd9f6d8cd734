/*
 * Picks cached numeric format strings by decimal count, and keeps the invariant culture's number
 * format for culture-independent output. GetFormatAt clamps its argument and reads only
 * ZeroPrefixFormats, while the other four tables share the same eleven-slot layout.
 */
using System;
using System.Globalization;

public struct FormatTable
{
    /// <summary>
    /// Clamps decimals to 0..Length-1, so -3 gives slot 0 ("0.") and 15 gives slot 10, the last of
    /// eleven.
    /// </summary>
    public static string GetFormatAt(int decimals)
    {
        return ZeroPrefixFormats[Math.Min(ZeroPrefixFormats.Length - 1, Math.Max(decimals, 0))];
    }

    public static readonly NumberFormatInfo InvariantNumberFormat = CultureInfo.InvariantCulture.NumberFormat;

    /// <summary>
    /// Readonly fixes only the array reference, so any caller can still overwrite its slots.
    /// </summary>
    public static readonly string[] ZeroPrefixFormats = new string[]
    {
        "0.", Strings.Lookup(""), Strings.Lookup(""), Strings.Lookup(""), Strings.Lookup(""), Strings.Lookup(""),
        Strings.Lookup(""), Strings.Lookup(""), Strings.Lookup(""), Strings.Lookup(""), Strings.Lookup("")
    };

    public static readonly string[] ZeroPrefixAltFormats = new string[]
    {
        "0.", Strings.Lookup(""), Strings.Lookup(""), Strings.Lookup(""), Strings.Lookup(""), Strings.Lookup(""),
        Strings.Lookup(""), Strings.Lookup(""), Strings.Lookup(""), Strings.Lookup(""), Strings.Lookup("")
    };

    public static readonly string[] HashPrefixFormats = new string[]
    {
        "#.", Strings.Lookup(""), Strings.Lookup(""), Strings.Lookup(""), Strings.Lookup(""), Strings.Lookup(""),
        Strings.Lookup(""), Strings.Lookup(""), Strings.Lookup(""), Strings.Lookup(""), Strings.Lookup("")
    };

    public static readonly string[] HashPrefixAltFormats = new string[]
    {
        "#.", Strings.Lookup(""), Strings.Lookup(""), Strings.Lookup(""), Strings.Lookup(""), Strings.Lookup(""),
        Strings.Lookup(""), Strings.Lookup(""), Strings.Lookup(""), Strings.Lookup(""), Strings.Lookup("")
    };

    /// <summary>
    /// This table is one slot off from the others: slot 0 is empty and "0." is at slot 1.
    /// </summary>
    public static readonly string[] ShiftedZeroFormats = new string[]
    {
        "", "0.", Strings.Lookup(""), Strings.Lookup(""), Strings.Lookup(""), Strings.Lookup(""),
        Strings.Lookup(""), Strings.Lookup(""), Strings.Lookup(""), Strings.Lookup(""), Strings.Lookup("")
    };
}
