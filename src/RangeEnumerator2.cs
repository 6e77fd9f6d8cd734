/*
 * Walks a list between resolved first and last indices, ascending, or descending when the
 * direction is Backward.
 */
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Перебирает элементы списка внутри диапазона индексов: вперёд (<see cref="KeyGlyph.Forward"/>) или с конца диапазона.
/// </summary>
public sealed class RangeEnumerator2<T, TList> : IEnumerator<T> where TList : IReadOnlyList<T>
{
    private readonly TList list;
    private readonly bool forward;
    private readonly int first;
    private readonly int last;
    private readonly bool any;
    private int position;

    public RangeEnumerator2(TList list, IndexRange<int> range, KeyGlyph direction)
    {
        this.list = list;
        forward = direction != KeyGlyph.Backward;
        // A null list resolves against a count of 0; a failed resolve leaves any false, so nothing
        // is yielded.
        any = range.TryResolve(list?.Count ?? 0, out first, out last, out _);
        Reset();
    }

    public T Current => any && position >= first && position <= last ? list[position] : default;

    object IEnumerator.Current => Current;

    public bool MoveNext()
    {
        if (!any)
            return false;

        position += forward ? 1 : -1;
        return position >= first && position <= last;
    }

    /// <summary>
    /// Sits one step outside the range: for indices 2..4 going forward, position starts at 1 and
    /// the first MoveNext reaches 2.
    /// </summary>
    public void Reset() => position = forward ? first - 1 : last + 1;

    public void Dispose()
    {
    }
}
