/*
 * Default interface members route overlapping collection, enumerator and range members onto a few
 * core ones, so an implementer writes Count, Clear, Remove, Enqueue, Current or MoveTo only once.
 * Chains enumerate from a range's Beginning node and follow each node's Value link. Queues give
 * their head through Produce, and cursors give Head and Current.
 */
using System;
using System.Collections;
using System.Collections.Generic;

public interface IEmptiableCollection<T> : ICollection<T>, IReadOnlyCollection<T>, ICollectionSink<T>, IComposable
{
   new int Count { get; }

   new void Clear();

   new bool Remove(T item);

   int ICollection<T>.Count => Count;

   int IReadOnlyCollection<T>.Count => Count;

   public bool IsEmpty => Count == 0;

   void ICollection<T>.Clear() => Clear();

   void ICollectionSink<T>.Clear() => Clear();

   bool ICollection<T>.Remove(T item) => Remove(item);

   bool ICollectionSink<T>.Remove(T item) => Remove(item);
}

public interface IChainEnumerable<out T> : IEnumerable<T>, IRange<T>, IComposable where T : class, IChainNode<T>
{
   public bool IsEndOfChain => ((IRange<T>)this).Beginning == null;

   private IEnumerator<T> GetChainEnumerator()
   {
      if (((IRange<T>)this).Beginning != null)
         return ((IEnumerable<T>)((IRange<T>)this).Beginning).GetEnumerator();

      return EmptyEnumerator<T>.Instance;
   }

   IEnumerator<T> IEnumerable<T>.GetEnumerator() => GetChainEnumerator();

   IEnumerator IEnumerable.GetEnumerator() => GetChainEnumerator();
}

public interface IQueue<T> : IEmptiableCollection<T>, IAppendable<T>, ISearchable<T>, IRange<T>, IMovable<T>, IFactory<T>
{
   void Enqueue(T item);

   bool TryDequeue(out T item);

   void ICollection<T>.Add(T item) => Enqueue(item);

   /// <summary>
   /// Only the head can be removed. The item must equal Beginning under default equality, and only
   /// then is TryDequeue called; any other item returns false and leaves the queue untouched.
   /// </summary>
   bool IEmptiableCollection<T>.Remove(T item) => EqualityComparer<T>.Default.Equals(((IRange<T>)this).Beginning, item) && TryDequeue(out _);

   T IRange<T>.Beginning
   {
      get
      {
         // An empty queue reports default as its Beginning instead of asking the factory.
         if (((IEmptiableCollection<T>)this).Count <= 0)
            return default;

         return ((IFactory<T>)this).Produce();
      }
   }
}

public interface IChainCursor<T> : IAppendable<T>, IReadOnlyCollection<T>, ISearchable<T>, IRange<T>, IMovable<T>, IFactory<T>,
   ICursor<T>, IModelCollection<T>, IValueHolder2<T>, IHasThird<T>, IEnumeratorSource<T>, IEnumerator<T>
{
   T Head { get; }

   new T Current { get; }

   T Rewind();

   T IRange<T>.Beginning => Head;

   T ICursor<T>.Current => Current;

   T IFactory<T>.Produce() => Current;

   T IEnumerator<T>.Current => Current;

   object IEnumerator.Current => Current;

   void IEnumerator.Reset() => Rewind();

   void IDisposable.Dispose()
   {
   }
}

public interface IIndexedCursor<T> : IChainCursor<T>, IBuffer<T>, IResettable<T>, IReadOnlyList<T>
{
   T MoveTo(int index);

   int Index { get; }

   int IBuffer<T>.Position => Index;

   bool IEnumerator.MoveNext()
   {
      int next = Index + 1;
      // Advances only while the next index is below Count. For example, Count 3 and Index 2 give
      // next 3, so it returns false and the cursor stays where it is.
      if (next < ((IReadOnlyCollection<T>)this).Count)
      {
         MoveTo(next);
         return true;
      }

      return false;
   }
}

public interface IChainNode<T> : ILinkNodeOps<T>, IEntryEquality, IEnumerable<T>, IModelItem<T>, IValueHolder2<T>
   where T : class, IChainNode<T>
{
   private IEnumerator<T> GetNodeEnumerator()
   {
      // The implementing type must be T itself, or this cast throws. Enumeration yields this node
      // first, then follows Value links until one is null, so a circular chain never ends.
      T node = (T)(object)this;
      yield return node;

      while ((node = ((IValueHolder2<T>)node)?.Value) != null)
         yield return node;
   }

   IEnumerator<T> IEnumerable<T>.GetEnumerator() => GetNodeEnumerator();

   IEnumerator IEnumerable.GetEnumerator() => GetNodeEnumerator();
}
