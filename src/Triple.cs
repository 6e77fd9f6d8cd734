/*
 * Holds three values of one type, exposing the second as Current and the last two together as a
 * Pair through Tail. Equality checks all three elements with the default comparer of T, but the
 * hash uses only the second element. Tuple conversion keeps the order first, second, third. Static
 * interface members route to GetEmpty and FromTuple.
 */
using System;
using System.Numerics;
using System.Runtime.CompilerServices;

/// <summary>
/// Immutable triple of values of the same type.
/// </summary>
public struct Triple<T> :
    IDefaultable<Triple<T>>,
    IEquatableValue<T>,
    IEquatable<Triple<T>>,
    IModelCollection<T>,
    IValueHolder2<T>,
    IHasThird<T>,
    ICursor<T>,
    IEqualityOperators<Triple<T>, Triple<T>, bool>,
    IOperationFactory<(T, T, T), Triple<T>>,
    IFromTuple<(T, T, T), Triple<T>>
    where T : IEquatable<T>
{
    /// <summary>
    /// Never assigned, so it is default(Triple&lt;T&gt;) with all three elements at default(T).
    /// </summary>
    private static readonly Triple<T> empty;
    private readonly T first;
    private readonly T second;
    private readonly T third;

    public static Triple<T> GetEmpty()
    {
        return empty;
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public Triple(T first, T second, T third)
    {
        this.first = first;
        this.second = second;
        this.third = third;
    }

    public T First => this.first;

    /// <summary>
    /// Returns the second element, not the first, and also serves as the ICursor&lt;T&gt; Current.
    /// </summary>
    public T Current => this.second;

    bool ICursor<T>.HasCurrent => true;

    /// <summary>
    /// Builds a new Pair from the second and third elements on each access, so Tail.First always
    /// equals Current.
    /// </summary>
    public Pair<T> Tail => new Pair<T>(this.Current, this.Third);

    public T Third => this.third;

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public bool Equals(Triple<T> other)
    {
        // The order of these checks only decides which comparison can short-circuit first; the
        // result is true only when all three elements match.
        return System.Collections.Generic.EqualityComparer<T>.Default.Equals(this.Current, other.Current)
            && System.Collections.Generic.EqualityComparer<T>.Default.Equals(this.Third, other.Third)
            && System.Collections.Generic.EqualityComparer<T>.Default.Equals(this.First, other.First);
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public override int GetHashCode()
    {
        // Only the second element feeds the hash, which stays consistent with Equals because equal
        // triples share it.
        return System.Collections.Generic.EqualityComparer<T>.Default.GetHashCode(this.Current!);
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public override bool Equals(object? obj)
    {
        return obj is Triple<T> other && this.Equals(other);
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static bool Equal(Triple<T> left, Triple<T> right)
    {
        return left.Equals(right);
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static bool NotEqual(Triple<T> left, Triple<T> right)
    {
        return !left.Equals(right);
    }

    public static bool operator ==(Triple<T> left, Triple<T> right) => Equal(left, right);

    public static bool operator !=(Triple<T> left, Triple<T> right) => NotEqual(left, right);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static Triple<T> FromTuple((T, T, T) tuple)
    {
        return new Triple<T>(tuple.Item1, tuple.Item2, tuple.Item3);
    }

    static Triple<T> IDefaultable<Triple<T>>.Default => GetEmpty();

    static Triple<T> IOperationFactory<(T, T, T), Triple<T>>.Create((T, T, T) tuple) => FromTuple(tuple);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static (T, T, T) ToTuple(Triple<T> triple)
    {
        return (triple.First, triple.Current, triple.Third);
    }
}
