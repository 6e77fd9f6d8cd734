/*
 * A first-in, first-out queue that rejects duplicates. A HashSet records which items are currently
 * queued and a Queue keeps their order. Adding, dequeuing and clearing update both together, so an
 * item can be queued again once it has been dequeued.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Drawing.Imaging;
using System.Linq;
using System.Runtime.CompilerServices;

public sealed class UniqueQueue<T0> : IQueue<T0>, IEmptiableCollection<T0>, ICollection<T0>, IEnumerable<T0>, System.Collections.IEnumerable, IReadOnlyCollection<T0>, ICollectionSink<T0>, IComposable, IAppendable<T0>, ISearchable<T0>, IRange<T0>, IMovable<T0>, IFactory<T0>
{
	private readonly HashSet<T0> set;
	
	private readonly Queue<T0> queue;

	public UniqueQueue(IEqualityComparer<T0> comparer = null)
	{
		set = new HashSet<T0>(comparer);
		queue = new Queue<T0>();
	}
	
	public int Count
	{
		get
		{
			return set.Count;
		}
	}
	
	public bool IsReadOnly
	{
		get
		{
			return false;
		}
	}
	
	public void Clear()
	{
		queue.Clear();
		set.Clear();
	}

	public void TrimExcess()
	{
		queue.TrimExcess();
		set.TrimExcess();
	}
	
	public bool Contains(T0 item)
	{
		return set.Contains(item);
	}
	
	public bool TryEnqueue(T0 item)
	{
		// HashSet.Add returns false for an item already queued, as judged by the comparer. A
		// second TryEnqueue(x) before x is dequeued therefore leaves the queue unchanged.
		if (set.Add(item))
		{
			queue.Enqueue(item);
			return true;
		}
		return false;
	}

	void IQueue<T0>.Enqueue(T0 item)
	{
		// Duplicates are dropped without notice here, because the Boolean result is discarded.
		TryEnqueue(item);
	}

	public bool TryDequeue(out T0 item)
	{
		if (queue.TryDequeue(out item))
		{
			set.Remove(item);
			return true;
		}
		return false;
	}

	public T0 Produce()
	{
		// Returns the front item without removing it. Queue.Peek throws InvalidOperationException
		// when the queue is empty.
		return queue.Peek();
	}

	public IEnumerator<T0> GetEnumerator()
	{
		return queue.GetEnumerator();
	}

	System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
	{
		return GetEnumerator();
	}
	
	public void CopyTo(T0[] array, int arrayIndex)
	{
		queue.CopyTo(array, arrayIndex);
	}
}
