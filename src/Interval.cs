using System.Numerics;

/// <summary>
/// Замкнутый числовой отрезок [<see cref="Min"/>, <see cref="Max"/>].
/// </summary>
public readonly struct Interval<T> : IBoundedRange<T>, IDoubleTuple<T> where T : struct, INumber<T>
{
    public Interval(T min, T max)
    {
        if (max < min)
            (min, max) = (max, min);

        Min = min;
        Max = max;
    }

    public T Min { get; }

    public T Max { get; }

    T IBoundedRange<T>.Start => Min;

    T IBoundedRange<T>.End => Max;

    /// <summary>
    /// Проверяет, лежит ли значение на отрезке (границы включаются).
    /// </summary>
    public bool Contains(T value) => RangeComparisons<T>.unt(this, value);

    /// <summary>
    /// Отрезок, обе границы которого умножены на <paramref name="factor"/>.
    /// </summary>
    public static Interval<T> Multiply(Interval<T> interval, T factor) => new(interval.Min * factor, interval.Max * factor);

    /// <summary>
    /// Строковый вид: <paramref name="open"/>Min<paramref name="separator"/>Max<paramref name="close"/>.
    /// </summary>
    public string Format(string format, string maxFormat, string separator, System.IFormatProvider provider, string open, string close)
        => RangeComparisons<T>.uop(Min, Max, format, maxFormat, separator, provider, false, open, close);
}
