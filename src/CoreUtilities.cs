/*
 * Null-tolerant sequence helpers: emptiness and count checks, dictionary filling, lazy projections
 * and filters, and hashing. Most treat a null source as empty, and the lazy ones defer their null
 * check until enumeration starts.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

public static partial class CoreUtilities
{
    /// <summary>
    /// Any() may pull the first element, so a one-shot or side-effecting sequence has already
    /// advanced after this check.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static bool IsNullOrEmpty<T0>(IEnumerable<T0>? source) => source is not { } || !source.Any();

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static bool IsNullOrEmptyCollection<T0>(ICollection<T0>? collection) => collection is not { } || collection.Count is 0;

    /// <summary>
    /// Fills target and returns that same instance, so the call can be chained or used in an
    /// initializer.
    /// </summary>
    public static T3 ToDictionaryInto<T0, T1, T2, T3>(T3 target, IEnumerable<T0>? source, Func<T0, T1> keySelector, Func<T0, T2> valueSelector, Quadrant mode = Quadrant.Skip) where T3 : IDictionary<T1, T2>
    {
        if (source is { })
        {
            foreach (var item in source)
            {
                var key = keySelector.Invoke(item);
                // Throw uses Add, so a duplicate key throws for a standard dictionary. Overwrite
                // keeps the last value. Skip and any other mode keep the first. For keys a, b, a,
                // Skip keeps the first a's value and Overwrite keeps the second. valueSelector
                // runs only when a value is stored.
                if (mode is Quadrant.Throw) target.Add(key, valueSelector.Invoke(item)); else if (mode is Quadrant.Overwrite || !target.ContainsKey(key)) target[key] = valueSelector.Invoke(item);
            }
        }

        return target;
    }

    public static bool TryGetAt(IList? list, int index, out object? value)
    {
        value = default;
        // A null list, a negative index or an index past the end gives false, with value left
        // null.
        if (list?.Count is > 0 && index >= 0 && index < list.Count)
        {
            value = list[index];
            return true;
        }

        return false;
    }

    /// <summary>
    /// Finds a count only from types that expose one, checking arrays first; a lazy iterator leaves
    /// count at -1 and is never enumerated.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static bool TryGetCount<T0>(IEnumerable<T0>? source, out int count)
    {
        count = -1;
        switch (source)
        {
        case T0[] array:
            count = array.Length;
            break;
        case IReadOnlyCollection<T0> readOnlyCollection:
            count = readOnlyCollection.Count;
            break;
        case ICollection<T0> collection:
            count = collection.Count;
            break;
        case ICollection nonGenericCollection:
            count = nonGenericCollection.Count;
            break;
        }

        return count > -1;
    }

    /// <summary>
    /// Three-way answer: true for null or a known count of zero, false for a known nonzero count,
    /// and null when the count can only be found by enumerating.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static bool? IsEmptyOrUnknown<T0>(IEnumerable<T0>? source)
    {
        if (source is { })
        {
            if (!TryGetCount(source, out var count)) return null;
            return count is 0;
        }

        return true;
    }

    /// <summary>
    /// Any exception from MoveNext is reported as false, so a failing enumerator looks the same as
    /// one that has reached its end.
    /// </summary>
    public static bool SafeMoveNext<T0>(T0 enumerator) where T0 : IEnumerator
    {
        try
        {
            return enumerator.MoveNext();
        }
        catch
        {
            return false;
        }
    }

    /// <summary>
    /// Lazy: selector runs once per item during enumeration, and only items it flags true are
    /// yielded.
    /// </summary>
    public static IEnumerable<T1> TrySelect<T0, T1>(IEnumerable<T0>? source, Func<T0, (bool Item1, T1 Item2)> selector)
    {
        if (source is { })
        {
            foreach (var item in source)
            {
                var result = selector.Invoke(item);
                if (result.Item1) yield return result.Item2;
            }
        }
    }

    public static IEnumerable<T0> WhereNotNull<T0>(IEnumerable<T0>? source) where T0 : class
    {
        if (source is { })
        {
            foreach (var item in source)
            {
                if (item is { }) yield return item;
            }
        }
    }

    public static IEnumerable<T2> SelectWithState<T0, T1, T2>(IEnumerable<T0>? source, Func<T0, T1, T2> selector, T1 argument)
    {
        if (source is { })
        {
            foreach (var item in source) yield return selector.Invoke(item, argument);
        }
    }

    public static IEnumerable<T3> SelectWithTwoStates<T0, T1, T2, T3>(IEnumerable<T0>? source, Func<T0, T1, T2, T3> selector, T1 firstArgument, T2 secondArgument)
    {
        if (source is { })
        {
            foreach (var item in source) yield return selector.Invoke(item, firstArgument, secondArgument);
        }
    }

    /// <summary>
    /// Not an iterator, so the null check and the choice of filter happen at call time; only the
    /// Where filter itself is deferred.
    /// </summary>
    public static IEnumerable<T0> WhereIf<T0>(IEnumerable<T0>? source, bool condition, Func<T0, bool> predicate)
    {
        if (source is not { }) return [];
        return condition ? source.Where(predicate) : source;
    }

    /// <summary>
    /// Stops at the first item the predicate accepts; later items are never visited.
    /// </summary>
    public static bool AnyWith<T0, T1>(IEnumerable<T0>? source, Func<T0, T1, bool> predicate, T1 argument)
    {
        if (source is { })
        {
            foreach (var item in source)
            {
                if (predicate.Invoke(item, argument)) return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Null hashes to 0. HashCode is seeded per process, so the value must not be stored or
    /// compared across runs.
    /// </summary>
    public static int GetSequenceHashCode<T0>(IEnumerable<T0>? source, IEqualityComparer<T0>? comparer = default, int limit = 0)
    {
        if (source is not { }) return 0;
        HashCode hash = default;
        if (comparer is not { })
        {
            if (limit > 0)
            {
                foreach (var item in source)
                {
                    // The rest of the source is still walked after the limit is used up: with
                    // limit 2 and five items, items one and two are hashed and items three to five
                    // are visited but skipped.
                    if (limit-- > 0) hash.Add(item);
                }
            }
            else
            {
                foreach (var item in source) hash.Add(item);
            }
        }
        else if (limit > 0)
        {
            foreach (var item in source)
            {
                if (limit-- > 0) hash.Add(item, comparer);
            }
        }
        else
        {
            foreach (var item in source) hash.Add(item, comparer);
        }

        return hash.GetHashCode();
    }

    /// <summary>
    /// Walks the sequence only for the side effects of producing each element.
    /// </summary>
    public static void ForceEnumerate<T0>(IEnumerable<T0>? source)
    {
        if (source is not { }) return;
        foreach (var item in source)
        {
        }
    }

    /// <summary>
    /// Writes consecutive elements starting at index; SetValue throws once the array runs out or an
    /// element's type does not fit.
    /// </summary>
    public static void CopyEnumerableToArray<T0>(Array array, int index, T0 source) where T0 : IEnumerable
    {
        var enumerator = source.GetEnumerator();
        while (enumerator.MoveNext()) array.SetValue(enumerator.Current, index++);
    }
}
