/*
 * Wraps a decimal amount and orders it by comparing the decimals themselves.
 */
using System;

/// <summary>A decimal amount.</summary>
public readonly record struct Quantity(decimal Value) : IComparable<Quantity>
{
    public int CompareTo(Quantity other) => Value.CompareTo(other.Value);
}
