/*
 * Holds two read-only collections of (T1, T2) pairs and exposes them as one collection: Count adds
 * the two counts and enumeration yields every pair of First followed by every pair of Second. A
 * missing side is stored as an empty array, so neither collection is ever null, and GetEmpty
 * returns one shared instance with both sides empty.
 */
using System;
using System.Collections;
using System.Collections.Generic;

public class PairCollection<T1, T2> : IDefaultable<PairCollection<T1, T2>>, IComposable, IReadOnlyCollection<(T1, T2)>
{
    private static readonly PairCollection<T1, T2> Empty = new PairCollection<T1, T2>(null, null);

    private readonly IReadOnlyCollection<(T1, T2)> first;
    private readonly IReadOnlyCollection<(T1, T2)> second;

    public static PairCollection<T1, T2> GetEmpty() => Empty;

    static PairCollection<T1, T2> IDefaultable<PairCollection<T1, T2>>.Default => GetEmpty();

    public PairCollection(IReadOnlyCollection<(T1, T2)>? first = null, IReadOnlyCollection<(T1, T2)>? second = null)
    {
        // A null argument becomes an empty array, so Count and enumeration need no null checks on
        // either side.
        this.first = first ?? Array.Empty<(T1, T2)>();
        this.second = second ?? Array.Empty<(T1, T2)>();
    }

    public IReadOnlyCollection<(T1, T2)> First => first;

    public IReadOnlyCollection<(T1, T2)> Second => second;

    public int Count => First.Count + Second.Count;

    public bool IsEmpty => Count == 0;

    public IEnumerator<(T1, T2)> GetEnumerator()
    {
        foreach (var item in First)
        {
            yield return item;
        }

        foreach (var item in Second)
        {
            yield return item;
        }
    }

    IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
}
