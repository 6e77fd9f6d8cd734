/*
 * Base for nodes that add themselves to a doubly linked list kept through a caller-held head
 * reference. The head's Previous points to the tail, so appending needs no separate tail field.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Drawing.Imaging;
using System.Threading;

public abstract class LinkedNode<T0> : ILinkedNode<T0>, IChainNode<T0>, ILinkNodeOps<T0>, IEntryEquality, IEnumerable<T0>, System.Collections.IEnumerable, IModelItem<T0>, IValueHolder2<T0>, IDetachable<T0>, IModelCollection<T0>, IHasThird<T0>, IChainable<T0>, IEnumeratorSource<T0> where T0 : LinkedNode<T0>
{
	private T0 previous;
	
	private T0 next;

	protected LinkedNode(ref T0 head)
	{
		Link(ref head);
	}

	public T0 Previous
	{
		get
		{
			return previous;
		}
		protected set
		{
			previous = value;
		}
	}

	public T0 Next
	{
		get
		{
			return next;
		}
		protected set
		{
			next = value;
		}
	}

	protected void Link(ref T0 head)
	{
		if (head == null)
		{
			// In an empty list this node becomes the head. Its null Previous marks a list with a
			// single node.
			Volatile.Write(ref head, (T0)(object)this);
			return;
		}
		// head.Previous holds the tail. It is null when head is alone, and then head itself is the
		// tail.
		T0 tail = head.Previous ?? head;
		tail.Next = (T0)(object)this;
		Previous = tail;
		head.Previous = (T0)(object)this;
	}

	protected void Splice(ref T0 head, bool clear = false)
	{
		if ((object)this == head)
		{
			if (Previous == null || Next == null)
			{
				head = default;
				return;
			}
			T0 following = this.Next;
			((LinkedNode<T0>)following).Previous = ((following.Next != null) ? Previous : default);
			head = following;
			return;
		}
		else
		{
			// Removing the tail moves the head's tail pointer back to this node's predecessor
			// before unlinking.
			if (Next == null && head != null)
			{
				((LinkedNode<T0>)head).Previous = Previous;
			}
			Detach(clear);
		}
	}

	protected void Detach(bool clear = false)
	{
		if (Previous != null)
		{
			Previous.Next = Next;
		}
		if (Next != null)
		{
			Next.Previous = Previous;
		}
		if (clear)
		{
			Next = default;
			Previous = default;
		}
	}
}
