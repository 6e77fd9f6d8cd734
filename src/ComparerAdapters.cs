/*
 * Each interface supplies the non-generic member of a standard comparison contract as a default
 * implementation. That implementation forwards to the generic member when the object argument is
 * of type T, so implementers write only the typed method.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

/// <summary>
/// Реализует нетипизированный <see cref="IComparable"/> через типизированный.
/// </summary>
public interface IComparableAdapter<in T> : IComparable<T>, IComparable
{
    int IComparable.CompareTo(object obj)
    {
        if (obj is T other)
            return ((IComparable<T>)this).CompareTo(other);
        // Any value not of type T, including null, makes this instance compare as smaller.
        return -1;
    }
}

/// <summary>
/// Реализует нетипизированный <see cref="IEqualityComparer"/> через типизированный.
/// </summary>
public interface IEqualityComparerAdapter<in T> : IEqualityComparer<T>, IEqualityComparer
{
    bool IEqualityComparer.Equals(object x, object y)
    {
        if (x is null && y is null)
            return true;
        if (x == y)
            return true;
        if (x is T left && y is T right)
            return ((IEqualityComparer<T>)this).Equals(left, right);
        return false;
    }

    int IEqualityComparer.GetHashCode(object obj)
    {
        if (obj is T value)
            return ((IEqualityComparer<T>)this).GetHashCode(value);
        // Non-T objects hash by identity, which matches the reference-only equality they get in
        // Equals; null hashes to 0.
        if (obj is not null)
            return RuntimeHelpers.GetHashCode(obj);
        return 0;
    }
}

/// <summary>
/// Реализует нетипизированный <see cref="IComparer"/> через типизированный.
/// </summary>
public interface IComparerAdapter<in T> : IComparer<T>, IComparer
{
    int IComparer.Compare(object x, object y)
    {
        if (x is null && y is null)
            return 0;
        // Values not of type T sort after those of type T and tie with each other.
        if (x is not T left)
            return y is T ? 1 : 0;
        if (y is not T right)
            return -1;
        return ((IComparer<T>)this).Compare(left, right);
    }
}
