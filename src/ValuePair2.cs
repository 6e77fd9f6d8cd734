/*
 * Mutable pair of values with change-detecting setters, text formatting and structural equality
 * based on default comparers. SetBoth writes as soon as either part differs, TrySetBoth writes
 * only when both differ, and Assign and Clear write without comparing. DiffersFrom and BothDiffer
 * are the "or" and "and" forms of the same per-part comparison.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.Json.Serialization;

public struct ValuePair2<T0, T1> : IEquatable<ValuePair2<T0, T1>>
{
    private T0? first;
    private T1? second;

    [JsonPropertyName("")]
    public T0? First
    {
        readonly get => first;
        set => first = value;
    }

    [JsonPropertyName("")]
    public T1? Second
    {
        readonly get => second;
        set => second = value;
    }

    /// <summary>
    /// Once First has changed, Second is assigned without being compared; otherwise Second is
    /// written only if it differs. The result is true when at least one write happened.
    /// </summary>
    public bool SetBoth(T0? newFirst, T1? newSecond)
    {
        var changed = false;

        if (!EqualityComparer<T0>.Default.Equals(First, newFirst))
        {
            First = newFirst;
            changed = true;
        }

        if (changed
            || !EqualityComparer<T1>.Default.Equals(Second, newSecond))
        {
            Second = newSecond;
            changed = true;
        }

        return changed;
    }

    public bool TrySetBoth(T0? newFirst, T1? newSecond)
    {
        // Relies on BothDiffer, so when only one part differs the pair is left untouched and false
        // is returned; for example, current (1, "a") with (2, "a") returns false.
        if (!BothDiffer(newFirst, newSecond)) return false;
        First = newFirst;
        Second = newSecond;
        return true;
    }

    public bool DiffersFrom(T0? otherFirst, T1? otherSecond)
        => !EqualityComparer<T0>.Default.Equals(First, otherFirst) || !EqualityComparer<T1>.Default.Equals(Second, otherSecond);

    public bool BothDiffer(T0? otherFirst, T1? otherSecond)
        => !EqualityComparer<T0>.Default.Equals(First, otherFirst) && !EqualityComparer<T1>.Default.Equals(Second, otherSecond);

    public void Assign(T0? newFirst, T1? newSecond)
    {
        First = newFirst;
        Second = newSecond;
    }

    public void Clear()
    {
        First = default;
        Second = default;
    }

    /// <summary>
    /// Produces text such as "ValuePair2 { First = 1, Second = 2 }".
    /// </summary>
    public override string ToString()
    {
        StringBuilder builder = new StringBuilder();
        builder.Append(nameof(ValuePair2<T0, T1>));
        builder.Append(" { ");
        if (AppendMembers(builder))
            builder.Append(' ');
        builder.Append('}');
        return builder.ToString();
    }

    private bool AppendMembers(StringBuilder builder)
    {
        builder.Append("First = ");
        builder.Append(First);
        builder.Append(", Second = ");
        builder.Append(Second);
        return true;
    }

    public static bool IsNotEqual(ValuePair2<T0, T1> left, ValuePair2<T0, T1> right)
        => !IsEqual(left, right);

    public static bool IsEqual(ValuePair2<T0, T1> left, ValuePair2<T0, T1> right)
        => left.Equals(right);

    /// <summary>
    /// Combines both default-comparer hashes, so pairs that are equal under Equals hash alike.
    /// </summary>
    public override int GetHashCode()
        => EqualityComparer<T0>.Default.GetHashCode(first!) * -1521134295 + EqualityComparer<T1>.Default.GetHashCode(second!);

    public override bool Equals(object? obj)
        => obj is ValuePair2<T0, T1> other && Equals(other);

    public bool Equals(ValuePair2<T0, T1> other)
        => EqualityComparer<T0>.Default.Equals(first, other.first) && EqualityComparer<T1>.Default.Equals(second, other.second);
}
