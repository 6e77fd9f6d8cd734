/*
 * Disposal helpers. One runs a delegate, one disposes a fixed snapshot of disposables in order,
 * one does nothing, and a ref struct holds a reference to a caller's counter.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Runtime.CompilerServices;

public sealed class ActionOnDispose : DisposableBase<Action>
{
   public ActionOnDispose(Action action, bool owned = false) : base(action, owned)
   {
   }

   protected override void DisposeCore(bool disposing) => Value?.Invoke();
}

public sealed class DisposableQueue : DisposableBase<ImmutableQueue<IDisposable>>, IEnumerable<IDisposable>, IComposable
{
   public DisposableQueue(bool owned, ReadOnlySpan<IDisposable> items)
      : this(items.ToArray(), owned)
   {
   }

   public DisposableQueue(IEnumerable<IDisposable> items, bool owned = false)
      : base(ImmutableQueue.CreateRange(items), owned)
   {
   }

   protected override void DisposeCore(bool disposing)
   {
      // Items are disposed in the order they were supplied, and null entries are skipped.
      foreach (IDisposable item in Resource)
         item?.Dispose();
   }

   /// <summary>
   /// A null Resource counts as empty, and GetEnumerator then yields nothing.
   /// </summary>
   public bool IsEmpty => Resource?.IsEmpty ?? true;

   public IEnumerator<IDisposable> GetEnumerator()
   {
      if (Resource == null)
         yield break;

      foreach (IDisposable item in Resource)
         yield return item;
   }

   IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
}

public struct NullDisposable : IDisposable
{
   public void Dispose()
   {
   }

   [MethodImpl(MethodImplOptions.AggressiveInlining)]
   public override bool Equals(object obj) => false;

   [MethodImpl(MethodImplOptions.AggressiveInlining)]
   public override int GetHashCode() => 0;

   [MethodImpl(MethodImplOptions.AggressiveInlining)]
   public static bool AreEqual(NullDisposable left, NullDisposable right) => true;

   [MethodImpl(MethodImplOptions.AggressiveInlining)]
   public static bool AreNotEqual(NullDisposable left, NullDisposable right) => false;
}

public ref partial struct CounterScope
{
   /// <summary>
   /// This is a ref field, so the scope refers to the caller's variable itself rather than a copy
   /// of its value. Because it is a ref struct, the scope cannot be boxed or kept on the heap.
   /// </summary>
   private readonly ref int counter;
   private readonly bool flag;
   private readonly Func<bool, bool> callback;

   [MethodImpl(MethodImplOptions.AggressiveInlining)]
   public static CounterScope Create(ref int counter, Func<bool, bool> callback = null, bool flag = false)
      => new CounterScope(ref counter, callback, flag);
}
