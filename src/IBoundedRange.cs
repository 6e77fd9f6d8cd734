using System.Runtime.CompilerServices;

/// <summary>
/// Диапазон с двумя границами: <see cref="Start"/> и <see cref="End"/>.
/// </summary>
public interface IBoundedRange<T> : ITuplePair<T, T>, IRange<T>
{
    /// <summary>
    /// Начало диапазона.
    /// </summary>
    T Start { get; }

    /// <summary>
    /// Конец диапазона.
    /// </summary>
    T End { get; }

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
