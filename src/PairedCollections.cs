/*
 * Bundles a collection of T1 items, a collection of T2 items and a PairCollection of pairs. Counts
 * and the Flags bits are computed from these three on each read, while enumeration yields only the
 * pairs, never the single items. A null item collection is stored as an empty array, and GetEmpty
 * returns one shared instance with everything empty.
 */
using System;
using System.Collections;
using System.Collections.Generic;

public class PairedCollections<T1, T2> : IDefaultable<PairedCollections<T1, T2>>, IComposable, IEnumerable<(T1, T2)>
{
    private static readonly PairedCollections<T1, T2> Empty =
        new PairedCollections<T1, T2>(null, null, PairCollection<T1, T2>.GetEmpty());

    private readonly IReadOnlyCollection<T1> firstItems;
    private readonly IReadOnlyCollection<T2> secondItems;
    protected PairCollection<T1, T2> PairData;

    public static PairedCollections<T1, T2> GetEmpty() => Empty;

    static PairedCollections<T1, T2> IDefaultable<PairedCollections<T1, T2>>.Default => GetEmpty();

    /// <summary>
    /// When both pair sources are null, the shared empty PairCollection is reused instead of
    /// building a new one; otherwise null sides become empty inside PairCollection.
    /// </summary>
    public PairedCollections(
        IReadOnlyCollection<T1>? firstItems,
        IReadOnlyCollection<T2>? secondItems,
        IReadOnlyCollection<(T1, T2)>? firstPairs,
        IReadOnlyCollection<(T1, T2)>? secondPairs)
        : this(firstItems, secondItems, firstPairs == null && secondPairs == null
            ? PairCollection<T1, T2>.GetEmpty()
            : new PairCollection<T1, T2>(firstPairs, secondPairs))
    {
    }

    public PairedCollections(IReadOnlyCollection<T1>? firstItems, IReadOnlyCollection<T2>? secondItems, PairCollection<T1, T2> pairs)
    {
        this.firstItems = firstItems ?? Array.Empty<T1>();
        this.secondItems = secondItems ?? Array.Empty<T2>();
        PairData = pairs;
    }

    public IReadOnlyCollection<T1> FirstItems => firstItems;

    public IReadOnlyCollection<T2> SecondItems => secondItems;

    public virtual PairCollection<T1, T2> Pairs => PairData;

    public int TotalCount => FirstItems.Count + SecondItems.Count;

    public bool IsEmpty => TotalCount + Pairs.Count == 0;

    /// <summary>
    /// Each non-empty part adds its bit. For example, no first items, three second items and one
    /// pair give HasPairs | HasSecond. This reads the PairData field directly, while IsEmpty and
    /// enumeration go through the virtual Pairs.
    /// </summary>
    public ResultCode Flags =>
        (PairData.IsEmpty ? ResultCode.None : ResultCode.HasPairs)
        | (FirstItems.Count == 0 ? ResultCode.None : ResultCode.HasFirst)
        | (SecondItems.Count == 0 ? ResultCode.None : ResultCode.HasSecond);

    public IEnumerator<(T1, T2)> GetEnumerator() => Pairs.GetEnumerator();

    IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
}
