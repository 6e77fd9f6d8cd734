/*
 * Keeps a list of items in the order a comparer gives, and acts as a plain list when no comparer
 * is set. AddSorted binary-searches the insertion point while the list is known to be sorted.
 * IndexOf narrows its search to the equal range under the same comparer. isSorted and
 * activeComparer are the shared state: SortBy sets both. Once a comparer exists, positional writes
 * and inserts are guarded. Without a comparer, any write that leaves two or more items clears the
 * sorted flag, so searches fall back to linear scans.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Drawing.Imaging;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

public class SortedCollection<T0> : IList<T0>, ICollection<T0>, IEnumerable<T0>, System.Collections.IEnumerable, IReadOnlyList<T0>, IReadOnlyCollection<T0>, IEmptiableCollection<T0>, ICollectionSink<T0>, IComposable, System.Collections.IList, System.Collections.ICollection
{
	/// <summary>
	/// The backing store. FindInsertIndex searches its internal array through
	/// CollectionsMarshal.AsSpan, so no copy is made.
	/// </summary>
	private readonly List<T0> items;
	
	protected IComparer<T0> Comparer;
	
	/// <summary>
	/// The comparer the list was last sorted by, and the one both searches use. It stays null when
	/// no comparer was given, which makes IndexOf scan linearly.
	/// </summary>
	private IComparer<T0> activeComparer;
	
	private KeyGlyph direction = KeyGlyph.Forward;
	
	/// <summary>
	/// True while the items are known to be in activeComparer's order. An empty list or a one-item
	/// list counts as sorted.
	/// </summary>
	private bool isSorted = true;

	public SortedCollection()
	{
		items = new List<T0>();
	}

	public SortedCollection(int capacity, IComparer<T0> comparer = null, KeyGlyph order = KeyGlyph.Forward)
	{
		items = new List<T0>(capacity);
		Comparer = comparer;
		direction = order;
		if (comparer != null)
		{
			activeComparer = EffectiveComparer;
		}
	}

	/// <summary>
	/// With no order given, the comparer is used as it is, which equals EffectiveComparer under the
	/// Forward default.
	/// </summary>
	public SortedCollection(IEnumerable<T0> source, IComparer<T0> comparer = null, KeyGlyph? order = null)
	{
		items = new List<T0>(source);
		Comparer = comparer;
		direction = order ?? KeyGlyph.Forward;
		if (comparer != null)
		{
			if (order != null)
			{
				SortBy(EffectiveComparer);
				return;
			}
			SortBy(comparer);
		}
	}
	
	public int Count
	{
		get
		{
			return items.Count;
		}
	}
	
	bool ICollection<T0>.IsReadOnly
	{
		get
		{
			return ((ICollection<T0>)items).IsReadOnly;
		}
	}
	
	bool System.Collections.IList.IsReadOnly
	{
		get
		{
			return ((System.Collections.IList)items).IsReadOnly;
		}
	}
	
	bool System.Collections.IList.IsFixedSize
	{
		get
		{
			return ((System.Collections.IList)items).IsFixedSize;
		}
	}
	
	bool System.Collections.ICollection.IsSynchronized
	{
		get
		{
			return ((System.Collections.ICollection)items).IsSynchronized;
		}
	}
	
	object System.Collections.ICollection.SyncRoot
	{
		get
		{
			return ((System.Collections.ICollection)items).SyncRoot;
		}
	}

	IEnumerator<T0> IEnumerable<T0>.GetEnumerator()
	{
		return items.GetEnumerator();
	}

	System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
	{
		return ((System.Collections.IEnumerable)items).GetEnumerator();
	}
	
	public bool Contains(T0 item)
	{
		return items.Count > 0 && IndexOf(item) > -1;
	}

	bool System.Collections.IList.Contains(object value)
	{
		T0 item;
		// On this untyped path, a value that isn't a T0, or is null, reports not found.
		return items.Count > 0 && ComparisonHelpers.TryAs<T0>(value, out item) && item != null && IndexOf(item) > -1;
	}
	
	public int IndexOf(T0 item)
	{
		if (items.Count == 0)
		{
			return -1;
		}
		if (!IsSorted || !HasComparer || activeComparer == null)
		{
			return items.IndexOf(item);
		}
		Maybe<int> range = CollectionExtensions2.EqualRange<T0, List<T0>, IComparer<T0>>(items, item, activeComparer, default);
		if (!Maybe<int>.Is(range, -1))
		{
			// The default equality picks the exact item within the range the comparer deems equal,
			// because comparer-equal items need not be Equals-equal.
			return items.IndexOf(item, range.Start, range.Length);
		}
		return -1;
	}

	int System.Collections.IList.IndexOf(object value)
	{
		T0 item;
		if (!ComparisonHelpers.TryAs<T0>(value, out item) || item == null)
		{
			return -1;
		}
		return IndexOf(item);
	}

	public void CopyTo(T0[] array, int arrayIndex)
	{
		items.CopyTo(array, arrayIndex);
	}

	void System.Collections.ICollection.CopyTo(Array array, int arrayIndex)
	{
		((System.Collections.ICollection)items).CopyTo(array, arrayIndex);
	}
	
	public T0 this[int index]
	{
		get
		{
			return items[index];
		}
		set
		{
			// A positional write could break the comparer's order, hence the guard. Without a
			// comparer, the order after a write is unknown unless fewer than two items remain.
			if (HasComparer)
			{
				Guard2.ThrowInvalidOperation(null);
			}
			items[index] = value;
			IsSorted = items.Count < 2;
		}
	}

	T0 IReadOnlyList<T0>.this[int index]
	{
		get
		{
			return items[index];
		}
	}

	object System.Collections.IList.this[int index]
	{
		get
		{
			return items[index];
		}
		set
		{
			if (HasComparer)
			{
				Guard2.ThrowInvalidOperation(null);
			}
			((System.Collections.IList)items)[index] = value;
			IsSorted = items.Count < 2;
		}
	}

	void ICollection<T0>.Add(T0 item)
	{
		// The generic Add also goes through AddSorted, so ICollection callers and collection
		// initializers keep the order.
		AddSorted(item);
	}

	public int AddSorted(T0 item)
	{
		if (!HasComparer)
		{
			items.Add(item);
			IsSorted = items.Count < 2;
		}
		else
		{
			// Example: with items 1,3,5 and item 4, the insertion index is 2, so the list becomes
			// 1,3,4,5 and 2 is returned.
			if (IsSorted)
			{
				int position = FindInsertIndex(item);
				items.Insert(position, item);
				return position;
			}
			// If the order was lost earlier, the item is appended and the whole list is re-sorted,
			// which sets IsSorted again.
			items.Add(item);
			SortBy(EffectiveComparer);
		}
		return items.Count - 1;
	}

	int System.Collections.IList.Add(object value)
	{
		Guard2.ThrowIfNullable<T0>(value);
		return AddSorted((T0)value);
	}

	public void Insert(int index, T0 item)
	{
		if (HasComparer)
		{
			Guard2.ThrowInvalidOperation(null);
		}
		items.Insert(index, item);
		IsSorted = items.Count < 2;
	}

	void System.Collections.IList.Insert(int index, object value)
	{
		if (HasComparer)
		{
			Guard2.ThrowInvalidOperation(null);
		}
		((System.Collections.IList)items).Insert(index, value);
		IsSorted = items.Count < 2;
	}
	
	public bool Remove(T0 item)
	{
		if (items.Remove(item))
		{
			// Removing an item keeps a sorted list sorted. An unsorted list only counts as sorted
			// again once fewer than two items remain.
			if (!IsSorted)
			{
				IsSorted = items.Count < 2;
			}
			return true;
		}
		return false;
	}

	void System.Collections.IList.Remove(object value)
	{
		((System.Collections.IList)items).Remove(value);
		if (!IsSorted)
		{
			IsSorted = items.Count < 2;
		}
	}

	public void RemoveAt(int index)
	{
		items.RemoveAt(index);
		if (!IsSorted)
		{
			IsSorted = items.Count < 2;
		}
	}

	public void Clear()
	{
		items.Clear();
		IsSorted = true;
	}
	
	public bool HasComparer
	{
		get
		{
			return Comparer != null;
		}
	}
	
	public bool IsSorted
	{
		get
		{
			return isSorted;
		}
		private set
		{
			isSorted = value;
		}
	}
	
	public IComparer<T0> EffectiveComparer
	{
		get
		{
			if (direction == KeyGlyph.Backward)
			{
				return ComparisonHelpers.WrapComparer<T0>(Comparer);
			}
			return Comparer;
		}
	}
	
	private void SortBy(IComparer<T0> comparer)
	{
		activeComparer = comparer;
		items.Sort(comparer);
		IsSorted = true;
	}

	private int FindInsertIndex(T0 item)
	{
		if (items.Count == 0)
		{
			return 0;
		}
		// BinarySearch returns the index of an equal item, or the complement of the next larger
		// item's index. For 1,3,5 and item 4 it returns ~2, which gives 2; for item 3 it returns
		// 1, so the new item goes before the equal one.
		int found = System.MemoryExtensions.BinarySearch<T0, IComparer<T0>>(CollectionsMarshal.AsSpan<T0>(items), item, activeComparer);
		if (found >= 0)
		{
			return found;
		}
		return ~found;
	}
}
