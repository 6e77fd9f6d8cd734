/// <summary>
/// Пара значений по двум осям (X и Y), например размер или разрешение; по умолчанию обе не заданы.
/// </summary>
public readonly struct Optional2<T>
{
    public Optional2(T x, T y)
    {
        X = x;
        Y = y;
    }

    public T X { get; }

    public T Y { get; }

    /// <summary>
    /// Одинаковое значение по обеим осям.
    /// </summary>
    public static Optional2<T> Uniform(T value) => new(value, value);
}
