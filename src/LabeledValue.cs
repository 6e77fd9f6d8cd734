/*
 * Pairs a value with an optional label string. When the label is not null, it is applied to the
 * value through the label's F method during rendering. Equality and hashing cover both the value
 * and the label, so the same value under two labels gives two distinct keys.
 */
using System;
using System.Collections.Generic;
using System.Text.Json.Serialization;

public struct LabeledValue<T0> : 
    IEquatableValue<T0>,
    IEquatable<LabeledValue<T0>>
{
    public static LabeledValue<T0> Empty
    {
        get
        {
            // Each access builds a new instance holding default(T0), for example false or 0.
            return new(default(T0), Strings.Lookup(""));
        }
    }

    public LabeledValue(T0 Value, string? Label = null)
    {
        this.Value = Value;
        this.Label = Label;
    }

    [JsonPropertyName("")]
    public T0 Value
    {
        get;
        init;
    }

    [JsonPropertyName("")]
    public string? Label
    {
        get;
        init;
    }

    public override string ToString()
    {
        // The label takes priority. Without one, the value's own ToString is used, and a null
        // value gives "".
        return Label?.F(Value) ?? Value?.ToString() ?? "";
    }

    public string FormatWith(string format, IFormatProvider provider = null)
    {
        // Values that are not IFormattable ignore format and provider and fall back to ToString.
        // Otherwise the formatted text is what goes through the label.
        if (Value is not IFormattable formattable)
        {
            return ToString();
        }
        return Label?.F(formattable.ToString(format, provider)) ?? formattable.ToString(format, provider) ?? "";
    }

    public void Deconstruct(out T0 Value, out string? Label)
    {
        Value = this.Value;
        Label = this.Label;
    }

    public static T0 GetValue(LabeledValue<T0> me)
    {
        return me.Value;
    }

    public static LabeledValue<T0> Create(T0 V)
    {
        return new(V);
    }

    public static LabeledValue<T0> FromTuple((T0 V , string? n) Me)
    {
        return new(Me.V, Me.n);
    }

    public static bool IsNotEqual(LabeledValue<T0> left, LabeledValue<T0> right)
    {
        return !IsEqual(left, right);
    }

    public static bool IsEqual(LabeledValue<T0> left, LabeledValue<T0> right)
    {
        return left.Equals(right);
    }

    public override int GetHashCode()
    {
        // Combines both fields the same way Equals compares them, so equal values get equal
        // hashes. A null label hashes as 0.
        return EqualityComparer<T0>.Default.GetHashCode(Value) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Label);
    }

    public override bool Equals(object @object)
    {
        return @object is LabeledValue<T0> level && Equals(level);
    }

    public bool Equals(LabeledValue<T0> other)
    {
        // Labels compare by ordinal string equality, so (false, null) and (false, "x") are not
        // equal.
        return EqualityComparer<T0>.Default.Equals(Value, other.Value) &&
               EqualityComparer<string>.Default.Equals(Label, other.Label);
    }
}
