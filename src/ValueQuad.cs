/*
 * Mutable group of four values with a cascading change-detecting setter, text formatting and
 * structural equality based on each type's default comparer. SetAll compares the parts in order,
 * and after the first difference it writes every later part without comparing. Hashing folds the
 * four hashes in the same order in which Equals compares the fields.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.Json.Serialization;

public struct ValueQuad<T0, T1, T2, T3> : IEquatable<ValueQuad<T0, T1, T2, T3>>
{
    private T0? first;
    private T1? second;
    private T2? third;
    private T3? fourth;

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

    [JsonPropertyName("")]
    public T2? Third
    {
        readonly get => third;
        set => third = value;
    }

    [JsonPropertyName("")]
    public T3? Fourth
    {
        readonly get => fourth;
        set => fourth = value;
    }

    /// <summary>
    /// Example: current (1, 2, 3, 4) with (1, 9, 3, 4). First matches and is kept. Second differs
    /// and is written, which sets changed, so Third and Fourth are then written without comparing
    /// and true is returned. Equal input writes nothing and returns false.
    /// </summary>
    public bool SetAll(T0? newFirst, T1? newSecond, T2? newThird, T3? newFourth)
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

        if (changed
            || !EqualityComparer<T2>.Default.Equals(Third, newThird))
        {
            Third = newThird;
            changed = true;
        }

        if (changed
            || !EqualityComparer<T3>.Default.Equals(Fourth, newFourth))
        {
            Fourth = newFourth;
            changed = true;
        }

        return changed;
    }

    /// <summary>
    /// Produces text such as "ValueQuad { First = 1, Second = 2, Third = 3, Fourth = 4 }"; a null
    /// part appends nothing after its equals sign.
    /// </summary>
    public override string ToString()
    {
        StringBuilder builder = new StringBuilder();
        builder.Append(nameof(ValueQuad<T0, T1, T2, T3>));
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
        builder.Append(", Third = ");
        builder.Append(Third);
        builder.Append(", Fourth = ");
        builder.Append(Fourth);
        return true;
    }

    public static bool IsNotEqual(ValueQuad<T0, T1, T2, T3> left, ValueQuad<T0, T1, T2, T3> right)
        => !IsEqual(left, right);

    public static bool IsEqual(ValueQuad<T0, T1, T2, T3> left, ValueQuad<T0, T1, T2, T3> right)
        => left.Equals(right);

    /// <summary>
    /// Each step multiplies the running hash by the same constant before adding the next part, so
    /// swapping two values usually changes the hash.
    /// </summary>
    public override int GetHashCode()
        => ((EqualityComparer<T0>.Default.GetHashCode(first!) * -1521134295
            + EqualityComparer<T1>.Default.GetHashCode(second!)) * -1521134295
            + EqualityComparer<T2>.Default.GetHashCode(third!)) * -1521134295
            + EqualityComparer<T3>.Default.GetHashCode(fourth!);

    public override bool Equals(object? obj)
        => obj is ValueQuad<T0, T1, T2, T3> other && Equals(other);

    /// <summary>
    /// Stops at the first unequal part, comparing the fields in order.
    /// </summary>
    public bool Equals(ValueQuad<T0, T1, T2, T3> other)
        => EqualityComparer<T0>.Default.Equals(first, other.first)
            && EqualityComparer<T1>.Default.Equals(second, other.second)
            && EqualityComparer<T2>.Default.Equals(third, other.third)
            && EqualityComparer<T3>.Default.Equals(fourth, other.fourth);
}
