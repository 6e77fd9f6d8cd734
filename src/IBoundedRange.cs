using System.Runtime.CompilerServices;

/// <summary>
/// Диапазон с двумя границами. Реализация задаёт либо <see cref="Start"/>/<see cref="End"/>,
/// либо <see cref="Lower"/>/<see cref="Upper"/>: вторая пара выводится из первой.
/// </summary>
public interface IBoundedRange<T> : ITuplePair<T, T>, IRange<T>
{
    /// <summary>
    /// Начало диапазона.
    /// </summary>
    T Start => Lower;

    /// <summary>
    /// Конец диапазона.
    /// </summary>
    T End => Upper;

    /// <summary>
    /// Нижняя граница диапазона.
    /// </summary>
    T Lower => Start;

    /// <summary>
    /// Верхняя граница диапазона.
    /// </summary>
    T Upper => End;

    T ITuplePair<T, T>.Item1 => Start;

    T ITuplePair<T, T>.Item2 => End;

    T IRange<T>.Beginning => Start;

    object ITuple.this[int index] => index switch
    {
        0 => Start,
        1 => End,
        _ => null,
    };
}
