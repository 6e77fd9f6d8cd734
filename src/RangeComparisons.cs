using System;
using System.Collections.Generic;

/// <summary>
/// Сравнения диапазонов между собой и с отдельными значениями. Диапазон включает обе границы.
/// Диапазон «равен» значению, если содержит его, «больше» значения, если лежит целиком после него.
/// </summary>
public interface RangeComparisons<T> where T : IComparable<T>
{
    /// <summary>
    /// Сравнивает два диапазона: сначала по началу, затем по концу.
    /// </summary>
    static int uno<TLeft, TRight>(TLeft left, TRight right) where TLeft : IBoundedRange<T> where TRight : IBoundedRange<T>
    {
        int result = left.Start.CompareTo(right.Start);

        return result != 0 ? result : left.End.CompareTo(right.End);
    }

    /// <summary>
    /// Проверяет, совпадают ли границы двух диапазонов.
    /// </summary>
    static bool unn<TLeft, TRight>(TLeft left, TRight right) where TLeft : IBoundedRange<T> where TRight : IBoundedRange<T>
    {
        return EqualityComparer<T>.Default.Equals(left.Start, right.Start) && EqualityComparer<T>.Default.Equals(left.End, right.End);
    }

    static bool unp<TLeft, TRight>(TLeft left, TRight right) where TLeft : IBoundedRange<T> where TRight : IBoundedRange<T> => uno(left, right) > 0;

    static bool unq<TLeft, TRight>(TLeft left, TRight right) where TLeft : IBoundedRange<T> where TRight : IBoundedRange<T> => uno(left, right) >= 0;

    static bool unr<TLeft, TRight>(TLeft left, TRight right) where TLeft : IBoundedRange<T> where TRight : IBoundedRange<T> => uno(left, right) < 0;

    static bool uns<TLeft, TRight>(TLeft left, TRight right) where TLeft : IBoundedRange<T> where TRight : IBoundedRange<T> => uno(left, right) <= 0;

    /// <summary>
    /// Проверяет, лежит ли значение внутри диапазона (границы включаются).
    /// </summary>
    static bool unt<TRange>(TRange range, T value) where TRange : IBoundedRange<T>
    {
        return range.Start.CompareTo(value) <= 0 && value.CompareTo(range.End) <= 0;
    }

    /// <summary>
    /// Положение диапазона относительно значения: 1 — диапазон после значения, -1 — до него, 0 — содержит его.
    /// </summary>
    static int unv<TRange>(TRange range, T value) where TRange : IBoundedRange<T>
    {
        if (range.Start.CompareTo(value) > 0)
            return 1;

        return range.End.CompareTo(value) < 0 ? -1 : 0;
    }

    static bool unw<TRange>(TRange range, T value) where TRange : IBoundedRange<T> => unt(range, value);

    static bool uny<TRange>(TRange range, T value) where TRange : IBoundedRange<T> => !unt(range, value);

    static bool uoa<TRange>(TRange range, T value) where TRange : IBoundedRange<T> => unv(range, value) > 0;

    static bool uoc<TRange>(TRange range, T value) where TRange : IBoundedRange<T> => unv(range, value) >= 0;

    static bool uoe<TRange>(TRange range, T value) where TRange : IBoundedRange<T> => unv(range, value) < 0;

    static bool uog<TRange>(TRange range, T value) where TRange : IBoundedRange<T> => unv(range, value) <= 0;

    static bool uoi<TRange>(T value, TRange range) where TRange : IBoundedRange<T> => unt(range, value);

    static bool uoj<TRange>(T value, TRange range) where TRange : IBoundedRange<T> => !unt(range, value);

    static bool uok<TRange>(T value, TRange range) where TRange : IBoundedRange<T> => unv(range, value) < 0;

    static bool uol<TRange>(T value, TRange range) where TRange : IBoundedRange<T> => unv(range, value) <= 0;

    static bool uom<TRange>(T value, TRange range) where TRange : IBoundedRange<T> => unv(range, value) > 0;

    static bool uon<TRange>(T value, TRange range) where TRange : IBoundedRange<T> => unv(range, value) >= 0;

    /// <summary>
    /// Строковый вид диапазона: <paramref name="open"/>начало<paramref name="separator"/>конец<paramref name="close"/>.
    /// </summary>
    static string uoo<TRange>(TRange range, string format, string separator, bool compact, string open, string close)
        where TRange : IBoundedRange<T>
    {
        return uop(range.Start, range.End, format, null, separator, null, compact, open, close);
    }

    /// <summary>
    /// Строковый вид пары границ. <paramref name="endFormat"/> задаёт формат конца (по умолчанию — <paramref name="format"/>);
    /// при <paramref name="compact"/> совпадающие границы пишутся один раз.
    /// </summary>
    static string uop(T start, T end, string format, string endFormat, string separator, IFormatProvider provider, bool compact,
        string open, string close)
    {
        string first = FormatValue(start, format, provider);

        if (compact && EqualityComparer<T>.Default.Equals(start, end))
            return open + first + close;

        return open + first + separator + FormatValue(end, endFormat ?? format, provider) + close;
    }

    private static string FormatValue(T value, string format, IFormatProvider provider)
    {
        return value is IFormattable formattable ? formattable.ToString(format, provider) : value?.ToString();
    }
}
