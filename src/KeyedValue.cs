/*
 * Pairs a value with a key and treats the key as its identity. Equals, GetHashCode and the static
 * Equal and NotEqual all look only at Key, while ToString shows only Value. Two instances with
 * equal keys but different values therefore compare equal and hash alike.
 */
using System;
using System.Text.Json.Serialization;

/// <summary>
/// Value identified by a key; equality is decided by the key only.
/// </summary>
public struct KeyedValue<TValue, TKey> : IEmitter<TKey>, IEquatableValue<TValue>, IEquatable<KeyedValue<TValue, TKey>>
    where TKey : IEquatable<TKey>, IComparable<TKey>
{
    private readonly TValue value;
    private readonly TKey key;

    public KeyedValue(TValue value, TKey key)
    {
        // Assignment goes through the init accessors, which store into the readonly backing
        // fields.
        this.Value = value;
        this.Key = key;
    }

    [JsonPropertyName("")]
    public TValue Value
    {
        get => this.value;
        init => this.value = value;
    }

    public TKey Key
    {
        get => this.key;
        init => this.key = value;
    }

    public bool Equals(KeyedValue<TValue, TKey> other)
    {
        // Calls Equals on this instance's key, so a null key, as in a default instance with a
        // reference-type key, throws here.
        return this.Key.Equals(other.Key);
    }

    public override string? ToString()
    {
        TValue current = this.Value;
        // A null value yields a null string instead of throwing; a non-nullable value type never
        // takes this branch.
        if (current == null)
        {
            return null;
        }

        return current.ToString();
    }

    public override int GetHashCode()
    {
        return this.Key.GetHashCode();
    }

    public static TValue ValueOf(KeyedValue<TValue, TKey> keyedValue)
    {
        return keyedValue.Value;
    }

    public static bool NotEqual(KeyedValue<TValue, TKey> left, KeyedValue<TValue, TKey> right)
    {
        return !Equal(left, right);
    }

    public static bool Equal(KeyedValue<TValue, TKey> left, KeyedValue<TValue, TKey> right)
    {
        return left.Equals(right);
    }

    public override bool Equals(object? obj)
    {
        return obj is KeyedValue<TValue, TKey> other && this.Equals(other);
    }
}
