/*
 * Carries no data: every Unit equals every other, the hash is always 0, and the static Equal and
 * NotEqual return constants. Equals(object) is true for any boxed Unit and false for null or any
 * other type.
 */
using System;
using System.Runtime.CompilerServices;

/// <summary>
/// Value type with a single value; all instances are equal.
/// </summary>
public struct Unit : IEquatable<Unit>
{
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public bool Equals(Unit other)
    {
        return true;
    }

    public override bool Equals(object? obj)
    {
        return obj is Unit;
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public override int GetHashCode()
    {
        return 0;
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static bool Equal(Unit left, Unit right)
    {
        return true;
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static bool NotEqual(Unit left, Unit right)
    {
        return false;
    }
}
