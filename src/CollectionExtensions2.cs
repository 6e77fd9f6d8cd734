/*
 * Static helpers that add, remove, look up and search items in collections, lists and
 * dictionaries. They pick a direct path when the collection is a List, set or other recognised
 * type, and otherwise fall back to adding or removing items one at a time. AppendSpan uses
 * PrepareAppend to pre-size a List, and RemoveMatching falls back to RemoveEnumerable. The
 * ToDictionary variants all go through BuildDictionary, and EqualRange chains LowerBound and
 * UpperBound over a list sorted by the same comparer.
 */
using System;
using System.Collections.Generic;
using System.Linq;

public static partial class CollectionExtensions2
{
	/// <summary>
	/// The result is the span length, not the change in Count, so it reports every item handed to
	/// Add whether or not the collection kept it.
	/// </summary>
	public static int AppendSpan<T>(ICollection<T> collection, ReadOnlySpan<T> items)
	{
		if (!PrepareAppend<T, T>(collection, items))
		{
			return 0;
		}

		foreach (T item in items)
		{
			collection.Add(item);
		}

		return items.Length;
	}
	/// <summary>
	/// Returns false only for an empty span so the caller skips the loop. For a List it grows
	/// capacity up front: with 10 elements and 5 items the capacity becomes at least 15, so the Add
	/// loop does not reallocate part way.
	/// </summary>
	static bool PrepareAppend<TItem, TSpan>(ICollection<TItem> collection, ReadOnlySpan<TSpan> items)
	{
		if (items.IsEmpty)
		{
			return false;
		}

		int count = collection.Count;
		if (collection is List<TItem> list)
		{
			list.EnsureCapacity(count + items.Length);
		}

		return true;
	}
	/// <summary>
	/// The result is the change in Count, so items a set already holds are not counted: set {1,2}
	/// with items [2,3,3] gains only 3 and returns 1. A null items sequence returns 0 without
	/// touching the collection.
	/// </summary>
	public static int AddEnumerable<T, TItems>(ICollection<T> collection, TItems items) where TItems : IEnumerable<T>
	{
		if (items == null)
		{
			return 0;
		}

		int count = collection.Count;
		switch (collection)
		{
			case List<T> list:
				list.AddRange(items);
				break;
			case ISet<T> set:
				set.UnionWith(items);
				break;
			default:
				foreach (var item in items)
				{
					collection.Add(item);
				}

				break;
		}

		return collection.Count - count;
	}
	/// <summary>
	/// The flag reaches only the IRangeList and IRemovableSequence paths; the plain ICollection
	/// path ignores it. In the per-item paths the count rises once per Remove call that reports
	/// success.
	/// </summary>
	public static int RemoveEnumerable<T>(ICollection<T> collection, IEnumerable<T> items, bool flag = false)
	{
		if (collection == null || collection.Count == 0 || CoreUtilities.IsEmptyOrUnknown<T>(items) == true)
		{
			return 0;
		}

		int removed = 0;
		switch (collection)
		{
			case IRangeList<T> rangeList:
				removed = rangeList.RemoveRange(items, flag);
				break;
			case IRemovableSequence<T> sequence:
				foreach (var item in items)
				{
					if (sequence.Remove(item, flag))
					{
						removed++;
					}
				}

				break;
			default:
				foreach (var item in items)
				{
					if (collection.Remove(item))
					{
						removed++;
					}
				}

				break;
		}

		return removed;
	}
	/// <summary>
	/// Matching indexes are gathered first and removed afterwards, so the list is never changed
	/// while e1 walks it.
	/// </summary>
	public static (int, int, bool) RemoveSubsequence<T, TList, TOther>(TList list, TOther other, IEqualityComparer<T> comparer = null, List<T> removed = null) where TList : IList<T> where TOther : IEnumerable<T>
	{
		comparer ??= EqualityComparer<T>.Default;
		var indexes = new List<int>();
		var e1 = list.GetEnumerator();
		var index = -1;
		var adjacent = true;
		var thisLast = -1;
		while (e1.MoveNext())
		{
			index++;
			var item = e1.Current;
			// Each list element gets a fresh enumerator over other, so the work grows with the
			// product of both lengths.
			var e2 = other.GetEnumerator();
			var otherIdx = EnumerableExtensions.IndexOfInEnumerator(item, ref e2, 0, comparer);
			if (otherIdx > -1)
			{
				indexes.Add(index);
				removed?.Add(item);
				// The gap between this match and the previous one is checked, and the flag stays
				// false once any pair of matches is not adjacent.
				adjacent = adjacent && (thisLast < 0 || thisLast == index - 1);
				thisLast = index;
			}
		}

		for (var i = 0; i < indexes.Count; i++)
		{
			// Each earlier RemoveAt shifts later elements down by one, so subtracting i maps an
			// original index to its current one: matches at 1, 3 and 4 are removed at 1, 2 and 2.
			var removeIdx = indexes[i] - i;
			list.RemoveAt(removeIdx);
		}

		// Returns the match count, the last matched index before removal, and whether each match
		// directly followed the one before it. The last index is -1 when nothing in other
		// matched.
		return (indexes.Count, thisLast, adjacent);
	}
	public static int RemoveMatching<T>(ICollection<T> collection, Func<T, bool> predicate)
	{
		Func<T, bool> pred = predicate;
		List<T> remove;
		// List must be tested before IList so that it takes RemoveAll; any other indexed list goes
		// through RemoveAllIndexed.
		switch (collection)
		{
			case List<T> list:
			{
				return list.RemoveAll(DelegateCache.ToPredicate(pred));
			}
			case IList<T> indexed:
			{
				return RemoveAllIndexed(indexed, (item, idx) => pred(item));
			}
			case HashSet<T> hashSet:
			{
				return hashSet.RemoveWhere(DelegateCache.ToPredicate(pred));
			}
			case SortedSet<T> sortedSet:
			{
				return sortedSet.RemoveWhere(DelegateCache.ToPredicate(pred));
			}
		}

		// Matches are collected before any removal because changing a standard collection during
		// its own foreach throws.
		remove = new List<T>();
		foreach (T value in collection)
		{
			if (pred(value))
			{
				remove.Add(value);
			}
		}

		return RemoveEnumerable(collection, remove, false);
	}
	/// <summary>
	/// Walking from the end means RemoveAt only shifts elements already visited, so no element is
	/// skipped.
	/// </summary>
	static int RemoveAllIndexed<T>(IList<T> list, Func<T, int, bool> predicate)
	{
		int count = 0;
		for (int index = list.Count - 1; index >= 0; index--)
		{
			if (predicate(list[index], index))
			{
				list.RemoveAt(index);
				count++;
			}
		}

		return count;
	}
	/// <summary>
	/// The same dictionary is returned so calls can be chained; mode is passed through unchanged.
	/// </summary>
	public static IDictionary<TKey, TValue> AddPairs<TKey, TValue>(IDictionary<TKey, TValue> dictionary, IEnumerable<KeyValuePair<TKey, TValue>> pairs, Quadrant mode = default)
	{
		CoreUtilities.ToDictionaryInto<KeyValuePair<TKey, TValue>, TKey, TValue, IDictionary<TKey, TValue>>(dictionary, pairs, (KeyValuePair<TKey, TValue> pair) => pair.Key, (KeyValuePair<TKey, TValue> pair) => pair.Value, mode);
		return dictionary;
	}
	public static TValue GetValueOrFallback<TKey, TValue>(IDictionary<TKey, TValue> dictionary, TKey key, TValue fallback)
	{
		TValue value;
		if (dictionary == null || !dictionary.TryGetValue(key, out value))
		{
			return fallback;
		}

		return value;
	}
	/// <summary>
	/// The query is lazy: predicate runs when the result is enumerated, not when this method
	/// returns.
	/// </summary>
	public static IEnumerable<TValue> WhereKey<TKey, TValue>(IDictionary<TKey, TValue> dictionary, Func<TKey, bool> predicate)
	{
		if (dictionary != null && !CoreUtilities.IsNullOrEmptyCollection<KeyValuePair<TKey, TValue>>(dictionary))
		{
			return from pair in dictionary
				where predicate(pair.Key)
				select pair.Value;
		}

		return Array.Empty<TValue>();
	}
	public static bool AddOrUpdateEntry<TKey, TValue>(IDictionary<TKey, TValue> dictionary, ResultCode action, TKey key, TValue value)
	{
		// Overwrite is tested first, so when both bits are set the indexer assignment wins and an
		// existing key raises no duplicate-key exception. With neither bit set nothing changes and
		// the result is false.
		if ((action & ResultCode.Overwrite) != 0)
		{
			dictionary[key] = value;
			return true;
		}

		if ((action & ResultCode.Add) != 0)
		{
			dictionary.Add(key, value);
			return true;
		}

		return false;
	}
	public static TValue GetOrAdd<TKey, TValue>(IDictionary<TKey, TValue> dictionary, TKey key, Func<TKey, TValue> factory)
	{
		// The factory runs only for a missing key, and its result is stored so later calls return
		// it.
		if (!dictionary.TryGetValue(key, out var value))
		{
			value = factory(key);
			dictionary.Add(key, value);
		}

		return value;
	}
	public static bool RemoveKeys<TKey, TValue>(IDictionary<TKey, TValue> dictionary, Func<TKey, bool> predicate)
	{
		if (dictionary == null || dictionary.Count <= 0)
		{
			return false;
		}

		// Keys are copied to an array first because removing from the dictionary while enumerating
		// it would break the enumeration.
		TKey[] keys = dictionary.Where((KeyValuePair<TKey, TValue> pair) => predicate(pair.Key)).Select((KeyValuePair<TKey, TValue> pair) => pair.Key).ToArray();
		foreach (TKey key in keys)
		{
			dictionary.Remove(key);
		}

		return keys.Length != 0;
	}
	public static int IndexOfValue<T, TList>(TList values, T value, IEqualityComparer<T> comparer, IndexRange<int> range = default) where TList : IReadOnlyList<T>
	{
		// The resolved range gives first and last indexes, both inclusive, as the loop below
		// shows. A failed resolution returns -1 like a miss.
		if (!CoreUtilities.TryResolveListRange<int, T, TList>(ref range, values, out int index, out int last, out int _))
		{
			return -1;
		}

		comparer = comparer ?? EqualityComparer<T>.Default;
		while (index <= last)
		{
			if (comparer.Equals(value, values[index]))
			{
				return index;
			}

			index++;
		}

		return -1;
	}
	/// <summary>
	/// Binary search over [start, end) for the first element not less than value; index keeps that
	/// insertion point even when -1 is returned. For [1,3,3,5], value 3 gives 1; value 4 ends at
	/// index 3, where 5 is not equal, so it returns -1.
	/// </summary>
	public static int LowerBound<T, TList, TComparer>(TList values, T value, TComparer comparer, out int index, int start = 0, int? length = null) where TList : IReadOnlyList<T> where TComparer : IComparer<T>
	{
		index = start;
		int end = start + (length ?? (values.Count - start));
		int high = end;
		while (index < high)
		{
			// The unsigned shift keeps the midpoint correct even if the sum overflows int.
			int middle = (high + index) >>> 1;
			if (comparer.Compare(values[middle], value) < 0)
			{
				index = middle + 1;
			}
			else
			{
				high = middle;
			}
		}

		if (index >= end)
		{
			return -1;
		}

		if (comparer.Compare(values[index], value) != 0)
		{
			return -1;
		}

		return index;
	}
	/// <summary>
	/// Searches for the first element greater than value, then steps back one to the last element
	/// not greater. For [1,3,3,5] and value 3 the search stops at 3, so index 2 is returned.
	/// </summary>
	public static int UpperBound<T, TList, TComparer>(TList values, T value, TComparer comparer, out int index, int start = 0, int? length = null) where TList : IReadOnlyList<T> where TComparer : IComparer<T>
	{
		int low = start;
		int end = start + (length ?? (values.Count - start));
		index = end;
		while (low < index)
		{
			int middle = (index + low) >>> 1;
			if (comparer.Compare(values[middle], value) > 0)
			{
				index = middle;
			}
			else
			{
				low = middle + 1;
			}
		}

		index--;
		end--;
		// Index below start means every element in range is greater than value.
		if (index < start)
		{
			return -1;
		}

		// An element less than value means value is absent; index moves back to the insertion
		// point. For value 4 in [1,3,3,5], index 2 holds 3, so index becomes 3 and -1 is returned.
		if (index < end)
		{
			if (comparer.Compare(values[index], value) < 0)
			{
				index++;
				return -1;
			}

			return index;
		}

		// At the range's last element only an exact match counts.
		if (index == end)
		{
			if (comparer.Compare(values[index], value) != 0)
			{
				return -1;
			}

			return end;
		}

		return -1;
	}
	/// <summary>
	/// On success the result holds the inclusive first and last indexes of the equal run; otherwise
	/// it holds the single point -1.
	/// </summary>
	public static Maybe<int> EqualRange<T, TList, TComparer>(TList values, T value, TComparer comparer, IndexRange<int> range = default) where TList : IReadOnlyList<T> where TComparer : IComparer<T>
	{
		if (!CoreUtilities.TryResolveListRange<int, T, TList>(ref range, values, out int start, out int ignored, out int length))
		{
			return Maybe<int>.FromPoint(-1);
		}

		int first = LowerBound<T, TList, TComparer>(values, value, comparer, out ignored, start, length);
		if (first < 0)
		{
			return Maybe<int>.FromPoint(-1);
		}

		// The second search starts at first but keeps the original end: with start 0, length 4 and
		// first 1 it covers [1,4) with length 3.
		int last = UpperBound<T, TList, TComparer>(values, value, comparer, out ignored, first, length - (first - start));
		return Maybe<int>.FromBounds((first, last));
	}
	/// <summary>
	/// A null list is returned as null; otherwise the same list is returned for chaining.
	/// </summary>
	public static IList<T> AppendRange<T>(IList<T> list, ReadOnlySpan<T> items)
	{
		if (list == null)
		{
			return list;
		}

		if (list is List<T> values)
		{
			AppendSpan(values, items);
		}
		else
		{
			AppendSpan(list, items);
		}

		return list;
	}
	/// <summary>
	/// Null items are skipped, and the list is not pre-sized.
	/// </summary>
	public static IList<T> AddNonNullRange<T>(IList<T> list, ReadOnlySpan<T> items) where T : class
	{
		if (list == null)
		{
			return list;
		}

		for (int index = 0; index < items.Length; index++)
		{
			if (items[index] != null)
			{
				list.Add(items[index]);
			}
		}

		return list;
	}
	/// <summary>
	/// Removes everything from head to the end and returns how many: Count 5 and head 2 removes 3.
	/// </summary>
	public static int RemoveFrom<T>(List<T> values, int head)
	{
		if (values == null || head >= values.Count)
		{
			return 0;
		}

		int count = values.Count - head;
		values.RemoveRange(head, count);
		return count;
	}
	/// <summary>
	/// As an iterator, the null check and the selector calls run only during enumeration, and Count
	/// is reread on each step.
	/// </summary>
	public static IEnumerable<TResult> SelectIndexed<T, TResult>(IList<T> list, Func<int, T, TResult> selector)
	{
		if (list == null)
		{
			yield break;
		}

		for (int index = 0; index < list.Count; index++)
		{
			yield return selector(index, list[index]);
		}
	}
	/// <summary>
	/// A null list, a null select or an index outside 0 to Count-1 gives defaultValue.
	/// </summary>
	public static TResult ElementOrDefault<T, TResult>(IList<T> values, int index, Func<T, TResult> select, TResult defaultValue = default)
	{
		if (values == null || values.Count <= index || index < 0 || select == null)
		{
			return defaultValue;
		}

		return select(values[index]);
	}
	public static Dictionary<TKey, TValue> ToDictionary<T, TKey, TValue>(IEnumerable<T> source, Func<T, TKey> keySelect, Func<T, TValue> valueFactory)
	{
		// The cast relies on BuildDictionary's result being a Dictionary; with no dictionary or
		// factory passed, it creates one.
		return (Dictionary<TKey, TValue>)BuildDictionary<T, TKey, TValue>(source, keySelect, valueFactory, default, null, null, null);
	}
	public static Dictionary<TKey, TValue> ToDictionaryWithOptions<T, TKey, TValue>(IEnumerable<T> source, Func<T, TKey> keySelect, Func<T, TValue> valueFactory, Quadrant action)
	{
		return (Dictionary<TKey, TValue>)BuildDictionary<T, TKey, TValue>(source, keySelect, valueFactory, action, null, null, null);
	}
	public static Dictionary<TKey, TValue> ToDictionaryWithComparer<TValue, TKey>(IEnumerable<KeyValuePair<TKey, TValue>> source, IEqualityComparer<TKey> keyComparer, Quadrant action = default)
	{
		return (Dictionary<TKey, TValue>)BuildDictionary<KeyValuePair<TKey, TValue>, TKey, TValue>(source, (KeyValuePair<TKey, TValue> kvp) => kvp.Key, (KeyValuePair<TKey, TValue> kvp) => kvp.Value, action, keyComparer, null, null);
	}
	/// <summary>
	/// The target is the given dictionary, else the factory's result, else a new Dictionary. The
	/// comparer is used only in that last case, and a null source returns the empty target.
	/// </summary>
	static IDictionary<TKey, TValue> BuildDictionary<T, TKey, TValue>(IEnumerable<T> source, Func<T, TKey> keySelect, Func<T, TValue> valueFactory, Quadrant action = default, IEqualityComparer<TKey> comparer = null, Func<IDictionary<TKey, TValue>> dictFactory = null, IDictionary<TKey, TValue> dictionary = null)
	{
		IDictionary<TKey, TValue> obj = dictionary ?? ((dictFactory != null) ? dictFactory() : null);
		if (obj == null)
		{
			obj = ((comparer != null) ? new Dictionary<TKey, TValue>(comparer) : new Dictionary<TKey, TValue>());
		}

		IDictionary<TKey, TValue> outer = obj;
		if (source != null)
		{
			IDictionary<TKey, TValue> inner = CoreUtilities.ToDictionaryInto<T, TKey, TValue, IDictionary<TKey, TValue>>(outer, source, keySelect, valueFactory, action);
			return inner;
		}

		return outer;
	}
	public static HashSet<T> ToHashSetReuse<T>(IEnumerable<T> source, IEqualityComparer<T> comparer = null)
	{
		if (source == null)
		{
			return new HashSet<T>(comparer);
		}

		// A HashSet whose comparer equals the requested one, with null meaning the default, is
		// returned itself rather than copied, so changes to the result also change source.
		if (source is HashSet<T> hashSet && object.Equals(hashSet.Comparer, comparer ?? EqualityComparer<T>.Default))
		{
			return hashSet;
		}

		return new HashSet<T>(source, comparer);
	}
	public static string JoinText<T>(IEnumerable<T> source, string separator = ", ", Func<T, string> transform = null, IndexRange<int> range = default, bool quoted = false, string quote = null)
	{
		Func<T, string> format = transform;
		// The transform is wrapped so the index is ignored; a null transform passes a null
		// formatter.
		return JoinTextCore<T>(source, separator, format == null ? null : new ValueProvider<T, string>((int index, T item) => format(item)), range, quoted, quote);
	}
	static string JoinTextCore<T>(IEnumerable<T> source, string separator = null, ValueProvider<T, string> formatter = null, IndexRange<int> range = default, bool quoted = false, string quote = null)
	{
		// A null result from lar becomes an empty string.
		return lar<T>(source, null, separator, formatter, range, quoted, quote)?.ToString() ?? "";
	}
}
