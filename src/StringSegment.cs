using System;
using System.Runtime.CompilerServices;

/// <summary>
/// A part of a string, kept as the string, the offset of the first char and the length, without copying.
/// The int bounds of the slicing members are read as Tier says: Exclusive/End an end index that is not
/// part of the slice, Inclusive the last index that is, Shared a length.
/// </summary>
public readonly struct StringSegment : IEquatable<StringSegment>
{
    public static readonly StringSegment Empty = default;

    private readonly string _source;
    private readonly int _offset;
    private readonly int _length;

    /// <summary>The part of text from start to its end.</summary>
    public StringSegment(string text, int start)
        : this(text, start, (text?.Length ?? 0) - start, true)
    {
    }

    /// <summary>The part of text from start to end, both included.</summary>
    public StringSegment(string text, int start, int end)
        : this(text, start, end - start + 1, true)
    {
    }

    /// <summary>The part of text of the given length from start.</summary>
    public StringSegment(string text, int start, uint length)
        : this(text, start, (int)Math.Min(length, int.MaxValue), true)
    {
    }

    private StringSegment(string text, int start, int length, bool _)
    {
        text ??= "";
        start = Math.Clamp(start, 0, text.Length);
        _source = text;
        _offset = start;
        _length = Math.Clamp(length, 0, text.Length - start);
    }

    public static StringSegment None => Empty;

    public string Source => _source ?? "";

    public int Offset => _offset;

    public int Length => _length;

    public bool IsEmpty => _length == 0;

    public bool IsZeroLength => _length == 0;

    /// <summary>Index in Source of the first char.</summary>
    public int Start => _offset;

    public int End => _offset + _length - 1;

    public int FirstIndex => _offset;

    /// <summary>Index in Source of the last char.</summary>
    public int LastIndex => _offset + _length - 1;

    public char this[int index] => (uint)index < (uint)_length ? _source[_offset + index] : throw new IndexOutOfRangeException();

    public char LastChar => _length > 0 ? _source[_offset + _length - 1] : '\0';

    public bool IsRooted => System.IO.Path.IsPathRooted(AsSpan());

    public static StringSegment From(string text) => new(text, 0);

    public static StringSegment FromString(string text) => new(text, 0);

    public static StringSegment FromText(string text) => new(text, 0);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public ReadOnlySpan<char> AsSpan() => _source == null ? default : _source.AsSpan(_offset, _length);

    public ReadOnlySpan<char> GetSpan() => AsSpan();

    public static ReadOnlySpan<char> ToSpan(StringSegment segment) => segment.AsSpan();

    public static bool EqualsChar(StringSegment segment, char value) => segment._length == 1 && segment[0] == value;

    public static bool EqualsText(StringSegment segment, string text) => segment.AsSpan().SequenceEqual(text.AsSpan());

    public bool EqualsSpan(ReadOnlySpan<char> other, StringComparison comparison) => AsSpan().Equals(other, comparison);

    public bool EqualsSegment(StringSegment other, StringComparison comparison) => AsSpan().Equals(other.AsSpan(), comparison);

    public bool EndsWith(string value, StringComparison comparison) => AsSpan().EndsWith(value.AsSpan(), comparison);

    /// <summary>Index (in this segment) of the char, searched in count chars from start; -1 when missing.</summary>
    public int IndexOf(char value, int start, int count)
    {
        if (start < 0 || start >= _length)
            return -1;
        int index = AsSpan().Slice(start, Math.Min(count, _length - start)).IndexOf(value);
        return index < 0 ? -1 : index + start;
    }

    public int IndexOfChar(char value, int start, int count) => IndexOf(value, start, count);

    /// <summary>Index (in this segment) of the text, searched in count chars from start; -1 when missing.</summary>
    public int IndexOfSpan(ReadOnlySpan<char> value, int start, int count, StringComparison comparison)
    {
        if (start < 0 || start > _length)
            return -1;
        int index = AsSpan().Slice(start, Math.Min(count, _length - start)).IndexOf(value, comparison);
        return index < 0 ? -1 : index + start;
    }

    public int IndexOfText(string value, int start, int count, StringComparison comparison) => IndexOfSpan(value.AsSpan(), start, count, comparison);

    /// <summary>The slice from start, its other bound read as Tier says.</summary>
    public StringSegment Slice(int start, int bound, Tier mode)
    {
        int length = mode switch
        {
            Tier.Inclusive => bound - start + 1,
            Tier.Shared => bound,
            _ => bound - start,
        };
        if (start < 0 || length < 0 || start + length > _length)
            throw new ArgumentOutOfRangeException(nameof(bound));
        return new StringSegment(_source, _offset + start, length, true);
    }

    public StringSegment SliceByMode(int start, int bound, Tier mode) => Slice(start, bound, mode);

    public StringSegment SliceWithTier(int start, int bound, Tier mode) => Slice(start, bound, mode);

    /// <summary>The slice from start to the end.</summary>
    public StringSegment SliceFrom(int start) => start >= _length ? Empty : new StringSegment(_source, _offset + start, _length - start, true);

    /// <summary>The slice of the given length from offset.</summary>
    public StringSegment SliceOfLength(int offset, int length) => Slice(offset, length, Tier.Shared);

    /// <summary>The slice the range marks in this segment; the whole segment when the range is unset and whole is true.</summary>
    public StringSegment SliceRange(IndexRange<int> range, Tier mode, bool whole)
    {
        if (whole && range.Equals(default(IndexRange<int>)))
            return this;
        return Alphabets.TryResolveRange(ref range, this, out int start, out int end, out _) ? Slice(start, end, Tier.Inclusive) : Empty;
    }

    public override string ToString() => _length == 0 ? "" : _offset == 0 && _length == _source.Length ? _source : _source.Substring(_offset, _length);

    public bool Equals(StringSegment other) => AsSpan().SequenceEqual(other.AsSpan());

    public override bool Equals(object obj) => obj is StringSegment other && Equals(other);

    public override int GetHashCode() => string.GetHashCode(AsSpan());

    /// <summary>Compares segments by their text, ignoring case.</summary>
    public static readonly System.Collections.Generic.IEqualityComparer<StringSegment> IgnoreCase = System.Collections.Generic.EqualityComparer<StringSegment>.Create(
        (left, right) => left.EqualsSegment(right, System.StringComparison.OrdinalIgnoreCase), segment => string.GetHashCode(segment.AsSpan(), System.StringComparison.OrdinalIgnoreCase));

    public static bool operator ==(StringSegment left, StringSegment right) => left.Equals(right);

    public static bool operator !=(StringSegment left, StringSegment right) => !left.Equals(right);
}
