using System;

/// <summary>
/// Пересечение и разность диапазонов. Диапазоны создаются через <see cref="IPairFactory{TSelf, T1, T2}.CreatePair"/>.
/// </summary>
public interface RangeSplitter<TRange, T>
    where TRange : IBoundedRange<T>, IPairFactory<TRange, T, T>
    where T : IComparable<T>
{
    /// <summary>
    /// Пересечение двух диапазонов; пустое значение (<c>default</c>), если они не пересекаются.
    /// </summary>
    static TRange uos(TRange first, TRange second)
    {
        T start = Max(first.Start, second.Start);
        T end = Min(first.End, second.End);

        return start.CompareTo(end) <= 0 ? TRange.CreatePair(start, end) : default;
    }

    /// <summary>
    /// Части первого диапазона, лежащие до и после второго; отсутствующая часть — <c>default</c>.
    /// </summary>
    static (TRange, TRange) uow(TRange first, TRange second)
    {
        TRange before = default;
        TRange after = default;

        if (first.Start.CompareTo(second.Start) < 0)
            before = TRange.CreatePair(first.Start, Min(first.End, second.Start));

        if (first.End.CompareTo(second.End) > 0)
            after = TRange.CreatePair(Max(first.Start, second.End), first.End);

        return (before, after);
    }

    /// <summary>
    /// Разность диапазонов, если она — один сплошной диапазон. Пусто, если второй диапазон покрывает первый
    /// или разрезает его на две части.
    /// </summary>
    static BindingOptions<TRange> uou(TRange first, TRange second)
    {
        bool hasBefore = first.Start.CompareTo(second.Start) < 0;
        bool hasAfter = first.End.CompareTo(second.End) > 0;

        if (hasBefore == hasAfter)
            return default;

        (TRange before, TRange after) = uow(first, second);

        return BindingOptions<TRange>.From(hasBefore ? before : after);
    }

    private static T Max(T left, T right) => left.CompareTo(right) >= 0 ? left : right;

    private static T Min(T left, T right) => left.CompareTo(right) <= 0 ? left : right;
}
