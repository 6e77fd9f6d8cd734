/*
 * Extension methods over sequences that split a sequence into runs, locate items, filter by key,
 * join two keyed sequences and walk neighbouring pairs. GroupAdjacent and ChunkWhile share one
 * pattern: the outer iterator owns a single enumerator, and a private helper reads from it until a
 * run ends. The helper then reports through an out flag whether the enumerator already rests on
 * the first item of the next run, so no item is read twice or skipped. Most sequence methods give
 * an empty result for a null source instead of throwing, and the iterator methods run their
 * argument checks only once enumeration starts.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

public static class EnumerableExtensions
{
    /// <summary>
    /// Only consecutive items with equal keys share a group, so keys 1,1,2,1 give three groups:
    /// [1,1], [2] and [1].
    /// </summary>
    public static IEnumerable<IGrouping2<T, T0>> GroupAdjacent<T0, T>(this IEnumerable<T0> source, Func<T0, T> selector, IEqualityComparer<T> comparer = null)
    {
        if (source == null)
            yield break;

        ArgumentNullException.ThrowIfNull(selector, Strings.Lookup(""));
        if (comparer == null)
            comparer = EqualityComparer<T>.Default;

        using var e = source.GetEnumerator();
        // On the first pass hasNext is false, so MoveNext runs. Afterwards hasNext is true
        // whenever the helper stopped on an item that starts a new group, and the short-circuit
        // skips MoveNext so that item is not lost.
        bool hasNext = false;
        while (hasNext || e.MoveNext())
            yield return GetAdjacentGroup(e, selector, comparer, out hasNext);
    }
    /// <summary>
    /// The enumerator must already be on a valid item. Each later item is compared with the key of
    /// the run's first item, not with the key of the item before it.
    /// </summary>
    private static IGrouping2<T, T0> GetAdjacentGroup<T0, T>(IEnumerator<T0> e, Func<T0, T> selector, IEqualityComparer<T> comparer, out bool hasNext)
    {
        T current = selector(e.Current);
        List<T0> list = new();
        IndexedGrouping<T, T0> group = new(current, list);
        do
        {
            list.Add(e.Current);
            if (!e.MoveNext())
            {
                hasNext = false;
                return group;
            }
        }
        while (comparer.Equals(selector(e.Current), current));

        // The loop ended on a differing key, so the enumerator is on the first item of the next
        // group.
        hasNext = true;
        return group;
    }
    /// <summary>
    /// A chunk ends where predicate(previous, next) is false. With (a, b) =&gt; b == a + 1 on
    /// 1,2,3,5,6, the test 3,5 fails and gives [1,2,3], then [5,6] ends with the source.
    /// </summary>
    public static IEnumerable<IReadOnlyList<T0>> ChunkWhile<T0>(this IEnumerable<T0> source, Func<T0, T0, bool> predicate)
    {
        if (source == null)
            yield break;

        ArgumentNullException.ThrowIfNull(predicate, Strings.Lookup(""));

        IReadOnlyList<T0>? ret = null;
        using var e = source.GetEnumerator();

        bool hasNext = false;
        while (hasNext || e.MoveNext())
        {
            ret = GetGrouped(e, predicate, out hasNext);
            yield return ret;
        }
    }
    /// <summary>
    /// Each item is tested against the one just before it, so a chunk can drift arbitrarily far
    /// from its first item.
    /// </summary>
    private static List<T0> GetGrouped<T0>(IEnumerator<T0> e, Func<T0, T0, bool> predicate, out bool hasNext)
    {
        T0 prev = e.Current;
        List<T0> ret = new();
        while (true)
        {
            ret.Add(prev);
            if (!e.MoveNext())
            {
                hasNext = false;
                break;
            }

            if (!predicate(prev, e.Current))
            {
                hasNext = true;
                break;
            }
            prev = e.Current;
        }
        return ret;
    }
    public static IEnumerable<T0> OfType<T0>(this IEnumerable source)
    {
        if (source == null)
            yield break;

        foreach (object? item in source)
        {
            // A null item never matches the type pattern, so nulls are dropped.
            if (item is T0 t)
                yield return t;
        }
    }
    public static IEnumerable<TResult> SelectIndexed<TSource, TResult>(this IEnumerable<TSource> source, ValueProvider<TSource, TResult> selector, int startIndex = 0)
    {
        if (source == null)
            yield break;

        LazyException exception = default;
        Guard2.ThrowIfNull(selector, ref exception, Strings.Lookup(""));

        // The post-increment passes the current index and then advances it, so startIndex 5 gives
        // indexes 5, 6 and 7.
        int index = startIndex;
        foreach (TSource item in source)
            yield return selector(index++, item);
    }
    /// <summary>
    /// The caller's enumerator is advanced by reference, so afterwards it rests on the match or is
    /// exhausted. The result is counter plus the number of items skipped: with counter 10 and a
    /// match on the third item, it returns 12. It returns -1 if nothing matches.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static int IndexOfInEnumerator<T, TEnumerator>(this T objValue, ref TEnumerator enumerator, int counter = 0, IEqualityComparer<T>? comparer = null)
        where TEnumerator : IEnumerator<T>
    {
        if (comparer is null)
            comparer = EqualityComparer<T>.Default;

        while (enumerator.MoveNext())
        {
            if (comparer.Equals(enumerator.Current, objValue))
                return counter;
            counter += 1;
        }
        return -1;
    }
    public static int FindIndexFrom<T>(this IEnumerable<T> collection, Predicate<T> predicate, int start = 0, int not_found = -1)
    {
        // Counting starts at start, so the result is an index into the whole collection. With
        // start 2 and the first match at position 4, it returns 4.
        int counter = start;
        foreach (T item in collection.Skip(start))
        {
            if (predicate(item))
                return counter;
            counter += 1;
        }
        return not_found;
    }
    public static IEnumerable<TSource> ExceptBy<TSource, TKey>(this IEnumerable<TSource> first, IEnumerable<TSource> second, Func<TSource, TKey> selector, IEqualityComparer<TKey>? comparer = null)
    {
        if (CoreUtilities.IsNullOrEmpty(first))
            yield break;

        // The set holds second's items and compares only their keys. Add fails for any key already
        // present, which drops items whose key is in second and also later items of first that
        // repeat a key already yielded.
        HashSet<TSource> firstSet = new(second ?? [], new KeySelectorEqualityComparer<TSource, TKey>(selector, comparer));
        foreach (TSource source in first)
        {
            if (firstSet.Add(source))
                yield return source;
        }
    }
    public static PairedCollections<TSource, TLoop> FullOuterJoinBy<TSource, TLoop, TKey>(this IEnumerable<TSource> first, IEnumerable<TLoop> second,
        Func<TSource, TKey> keySelector, Func<TLoop, TKey> secondKeySelector, IEqualityComparer<TKey>? comparer = null)
    {
        if (CoreUtilities.IsNullOrEmpty(first) && CoreUtilities.IsNullOrEmpty(second))
            return PairedCollections<TSource, TLoop>.GetEmpty();

        // If only one side has items, those are copied into an array and no pairs are formed.
        if (CoreUtilities.IsNullOrEmpty(first))
        {
            if (CoreUtilities.IsNullOrEmpty(second))
                return PairedCollections<TSource, TLoop>.GetEmpty();
            return new PairedCollections<TSource, TLoop>(null, second.ToArray(), (PairCollection<TSource, TLoop>)null);
        }

        if (CoreUtilities.IsNullOrEmpty(second))
            return new PairedCollections<TSource, TLoop>(first.ToArray(), null, (PairCollection<TSource, TLoop>)null);

        List<TLoop> seconds = new();
        List<(TSource First, TLoop Second)> pair = new();

        if (comparer is null)
            comparer = EqualityComparer<TKey>.Default;

        // The Dictionary constructor throws ArgumentException if either sequence contains a
        // duplicate key.
        Dictionary<TKey, TSource> table = new(first.Select(x => new KeyValuePair<TKey, TSource>(keySelector(x), x)), comparer);
        foreach (KeyValuePair<TKey, TLoop> source in new Dictionary<TKey, TLoop>(second.Select(x => new KeyValuePair<TKey, TLoop>(secondKeySelector(x), x)), comparer))
        {
            if (table.TryGetValue(source.Key, out TSource current))
            {
                // Removing matched keys leaves table.Values holding only the items of first that
                // found no partner.
                table.Remove(source.Key);
                pair.Add((current, source.Value));
            }
            else
            {
                seconds.Add(source.Value);
            }
        }

        return new PairedCollections<TSource, TLoop>(table.Values, seconds, pair, null);
    }
    /// <summary>
    /// The first pair is (InitialValue, first item), so n items give n pairs: 1,2,3 with 0 gives
    /// (0,1), (1,2), (2,3).
    /// </summary>
    public static IEnumerable<(T A, T B)> Pairwise<T>(this IEnumerable<T> collection, T InitialValue)
    {
        if (collection == null)
            yield break;

        using var enumerator = collection.GetEnumerator();
        if (!enumerator.MoveNext())
            yield break;

        T A = InitialValue;
        T B = enumerator.Current;
        yield return (A, B);
        while (enumerator.MoveNext())
        {
            A = B;
            B = enumerator.Current;
            yield return (A, B);
        }
    }
}
