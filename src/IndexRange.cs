using System.Numerics;

/// <summary>
/// Диапазон индексов внутри последовательности, длина которой известна только при разрешении.
/// Позиции — границы между элементами: 0 — перед первым, отрицательные считаются от конца (-1 — после последнего).
/// Значение по умолчанию означает всю последовательность.
/// </summary>
public readonly struct IndexRange<T> where T : struct, IBinaryInteger<T>
{
    private readonly T from;
    private readonly T to;
    private readonly bool hasTo;
    private readonly bool counting;
    private readonly bool isSet;

    private IndexRange(T from, T to, bool hasTo, bool counting)
    {
        this.from = from;
        this.to = to;
        this.hasTo = hasTo;
        this.counting = counting;
        isSet = true;
    }

    /// <summary>
    /// Диапазон от позиции <paramref name="start"/> до позиции <paramref name="end"/> (до конца, если <c>null</c>).
    /// </summary>
    public static IndexRange<T> StartingAt(T start, T? end) => new(start, end ?? T.Zero, end.HasValue, false);

    /// <summary>
    /// Диапазон от позиции <paramref name="start"/> до конца.
    /// </summary>
    public static IndexRange<T> FromStart(T start) => new(start, T.Zero, false, false);

    /// <summary>
    /// Элементы с индексами от <paramref name="first"/> до <paramref name="last"/> (включая его при <paramref name="inclusive"/>).
    /// </summary>
    public static IndexRange<T> Create(T first, T last, bool inclusive) => new(first, inclusive ? last + T.One : last, true, false);

    /// <summary>
    /// <paramref name="count"/> элементов от позиции <paramref name="at"/>; при отрицательной позиции — элементы перед ней.
    /// </summary>
    public static IndexRange<T> Counting(T count, T at) => new(at, count, true, true);

    /// <summary>
    /// Не задан: вся последовательность.
    /// </summary>
    public bool IsDefault => !isSet;

    /// <summary>
    /// Охватывает всю последовательность.
    /// </summary>
    public bool IsWhole => !isSet || !counting && !hasTo && from == T.Zero;

    /// <inheritdoc cref="IsWhole"/>
    public bool CoversAll => IsWhole;

    /// <summary>
    /// Переводит диапазон в индексы последовательности длины <paramref name="length"/>: первый, последний (включительно)
    /// и число элементов. Выходящие за последовательность части отсекаются; <b>False</b>, если элементов не осталось.
    /// </summary>
    public bool TryResolve(int length, out int first, out int last, out int count)
    {
        int start = 0, end = length;

        if (isSet)
        {
            int position = Position(int.CreateTruncating(from), length);

            if (counting)
            {
                int size = int.CreateTruncating(to);
                start = from < T.Zero ? position - size : position;
                end = start + size;
            }
            else
            {
                start = position;
                end = hasTo ? Position(int.CreateTruncating(to), length) : length;
            }
        }

        start = System.Math.Clamp(start, 0, length);
        end = System.Math.Clamp(end, 0, length);
        count = end - start;

        if (count <= 0)
        {
            first = last = count = 0;
            return false;
        }

        first = start;
        last = end - 1;
        return true;
    }

    /// <summary>
    /// Как <see cref="TryResolve"/>, но без признака успеха (пустой диапазон даёт нули).
    /// </summary>
    public void Resolve(int length, out int first, out int last, out int count) => TryResolve(length, out first, out last, out count);

    private static int Position(int value, int length) => value < 0 ? length + 1 + value : value;
}
