/*
 * Specializes BaseMap by supplying the concrete dictionary types it builds from a sequence of
 * triples.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Drawing.Imaging;

public class TripleKeyMap<T0, T1, T2> : BaseMap<T0, T1, T2, Dictionary<T0, T2>, Dictionary<T0, T1>, Dictionary<T1, T0>>
{
	/// <summary>
	/// The first factory builds a dictionary from T0 to T2 using the comparer it is given. The
	/// second builds a ReverseDictionary over T1 and T0 and passes its two comparers to it in
	/// reverse order.
	/// </summary>
	public TripleKeyMap(IEnumerable<(T0, T1, T2)> entries, IEqualityComparer<T0> keyComparer = null, IEqualityComparer<T1> valueComparer = null)
		: base(
			new Func<IEnumerable<KeyValuePair<T0, T2>>, IEqualityComparer<T0>, Dictionary<T0, T2>>((pairs, comparer) => new Dictionary<T0, T2>(pairs, comparer)),
			new Func<IEnumerable<KeyValuePair<T0, T1>>, IEqualityComparer<T0>, IEqualityComparer<T1>, BidirectionalMap<T1, T0, Dictionary<T1, T0>, Dictionary<T0, T1>>>((pairs, firstComparer, secondComparer) => new ReverseDictionary<T1, T0>(pairs, secondComparer, firstComparer)),
			entries, keyComparer, valueComparer)
	{
	}
}
