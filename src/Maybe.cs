using System.Numerics;

/// <summary>
/// Замкнутый диапазон чисел [<see cref="Start"/>, <see cref="End"/>]; одно число — диапазон из одной точки.
/// </summary>
public readonly struct Maybe<T> where T : struct, INumber<T>
{
    private readonly T start;
    private readonly T end;

    private Maybe(T start, T end)
    {
        this.start = start;
        this.end = end;
    }

    /// <summary>
    /// Диапазон из пары границ (в любом порядке).
    /// </summary>
    public static Maybe<T> FromBounds((T, T) bounds) => bounds.Item1 <= bounds.Item2 ? new(bounds.Item1, bounds.Item2) : new(bounds.Item2, bounds.Item1);

    /// <summary>
    /// Диапазон из одной точки.
    /// </summary>
    public static Maybe<T> FromPoint(T value) => new(value, value);

    /// <summary>
    /// Проверяет, что диапазон — ровно точка <paramref name="value"/>.
    /// </summary>
    public static bool Is(Maybe<T> range, T value) => range.start == value && range.end == value;

    public T Start => start;

    public T End => end;

    /// <summary>
    /// Число значений в диапазоне (обе границы включаются).
    /// </summary>
    public T Length => end - start + T.One;

    /// <summary>
    /// Середина диапазона.
    /// </summary>
    public double Midpoint => (double.CreateChecked(start) + double.CreateChecked(end)) / 2.0;

    public bool Contains(T value) => start <= value && value <= end;
}
