using System;
using System.Text;

/// <summary>
/// Conversions between numeric bases.
/// </summary>
public static class BaseConverter
{
    /// <summary>
    /// The first value from <paramref name="start"/> up that <paramref name="taken"/> does not hold.
    /// </summary>
    public static T NextValue<T>(T[] taken, T start) where T : System.Numerics.INumber<T>
    {
        T value = start;
        while (Array.IndexOf(taken, value) >= 0)
            value++;
        return value;
    }

    /// <summary>
    /// Converts a string written in one numeric base to another numeric base. Not suitable for really big base values.
    /// </summary>
    /// <param name="input">Input value</param>
    /// <param name="fromBase">Origin base</param>
    /// <param name="toBase">Target base</param>
    /// <param name="primaryDigits">Selects the primary digit alphabet instead of the secondary one</param>
    /// <param name="padLength">Minimum length of the result</param>
    /// <param name="padChar">Character used for padding</param>
    public static string ConvertBase(string input, int fromBase, int toBase, bool primaryDigits = true, byte padLength = 1, char padChar = '0')
    {
        var chars = input.ToCharArray();
        var length = chars.Length;
        // The ratio is the log of the larger base over the smaller one. It sizes the digit buffer:
        // 8 hex digits into base 2 gives 8·4+1 = 33 columns, plus two spare ones.
        var ratio = toBase >= fromBase ? Math.Log(toBase) / Math.Log(fromBase) : Math.Log(fromBase) / Math.Log(toBase);
        var capacity = (int)(length * ratio) + 1;
        var power = new int[capacity + 2];
        var digits = new int[capacity + 2];
        power[0] = 1;
        // Input digits are read from the right. power holds fromBase^(position-1) written in
        // toBase digits, and each input digit times that power is added into digits.
        for (var position = 1; position <= length; position++)
        {
            var symbol = chars[length - position];
            // This maps '0'-'9' to 0-9, 'A'-'Z' to 10-35 and 'a'-'z' to 10-35. Other characters
            // are not checked against fromBase.
            var value = symbol - (symbol <= '9' ? 48 : symbol < 'a' ? 55 : 87);
            var limit = (int)(position * ratio) + 1;
            var sum = 0;
            var current = 0;
            var carry = 0;
            var powerCarry = 0;
            for (var column = 0; column <= limit; column++)
            {
                current = power[column];
                // The sum is zero only when there is nothing to add, so the guard leaves a column
                // untouched in that case.
                sum = digits[column] + current * value + carry;
                if (sum > 0)
                {
                    carry = sum / toBase;
                    digits[column] = sum - carry * toBase;
                }
                // Each column of power is multiplied by fromBase in place, with the carry going to
                // the next column, ready for the next input digit.
                current *= fromBase;
                current += powerCarry;
                if (current != 0)
                {
                    powerCarry = current / toBase;
                    power[column] = current - powerCarry * toBase;
                }
            }
        }
        var builder = new StringBuilder();
        char[] alphabet = null;
        if (primaryDigits)
        {
            alphabet = Alphabets.uwb;
        }
        else
        {
            alphabet = Alphabets.LowerDigits;
        }
        var started = false;
        // Leading zero columns are skipped. An all-zero value builds an empty string, and padding
        // then turns it into padLength copies of padChar, which is "0" with the default arguments.
        for (var index = digits.Length - 1; index >= 0; index--)
        {
            if (!started && digits[index] != 0) started = true;
            if (started) builder.Append(alphabet[digits[index]]);
        }
        var result = builder.ToString();
        // Padding only lengthens the result; a longer result is never cut.
        if (padLength > result.Length) result = result.PadLeft(padLength, padChar);
        return result;
    }
    
    /// <summary>
    /// Converts a string written in the given numeric base to a number.
    /// </summary>
    /// <param name="value">Input value</param>
    /// <param name="fromBase">Origin base</param>
    public static long ParseBase(string value, byte fromBase)
    {
        // Handle common bases with built-in methods
        switch (fromBase)
        {
            case 2:
            case 8:
            case 16:
                // Convert.ToInt64 reads these bases as two's complement, so a full-width value
                // such as sixteen 'F's comes back negative.
                return Convert.ToInt64(value, fromBase);
        }
        switch (fromBase)
        {
            case 10:
                return MathUtil.ParseLong(value, 0L, 10, false);
            default:
            {
                long result = 0;
                long multiplier = 1;
                var chars = value.ToCharArray();
                // Digits are taken from the right with a growing multiplier. The long result can
                // overflow without any error for long inputs or large bases.
                for (var index = chars.Length - 1; index >= 0; index--)
                {
                    var digit = -1;
                    var symbol = chars[index];
                    // Characters outside 0-9, A-Z and a-z keep digit -1 and subtract the place
                    // value instead of being rejected.
                    if (symbol > 47 && symbol < 58) digit = symbol - 48;
                    else if (symbol > 64 && symbol < 91) digit = symbol - 55;
                    else if (symbol > 96 && symbol < 123) digit = symbol - 87;
                    result += (digit * multiplier);
                    multiplier *= fromBase;
                }
                return result;
            }
        }
    }
}
