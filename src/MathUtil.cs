using System;
using System.Numerics;

/// <summary>
/// Small numeric helpers: clamping, tolerant comparison, digit parsing and reduction.
/// </summary>
public static class MathUtil
{
    /// <summary>Tolerances by number of shown decimals: <c>Tolerances[d + 1]</c> lies below the last shown digit.</summary>
    public static readonly double[] Tolerances =
        [1, 1e-1, 1e-2, 1e-3, 1e-4, 1e-5, 1e-6, 1e-7, 1e-8, 1e-9, 1e-10, 1e-11];

    /// <summary><c>PowersOfTwo[0]</c> is 0, <c>PowersOfTwo[n]</c> is the n-th bit (1, 2, 4, ...).</summary>
    public static readonly ulong[] PowersOfTwo = CreatePowersOfTwo();

    private static ulong[] CreatePowersOfTwo()
    {
        var powers = new ulong[65];
        for (int i = 1; i < powers.Length; i++)
            powers[i] = 1UL << (i - 1);
        return powers;
    }

    /// <summary>Weights of red, green and blue in a colour's brightness (ColorConversion.GetChannelValue).</summary>
    public static class ColorWeights
    {
        /// <summary>The brightness of the red, green and blue of a monitor as the eye sees them.</summary>
        public static readonly Vector3 Monitor = new(0.3f, 0.59f, 0.11f);
    }

    public static T Clamp<T>(T value, T min, T max) where T : INumber<T>
        => value < min ? min : value > max ? max : value;

    public static double ClampDouble(double value, double min, double max) => Clamp(value, min, max);

    /// <summary>
    /// The value as another number type, rounded to a whole number as <paramref name="round"/> says (the
    /// values of MidpointRounding: Nearest to even, AwayFromZero, All toward zero), saturated to the target's range.
    /// </summary>
    public static TTo ConvertTo<TFrom, TTo>(TFrom value, Orbit round = Orbit.AwayFromZero) where TFrom : INumber<TFrom> where TTo : INumber<TTo>
        => TTo.CreateSaturating(Math.Round(double.CreateTruncating(value), (MidpointRounding)round));

    /// <inheritdoc cref="ConvertTo{TFrom, TTo}(TFrom, Orbit)"/>
    public static TTo ConvertToNearest<TFrom, TTo>(TFrom value, Orbit round = Orbit.Nearest) where TFrom : INumber<TFrom> where TTo : INumber<TTo>
        => ConvertTo<TFrom, TTo>(value, round);

    public static int ClampInt(int value, int min, int max) => Clamp(value, min, max);

    public static T Min<T>(T left, T right) where T : INumber<T> => right < left ? right : left;

    public static T Max<T>(T left, T right) where T : INumber<T> => right > left ? right : left;

    /// <summary>Largest of three values.</summary>
    public static T MaxOfThree<T>(T a, T b, T c) where T : INumber<T> => Max(Max(a, b), c);

    /// <summary>Middle one of three values.</summary>
    public static T Median<T>(T a, T b, T c) where T : INumber<T> => Max(Min(a, b), Min(Max(a, b), c));

    public static double Floor(double value) => Math.Floor(value);

    /// <summary>Whole count that covers <paramref name="value"/> (rounded up).</summary>
    public static int CeilingToInt(double value) => (int)Math.Ceiling(value);

    public static bool AreClose(double left, double right, double tolerance) => Math.Abs(left - right) <= tolerance;

    public static bool AreEqual(double left, double right, double tolerance) => AreClose(left, right, tolerance);

    public static bool NearlyEqual(double left, double right, double tolerance) => AreClose(left, right, tolerance);

    /// <summary>Value at fraction <paramref name="fraction"/> (0..1) of the sorted values, interpolated between neighbours; zero when there are none.</summary>
    public static T Percentile<T>(double fraction, ReadOnlySpan<T> values) where T : INumber<T>
    {
        if (values.IsEmpty)
            return T.Zero;
        T[] sorted = values.ToArray();
        Array.Sort(sorted);
        double position = Clamp(fraction, 0d, 1d) * (sorted.Length - 1);
        int lower = (int)Math.Floor(position);
        int upper = Math.Min(lower + 1, sorted.Length - 1);
        double low = double.CreateChecked(sorted[lower]);
        double high = double.CreateChecked(sorted[upper]);
        return T.CreateChecked(low + (high - low) * (position - lower));
    }

    /// <summary>Value of a digit or letter in bases up to 36; -1 for anything else.</summary>
    public static int DigitValue(char c)
        => c is >= '0' and <= '9' ? c - '0'
         : c is >= 'a' and <= 'z' ? c - 'a' + 10
         : c is >= 'A' and <= 'Z' ? c - 'A' + 10
         : -1;

    /// <summary>Parses <paramref name="text"/> in base <paramref name="radix"/>; <paramref name="fallback"/> (or a <see cref="FormatException"/> when <paramref name="throwOnError"/>) when it is no number.</summary>
    public static long ParseLong(string text, long fallback, int radix, bool throwOnError)
    {
        ReadOnlySpan<char> s = (text ?? "").AsSpan().Trim();
        bool negative = s.Length > 0 && s[0] == '-';
        if (s.Length > 0 && (s[0] == '-' || s[0] == '+'))
            s = s[1..];
        if (s.IsEmpty || radix is < 2 or > 36)
            return Fail();
        long result = 0;
        foreach (char c in s)
        {
            int digit = DigitValue(c);
            if (digit < 0 || digit >= radix)
                return Fail();
            try { result = checked(result * radix + digit); }
            catch (OverflowException) when (!throwOnError) { return fallback; }
        }
        return negative ? -result : result;

        long Fail() => throwOnError ? throw new FormatException(text) : fallback;
    }

    public static int ParseInt(string text, int fallback, int radix, bool throwOnError)
    {
        long value = ParseLong(text, fallback, radix, throwOnError);
        return value is >= int.MinValue and <= int.MaxValue ? (int)value
            : throwOnError ? throw new OverflowException(text) : fallback;
    }

    public static int IntFromString(string text, int fallback, int radix, bool throwOnError) => ParseInt(text, fallback, radix, throwOnError);

    public static int StringToInt(string text, int fallback, int radix, bool throwOnError) => ParseInt(text, fallback, radix, throwOnError);

    /// <summary>Sums the digits (in base <paramref name="radix"/>) again and again until the value is at most <paramref name="max"/>.</summary>
    public static int ReduceDigits(int value, uint max, int radix)
    {
        uint n = (uint)Math.Abs(value);
        while (n > max)
        {
            uint sum = 0;
            for (; n != 0; n /= (uint)radix)
                sum += n % (uint)radix;
            n = sum;
        }
        return (int)n;
    }

    /// <summary>The characters packed into <paramref name="value"/>, one byte each, highest byte first.</summary>
    public static string ToAsciiString(ulong value)
    {
        Span<char> chars = stackalloc char[8];
        int length = 0;
        for (int shift = 56; shift >= 0; shift -= 8)
        {
            byte b = (byte)(value >> shift);
            if (b != 0 || length != 0)
                chars[length++] = (char)b;
        }
        return new string(chars[..length]);
    }
}
