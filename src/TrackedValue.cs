/*
 * Holds one value with an optional comparer and reports whether an assignment changes it.
 * SetIfChanged and ReplaceValue compare using Comparer, or the default comparer when none is set,
 * and write only when the values differ; SetValue and Clear write without comparing. Equality and
 * hashing use the default comparer on the value and also require an equal comparer.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.Json.Serialization;

public struct TrackedValue<T0> : IEquatable<TrackedValue<T0>>
{
    private T0? value;
    private IEqualityComparer<T0>? comparer;

    public TrackedValue(T0? value, IEqualityComparer<T0>? comparer = null)
    {
        this.value = value;
        this.comparer = comparer;
    }

    [JsonPropertyName("")]
    public T0? Value
    {
        readonly get => value;
        set => this.value = value;
    }

    public IEqualityComparer<T0>? Comparer => comparer;

    public bool SetIfChanged(T0? newValue)
    {
        if (!(Comparer ?? EqualityComparer<T0>.Default).Equals(Value, newValue))
        {
            Value = newValue;
            return true;
        }

        return false;
    }

    /// <summary>
    /// previous receives the old value whether or not the write happens.
    /// </summary>
    public bool ReplaceValue(T0? newValue, out T0? previous)
    {
        previous = Value;
        if (!(Comparer ?? EqualityComparer<T0>.Default).Equals(Value, newValue))
        {
            Value = newValue;
            return true;
        }

        return false;
    }

    public void SetValue(T0? newValue)
        => Value = newValue;

    public void Clear()
        => Value = default;

    public override string ToString()
    {
        StringBuilder builder = new StringBuilder();
        builder.Append(nameof(TrackedValue<T0>));
        builder.Append(" { ");
        if (AppendMembers(builder))
            builder.Append(' ');
        builder.Append('}');
        return builder.ToString();
    }

    private bool AppendMembers(StringBuilder builder)
    {
        builder.Append("Value = ");
        builder.Append(Value);
        builder.Append(", Comparer = ");
        builder.Append(Comparer);
        return true;
    }

    public static bool IsNotEqual(TrackedValue<T0> left, TrackedValue<T0> right)
        => !IsEqual(left, right);

    public static bool IsEqual(TrackedValue<T0> left, TrackedValue<T0> right)
        => left.Equals(right);

    /// <summary>
    /// Both fields feed the hash, so equal values with different comparers usually hash apart. The
    /// default comparer gives null a hash of zero.
    /// </summary>
    public override int GetHashCode()
        => EqualityComparer<T0>.Default.GetHashCode(value!) * -1521134295 + EqualityComparer<IEqualityComparer<T0>>.Default.GetHashCode(comparer!);

    public override bool Equals(object? obj)
        => obj is TrackedValue<T0> other && Equals(other);

    /// <summary>
    /// Values are compared with the default comparer, not with Comparer.
    /// </summary>
    public bool Equals(TrackedValue<T0> other)
        => EqualityComparer<T0>.Default.Equals(value, other.value) && EqualityComparer<IEqualityComparer<T0>>.Default.Equals(comparer, other.comparer);
}
