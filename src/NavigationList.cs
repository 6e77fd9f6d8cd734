/*
 * A list with a cursor, Index2, used as a navigation history. Add drops the entries ahead of the
 * cursor, appends, trims the list to HistoryLimit and moves the cursor to the new end. Moves clamp
 * the cursor to the list, and on an empty list they set it to -1 and return default. Every write
 * to Index2 updates IndexChanged.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Drawing.Imaging;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text.Json.Serialization;

public class NavigationList<T0> : IIndexedCursor<T0>, IChainCursor<T0>, IAppendable<T0>, IReadOnlyCollection<T0>, IEnumerable<T0>, System.Collections.IEnumerable, ISearchable<T0>, IRange<T0>, IMovable<T0>, IFactory<T0>, ICursor<T0>, IModelCollection<T0>, IValueHolder2<T0>, IHasThird<T0>, IEnumeratorSource<T0>, IEnumerator<T0>, System.Collections.IEnumerator, IDisposable, IBuffer<T0>, IResettable<T0>, IReadOnlyList<T0>, IList<T0>, ICollection<T0>
{
	private int index;
	
	/// <summary>
	/// Trimming happens only when the limit is above 1; a limit of 0 or 1 keeps every entry.
	/// </summary>
	private int historyLimit;
	
	private bool indexChanged;
	
	private bool hasLeadingItem;
	
	private readonly List<T0> items = new List<T0>();

	public NavigationList(int limit)
	{
		HistoryLimit = limit;
	}

	/// <summary>
	/// The cursor starts at 0, on the given item.
	/// </summary>
	public NavigationList(T0 item, int limit = 0)
	{
		HistoryLimit = limit;
		items.Add(item);
	}

	[JsonPropertyName("")]
	public int Index2
	{
		get
		{
			return index;
		}
		set
		{
			// IndexChanged is true only when the new value differs, so writing the same index
			// clears it.
			IndexChanged = !(index == value);
			index = value;
		}
	}

	[JsonPropertyName("")]
	public int HistoryLimit
	{
		get
		{
			return historyLimit;
		}
		set
		{
			historyLimit = value;
		}
	}

	public bool IndexChanged
	{
		get
		{
			return indexChanged;
		}
		private set
		{
			indexChanged = value;
		}
	}

	public bool HasLeadingItem
	{
		get
		{
			return hasLeadingItem;
		}
	}

	public T0 First
	{
		get
		{
			return items[0];
		}
	}

	public T0 Previous
	{
		get
		{
			if (Index2 <= 0)
			{
				return default;
			}
			return items[Index2 - 1];
		}
	}

	public T0 Current
	{
		get
		{
			return items[Index2];
		}
	}
	
	bool ICursor<T0>.HasCurrent
	{
		get
		{
			int current = Index2;
			return current >= 0 && items.Count > current;
		}
	}

	T0 IChainCursor<T0>.Head => First;

	int IIndexedCursor<T0>.Index => Index2;
	
	/// <summary>
	/// With one item and index 0 this is Only, and with more items Start. A positive index is End
	/// at the last item, otherwise Middle; for example, 3 items at index 2 give End. A negative
	/// index gives null.
	/// </summary>
	public Pip? Position
	{
		get
		{
			int current = Index2;
			if (current <= 0)
			{
				if (current == 0)
				{
					int count = items.Count;
					return new Pip?(count > 1 ? Pip.Start : Pip.Only);
				}
			}
			else
			{
				int count = items.Count;
				return new Pip?(current >= count - 1 ? Pip.End : Pip.Middle);
			}
			return default;
		}
	}

	public T0 Next
	{
		get
		{
			if (Index2 >= items.Count - 1)
			{
				return default;
			}
			return items[Index2 + 1];
		}
	}

	public T0 Last
	{
		get
		{
			List<T0> list = items;
			return list[list.Count - 1];
		}
	}
	
	public int Count
	{
		get
		{
			return items.Count;
		}
	}

	/// <summary>
	/// Maps the empty-list index -1 to 0.
	/// </summary>
	public int NonNegativeIndex
	{
		get
		{
			if (Index2 < 1)
			{
				return 0;
			}
			return Index2;
		}
	}
	
	/// <summary>
	/// Four items at index 1 leave 2 after the cursor.
	/// </summary>
	public int RemainingAfter
	{
		get
		{
			if (Index2 >= items.Count - 1)
			{
				return 0;
			}
			return items.Count - Index2 - 1;
		}
	}

	/// <summary>
	/// Entries from the cursor's next position on are removed first, so [A,B,C] at index 0 becomes
	/// [A,D] at index 1. Setting the index after trimming keeps it on the new item.
	/// </summary>
	public void Add(T0 item)
	{
		CollectionExtensions2.RemoveFrom<T0>(items, Index2 + 1);
		items.Add(item);
		TrimHistory();
		Index2 = items.Count - 1;
	}

	public T0 Rewind()
	{
		if (!ResetIfEmpty())
		{
			return items[Index2 = 0];
		}
		return default;
	}

	public T0 MoveLast()
	{
		if (!ResetIfEmpty())
		{
			return items[Index2 = items.Count - 1];
		}
		return default;
	}

	/// <summary>
	/// Steps are capped at the list's ends: 5 items at index 3 moving Forward 4 steps goes to 4. At
	/// an edge, or with another direction, the cursor stays put.
	/// </summary>
	public T0 Move(KeyGlyph direction, int steps = 1)
	{
		if (ResetIfEmpty())
		{
			return default;
		}
		int offset = 0;
		if (direction == KeyGlyph.Forward && Index2 < items.Count - 1)
		{
			offset = Math.Min(steps, items.Count - 1 - Index2);
		}
		else if (direction == KeyGlyph.Backward && Index2 > 0)
		{
			offset = -Math.Min(steps, Index2);
		}
		return items[Index2 += offset];
	}

	/// <summary>
	/// Out-of-range positions are clamped, so MoveTo(10) on 3 items lands on index 2.
	/// </summary>
	public T0 MoveTo(int position)
	{
		if (!ResetIfEmpty())
		{
			return items[Index2 = MathUtil.Clamp(position, 0, items.Count - 1)];
		}
		return default;
	}
	
	public T0 this[int position]
	{
		get
		{
			return items[position];
		}
		set
		{
			items[position] = value;
		}
	}

	public int IndexOf(T0 item)
	{
		return items.IndexOf(item);
	}

	public int IndexOfWithComparer(T0 item, IEqualityComparer<T0> comparer)
	{
		return CollectionExtensions2.IndexOfValue<T0, List<T0>>(items, item, comparer, default);
	}

	public bool Contains(T0 item)
	{
		return items.Contains(item);
	}

	public void CopyTo(T0[] array, int arrayIndex)
	{
		items.CopyTo(array, arrayIndex);
	}

	public IEnumerator<T0> GetEnumerator()
	{
		return items.GetEnumerator();
	}

	System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
	{
		return GetEnumerator();
	}
	
	bool ICollection<T0>.IsReadOnly
	{
		get
		{
			return false;
		}
	}

	public void Insert(int position, T0 item)
	{
		// The shift is decided before clamping, so inserting at or before the cursor keeps it on
		// the same item: index 2 with an insert at 0 becomes 3.
		int shift = (position <= Index2) ? 1 : 0;
		position = MathUtil.Clamp(position, 0, items.Count);
		items.Insert(position, item);
		TrimHistory();
		int shifted = Index2 + shift;
		// Trimming may have shortened the list, so the shifted index is clamped again.
		Index2 = MathUtil.Clamp(shifted, 0, items.Count - 1);
	}

	/// <summary>
	/// Out-of-range positions are ignored. Removing before the cursor moves it back one. Removing
	/// the item at the cursor leaves it on the following item, or on the new last item when the
	/// removed item was last.
	/// </summary>
	public void RemoveAt(int position)
	{
		if (position < 0 || position >= items.Count)
		{
			return;
		}
		items.RemoveAt(position);
		if (position < Index2)
		{
			Index2--;
		}
		if (Index2 >= items.Count)
		{
			Index2 = items.Count - 1;
		}
	}

	public void Clear()
	{
		items.Clear();
		// Sets -1 so moves treat the list as empty.
		Index2 = -1;
	}
	
	public bool Remove(T0 item)
	{
		int position = items.IndexOf(item);
		if (position < 0)
		{
			return false;
		}
		RemoveAt(position);
		return true;
	}
	
	public IEnumerator<T0> Enumerate(KeyGlyph direction)
	{
		// Forward enumeration starts at the cursor; backward enumeration uses the range from 0 to
		// the cursor.
		return new RangeEnumerator2<T0, List<T0>>(items, (direction == KeyGlyph.Forward) ? IndexRange<int>.StartingAt(Index2, null) : IndexRange<int>.Create(0, Index2, true), direction);
	}

	/// <summary>
	/// The oldest entries are dropped, starting at index 1 when HasLeadingItem is set so the first
	/// entry stays: a limit of 3 with 5 items removes 2 entries.
	/// </summary>
	private void TrimHistory()
	{
		if (HistoryLimit > 1 && items.Count > HistoryLimit)
		{
			int excess = items.Count - HistoryLimit;
			if (excess == 1)
			{
				items.RemoveAt(HasLeadingItem ? 1 : 0);
				return;
			}
			items.RemoveRange(HasLeadingItem ? 1 : 0, excess);
		}
	}

	private bool ResetIfEmpty()
	{
		if (items.Count == 0)
		{
			Index2 = -1;
			return true;
		}
		return false;
	}
}
