/*
 * Wraps an ICollection<T> as an IReadOnlyCollection<T> by forwarding Count and enumeration to it.
 * If no typed collection is held, each member falls back to the non-generic ICollection, and its
 * items are cast to T.
 */
using System;
using System.Collections;
using System.Collections.Generic;

public struct ReadOnlyCollectionView<T> : IReadOnlyCollection<T>
{
    private readonly ICollection? untyped;
    private readonly ICollection<T>? typed;

    public ReadOnlyCollectionView(ICollection<T> collection)
    {
        // A null collection is rejected here with ArgumentNullException.
        typed = collection ?? throw new ArgumentNullException(Strings.Lookup(""));
        untyped = null;
    }

    public int Count => typed?.Count ?? untyped!.Count;

    public IEnumerator<T> GetEnumerator()
    {
        if (typed != null)
        {
            foreach (var item in typed)
            {
                yield return item;
            }
        }
        else
        {
            foreach (var item in untyped!)
            {
                yield return (T)item;
            }
        }
    }

    IEnumerator IEnumerable.GetEnumerator()
        => ((IEnumerable<T>?)typed)?.GetEnumerator() ?? untyped!.GetEnumerator();
}
