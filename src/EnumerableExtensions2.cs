/*
 * Null-tolerant helpers over sequences: a null source gives a neutral result (the seed, no calls,
 * false, the default value or an empty sequence) instead of throwing, except in MinMaxBy when no
 * fallback is given. Several helpers take an extra argument that is passed to the delegate along
 * with each item, so the delegate can be a lambda that captures nothing.
 * FirstOrDefaultWithArgument builds on TryFindWithArgument, and each helper walks the source at
 * most once.
 */
using System;
using System.Collections.Generic;

public static class EnumerableExtensions2
{
    /// <summary>
    /// Counts and folds in one pass; the accumulator gets the item first and the running value
    /// second. For example, {2, 3} with seed 0 and (x, t) =&gt; t + x gives (2, 5).
    /// </summary>
    public static (int, T) AggregateWithCount<T0, T>(IEnumerable<T0>? source, T seed, Func<T0, T, T> accumulator)
    {
        if (source == null) return (0, seed);
        
        int i = 0;
        var t = seed;
        
        foreach (var x in source)
        {
            i++;
            t = accumulator(x, t);
        }
        
        return (i, t);
    }

    /// <summary>
    /// Returns the element count together with the sum of the selected values.
    /// </summary>
    public static (int, T) SumWithCount<T0, T>(IEnumerable<T0>? source, Func<T0, T> selector) where T : System.Numerics.INumberBase<T>
        => AggregateWithCount(source, T.Zero, (item, sum) => sum + selector(item));

    /// <summary>
    /// Does nothing when either the source or the action is null.
    /// </summary>
    public static void ForEach<T0>(IEnumerable<T0>? source, Action<T0>? action)
    {
        if (source == null || action == null) return;
        
        foreach (var item in source)
        {
            action(item);
        }
    }

    public static void ForEachWithArgument<T0, T>(IEnumerable<T0>? source, Action<T0, T>? action, T argument)
    {
        if (source == null || action == null) return;
        
        foreach (var item in source)
        {
            action(item, argument);
        }
    }

    /// <summary>
    /// On a false return, found holds default. Arrays and IList sources are scanned by index, and
    /// only other sequences go through an enumerator. A null source matches neither pattern, so the
    /// null-conditional calls below skip the loop and the method returns false.
    /// </summary>
    public static bool TryFindWithArgument<T0, T>(IEnumerable<T0>? source, Func<T0, T, bool> predicate, T argument, out T0 found)
    {
        found = default!;
        
        if (source is T0[] array)
        {
            if (array.Length == 0) return false;
            
            for (int i = 0; i < array.Length; i++)
            {
                var item = array[i];
                if (predicate(item, argument))
                {
                    found = item;
                    return true;
                }
            }
            return false;
        }
        
        if (source is IList<T0> list)
        {
            for (int i = 0; i < list.Count; i++)
            {
                var item = list[i];
                if (predicate(item, argument))
                {
                    found = item;
                    return true;
                }
            }
            return false;
        }
        
        using var enumerator = source?.GetEnumerator();
        while (enumerator?.MoveNext() == true)
        {
            var item = enumerator.Current;
            if (predicate(item, argument))
            {
                found = item;
                return true;
            }
        }
        
        return false;
    }

    /// <summary>
    /// A match is returned even when it equals default, so defaultValue is used only when nothing
    /// matches.
    /// </summary>
    public static T0 FirstOrDefaultWithArgument<T0, T>(IEnumerable<T0>? source, T0? defaultValue, Func<T0, T, bool> predicate, T argument)
    {
        if (TryFindWithArgument(source, predicate, argument, out var result))
            return result;
        
        return defaultValue!;
    }

    /// <summary>
    /// The strict comparisons keep the earliest item on ties: keys [3, 1, 1, 5, 5] give the item at
    /// index 1 as min and the one at index 3 as max. keySelector runs once per item.
    /// </summary>
    public static (T0 Min, T0 Max) MinMaxBy<T0, T>(IEnumerable<T0>? source, Func<T0, T> keySelector, IComparer<T>? comparer = null, Func<T0>? fallback = null)
    {
        comparer ??= Comparer<T>.Default;
        
        var enumerator = source?.GetEnumerator();
        if (enumerator == null || !enumerator.MoveNext())
        {
            // With a fallback, it is called once and its value fills both slots.
            if (fallback == null) throw new StateException(StateException.StateKind.EmptySequence, null, null, null);
            var value = fallback();
            return (value, value);
        }
        
        var first = enumerator.Current;
        var minKey = keySelector(first);
        var maxKey = minKey;
        var minItem = first;
        var maxItem = first;
        
        while (enumerator.MoveNext())
        {
            var current = enumerator.Current;
            var key = keySelector(current);
            
            if (comparer.Compare(key, minKey) < 0)
            {
                minKey = key;
                minItem = current;
            }
            
            if (comparer.Compare(key, maxKey) > 0)
            {
                maxKey = key;
                maxItem = current;
            }
        }
        
        enumerator.Dispose();
        return (minItem, maxItem);
    }

    /// <summary>
    /// Yields two results per item, first then second, so items a, b give first(a), second(a),
    /// first(b), second(b). As an iterator, even the null check waits until enumeration begins.
    /// </summary>
    public static IEnumerable<T> SelectWithArgument<T0, T, T2>(IEnumerable<T0>? source, Func<T0, T2, T> first, Func<T0, T2, T> second, T2 argument)
    {
        if (source == null) yield break;
        var t = argument;
        
        foreach (var item in source)
        {
            yield return first(item, t);
            yield return second(item, t);
        }
    }
}
