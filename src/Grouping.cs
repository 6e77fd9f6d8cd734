/*
 * Pairs a key with a sequence of items as both an IGrouping and a read-only collection.
 * Enumeration passes straight through to the wrapped sequence.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Drawing.Imaging;
using System.Linq;

public class Grouping<T0, T1> : IGrouping<T0, T1>, IReadOnlyCollection<T1>
{
	protected readonly IEnumerable<T1> Items;
	
	private readonly T0 key;
	
	/// <summary>
	/// -1 means not yet counted. The first Count read enumerates Items once and caches the result,
	/// so later changes to a live source are not reflected.
	/// </summary>
	protected int CachedCount = -1;

	public Grouping(T0 key, IEnumerable<T1> items)
	{
		this.key = key;
		Items = items;
	}

	public T0 Key
	{
		get
		{
			return key;
		}
	}
	
	public virtual int Count
	{
		get
		{
			if (CachedCount >= 0)
			{
				return CachedCount;
			}
			return CachedCount = Enumerable.Count<T1>(Items);
		}
	}

	public IEnumerator<T1> GetEnumerator()
	{
		return Items.GetEnumerator();
	}
	
	System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
	{
		return GetEnumerator();
	}
}
