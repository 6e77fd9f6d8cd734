/*
 * A grouping over a read-only list that adds indexed access and reads Count directly from the list
 * instead of enumerating and caching it.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Drawing.Imaging;
using System.Linq;

public class IndexedGrouping<T0, T1> : Grouping<T0, T1>, IGrouping<T0, T1>, IGrouping2<T0, T1>, IReadOnlyList<T1>
{
	public IndexedGrouping(T0 key, IReadOnlyList<T1> items) : base(key, items)
	{
	}
	
	public T1 this[int index]
	{
		get
		{
			// The cast holds because the constructor accepts only an IReadOnlyList.
			return ((IReadOnlyList<T1>)Items)[index];
		}
	}

	public override int Count
	{
		get
		{
			return ((IReadOnlyCollection<T1>)Items).Count;
		}
	}
}
