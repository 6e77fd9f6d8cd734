/*
 * Yields two values, the first bound and then the second, driven by a position counter that runs
 * from -1 to 1.
 */
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Перебирает две границы диапазона: сначала первую, затем вторую.
/// </summary>
public sealed class RangeEnumerator<T> : IEnumerator<T>
{
    private readonly T first;
    private readonly T second;
    /// <summary>
    /// -1 means before the first MoveNext; Current gives default there.
    /// </summary>
    private int position = -1;

    public RangeEnumerator(T first, T second)
    {
        this.first = first;
        this.second = second;
    }

    public T Current => position switch
    {
        0 => first,
        1 => second,
        _ => default,
    };

    object IEnumerator.Current => Current;

    public bool MoveNext()
    {
        // Position stays at 1, so Current keeps returning the second bound afterwards.
        if (position >= 1)
            return false;

        position++;
        return true;
    }

    public void Reset() => position = -1;

    public void Dispose()
    {
    }
}
