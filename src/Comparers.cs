/*
 * Adapters for comparers and equality comparers. Some are thin wrappers over delegates. Others
 * compare keys obtained through ConverterBase's Converter, using supplied or default key
 * comparers. One treats all values as equal, and one reverses another comparer's order.
 */
using System;
using System.Collections;
using System.Collections.Generic;

public class DelegateComparer<T> : IComparerAdapter<T>, IComparer<T>, IComparer
{
   private readonly Func<T, T, int> compare;

   public DelegateComparer(Func<T, T, int> compare)
   {
      this.compare = compare;
   }

   public int Compare(T x, T y) => compare(x, y);
}

public class DelegateEqualityComparer<T> : IEqualityComparerAdapter<T>, IEqualityComparer<T>, IEqualityComparer
{
   private readonly Func<T, T, bool> equals;
   private readonly Func<T, int> hash;

   public DelegateEqualityComparer(Func<T, T, bool> equals, Func<T, int> hash) => (this.equals, this.hash) = (equals, hash);

   public bool Equals(T x, T y) => equals(x, y);

   public int GetHashCode(T obj) => hash(obj);
}

public sealed class KeySelectorEqualityComparer<T, TKey> : ConverterBase<T, TKey>, IEqualityComparerAdapter<T>, IEqualityComparer<T>, IEqualityComparer
{
   private readonly IEqualityComparer<TKey> comparer;

   public KeySelectorEqualityComparer(Func<T, TKey> selector, IEqualityComparer<TKey> comparer = null) : base(selector)
   {
      // A null comparer falls back to EqualityComparer<TKey>.Default, so callers may omit it.
      this.comparer = comparer ?? EqualityComparer<TKey>.Default;
   }

   public bool Equals(T x, T y) => comparer.Equals(Converter(x), Converter(y));

   public int GetHashCode(T obj)
   {
      // A null key hashes to 0 and is never passed to the key comparer, so all items with null
      // keys share one hash. This agrees with Equals, which sees two null keys as equal under the
      // default comparer.
      TKey key = Converter(obj);
      if (key != null)
         return comparer.GetHashCode(key);

      return 0;
   }
}

public sealed class KeySelectorComparer<T, TKey> : ConverterBase<T, TKey>, IComparerAdapter<T>, IComparer<T>, IComparer
{
   private readonly IComparer<TKey> comparer;

   public KeySelectorComparer(Func<T, TKey> selector, IComparer<TKey> comparer = null) : base(selector)
   {
      this.comparer = comparer ?? Comparer<TKey>.Default;
   }

   public int Compare(T x, T y) => comparer.Compare(Converter(x), Converter(y));
}

public sealed class KeySelectorFullComparer<T, TKey> : ConverterBase<T, TKey>, IFullComparerAdapter<T>,
   IEqualityComparerAdapter<T>, IEqualityComparer<T>, IEqualityComparer,
   IComparerAdapter<T>, IComparer<T>, IComparer
{
   private readonly IEqualityComparer<TKey> equalityComparer;
   private readonly IComparer<TKey> comparer;

   public KeySelectorFullComparer(Func<T, TKey> selector, IEqualityComparer<TKey> equalityComparer = null, IComparer<TKey> comparer = null) : base(selector)
   {
      // Equality and ordering use separate key comparers, and each is replaced by its own default
      // independently when null.
      this.equalityComparer = equalityComparer ?? EqualityComparer<TKey>.Default;
      this.comparer = comparer ?? Comparer<TKey>.Default;
   }

   public bool Equals(T x, T y) => equalityComparer.Equals(Converter(x), Converter(y));

   public int GetHashCode(T obj)
   {
      TKey key = Converter(obj);
      if (key != null)
         return equalityComparer.GetHashCode(key);

      return 0;
   }

   public int Compare(T x, T y) => comparer.Compare(Converter(x), Converter(y));
}

/// <summary>
/// Treats every pair of values as equal: Compare is always 0, Equals is always true and every hash
/// is 0. A sort therefore leaves all items tied, and a hash set that uses it holds at most one
/// item.
/// </summary>
public struct NeutralComparer<T> : IFullComparerAdapter<T>,
   IEqualityComparerAdapter<T>, IEqualityComparer<T>, IEqualityComparer,
   IComparerAdapter<T>, IComparer<T>, IComparer,
   ISingleton<NeutralComparer<T>>
{
   private static readonly NeutralComparer<T> instance;

   /// <summary>
   /// The static field is never assigned, so Default is the zero-initialized struct, which carries
   /// no state anyway.
   /// </summary>
   public static NeutralComparer<T> Default => instance;

   public override string ToString() => Strings.Lookup("");

   public int Compare(T x, T y) => 0;

   public bool Equals(T x, T y) => true;

   public int GetHashCode(T obj) => 0;

   public bool Equals(object x, object y) => true;

   public int GetHashCode(object obj) => 0;

   public int Compare(object x, object y) => 0;

   public override bool Equals(object obj) => obj is NeutralComparer<T>;

   public override int GetHashCode() => 0;

   public static bool AreEqual(NeutralComparer<T> left, NeutralComparer<T> right) => true;

   public static bool AreNotEqual(NeutralComparer<T> left, NeutralComparer<T> right) => false;
}

public struct ReverseComparer<T> : IComparerAdapter<T>, IComparer<T>, IComparer
{
   private readonly IComparer<T> inner;

   public ReverseComparer(IComparer<T> inner)
   {
      this.inner = inner;
   }

   /// <summary>
   /// Falls back to Comparer&lt;T&gt;.Default when no inner comparer was given, including for a
   /// default-constructed struct.
   /// </summary>
   public IComparer<T> InnerComparer => inner ?? Comparer<T>.Default;

   /// <summary>
   /// Swapping the arguments inverts the order. With the default comparer, Compare(1, 2) becomes
   /// Compare(2, 1), which is positive, so 2 sorts before 1.
   /// </summary>
   public int Compare(T x, T y) => InnerComparer.Compare(y, x);
}
