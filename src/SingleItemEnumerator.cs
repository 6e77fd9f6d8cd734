/*
 * Enumerates exactly one item. The first MoveNext returns true and marks the item consumed, and
 * later calls return false until Reset clears the flag.
 */
using System.Collections;
using System.Collections.Generic;

public struct SingleItemEnumerator<T> : IEnumerable<T>, IEnumerator<T>
{
   private readonly T item;
   private bool consumed;

   public SingleItemEnumerator(T item)
   {
      consumed = false;
      this.item = item;
   }

   IEnumerator<T> IEnumerable<T>.GetEnumerator() => this;

   IEnumerator IEnumerable.GetEnumerator() => this;

   /// <summary>
   /// Current returns the item whether or not MoveNext has been called.
   /// </summary>
   public T Current => item;

   object IEnumerator.Current => Current;

   public bool MoveNext()
   {
      if (!consumed)
         return consumed = true;

      return false;
   }

   public void Reset() => consumed = false;

   public void Dispose()
   {
   }
}
