/*
 * Holds two values of one type and exposes them in several interface forms: named properties,
 * tuple-style Item1 and Item2, an ITuple indexer, a cursor over the first element, and span
 * copying. Equality compares both elements with the default comparer of T, but the hash uses only
 * the first element. Static interface members route to GetEmpty and FromTuple, so generic code
 * constrained on those interfaces builds pairs the same way direct callers do.
 */
using System;
using System.Numerics;
using System.Runtime.CompilerServices;

/// <summary>
/// Immutable pair of values of the same type.
/// </summary>
public struct Pair<T> :
    IDefaultable<Pair<T>>,
    IEquatableValue<T>,
    IEquatable<Pair<T>>,
    IDoubleTuple<T>,
    ITuplePair<T, T>,
    ITuple,
    IKeyed3<T, T>,
    IElementList<T>,
    IArity,
    ISpanCounter<T>,
    IValueHolder2<T>,
    ICursor<T>,
    IEqualityOperators<Pair<T>, Pair<T>, bool>,
    IOperationFactory<(T, T), Pair<T>>,
    IFromTuple<(T, T), Pair<T>>
    where T : IEquatable<T>
{
    /// <summary>
    /// Never assigned, so it is default(Pair&lt;T&gt;) with both elements at default(T); GetEmpty
    /// and IDefaultable.Default both return it.
    /// </summary>
    private static readonly Pair<T> empty;
    private readonly T first;
    private readonly T second;

    public static Pair<T> GetEmpty()
    {
        return empty;
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public Pair(T first, T second)
    {
        this.first = first;
        this.second = second;
    }

    public T First => this.first;

    T ITuplePair<T, T>.Item1 => this.First;

    /// <summary>
    /// The cursor view sees only the first element and always reports that a current item exists.
    /// </summary>
    T ICursor<T>.Current => this.First;

    bool ICursor<T>.HasCurrent => true;

    public T Second => this.second;

    T ITuplePair<T, T>.Item2 => this.Second;

    int ITuple.Length => 2;

    object? ITuple.this[int index]
    {
        get
        {
            // Index 0 maps to First and index 1 to Second; any other index returns null rather
            // than throwing.
            switch (index)
            {
                case 1:
                    return this.Second;
                case 0:
                    return this.First;
            }

            return null;
        }
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public bool Equals(Pair<T> other)
    {
        return System.Collections.Generic.EqualityComparer<T>.Default.Equals(this.First, other.First) && System.Collections.Generic.EqualityComparer<T>.Default.Equals(this.Second, other.Second);
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public override int GetHashCode()
    {
        // Hashing only First stays consistent with Equals, because equal pairs share First; pairs
        // that differ only in Second get the same hash but still compare unequal.
        return System.Collections.Generic.EqualityComparer<T>.Default.GetHashCode(this.First!);
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public override bool Equals(object? obj)
    {
        return obj is Pair<T> other && this.Equals(other);
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static bool Equal(Pair<T> left, Pair<T> right)
    {
        return left.Equals(right);
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static bool NotEqual(Pair<T> left, Pair<T> right)
    {
        return !left.Equals(right);
    }

    public static bool operator ==(Pair<T> left, Pair<T> right) => Equal(left, right);

    public static bool operator !=(Pair<T> left, Pair<T> right) => NotEqual(left, right);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static Pair<T> FromTuple((T, T) tuple)
    {
        return new Pair<T>(tuple.Item1, tuple.Item2);
    }

    static Pair<T> IDefaultable<Pair<T>>.Default => GetEmpty();

    static Pair<T> IOperationFactory<(T, T), Pair<T>>.Create((T, T) tuple) => FromTuple(tuple);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static (T, T) ToTuple(Pair<T> pair)
    {
        return (pair.First, pair.Second);
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public bool TryCopyTo(Span<T> destination, out int written)
    {
        written = 0;
        // A destination shorter than two is left untouched, and the method reports false with
        // written at 0. For example, a length-1 span fails, while a length-3 span receives both
        // elements at indexes 0 and 1 and written becomes 2.
        if (destination.Length < 2)
        {
            return false;
        }

        destination[0] = this.First;
        destination[1] = this.Second;
        written = 2;
        return true;
    }
}
