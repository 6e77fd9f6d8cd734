/*
 * Formats numbers as invariant-culture SQL literals. If requested, zero is written as NULL. Floats
 * are rounded to the given number of decimals before they are formatted.
 */
using System.Globalization;
using System.Numerics;

public static partial class SqlFragments {
    public static string FormatInteger<T>(T value, bool zeroAsNull = false) where T : IBinaryInteger<T> {
        if (zeroAsNull && T.IsZero(value)) {
            return "NULL";
        }
        return value.ToString(null, CultureInfo.InvariantCulture);
    }
    public static string FormatFloat<T>(T value, bool zeroAsNull = false, int decimals = 2) where T : IFloatingPoint<T> {
        if (zeroAsNull && T.IsZero(value)) {
            return "NULL";
        }
        // Rounding comes first, so 2.345 with 2 decimals is formatted from its rounded value.
        return T.Round(value, decimals).ToString(DateFormatter.CreateNumberFormat(decimals), CultureInfo.InvariantCulture);
    }
}
