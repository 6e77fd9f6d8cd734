/*
 * Builds a string in a caller's buffer or in a pooled array, moving to a larger pooled array
 * whenever an append would overflow. ToStringAndClear and Complete give the text and release the
 * pooled array, and after that the writer is empty.
 */
using System;
using System.Buffers;

/// <summary>
/// Собирает строку в буфере: сначала в заданном (например, на стеке), при нехватке — в арендованном массиве.
/// </summary>
public ref struct SpanWriter
{
    private Span<char> buffer;
    private char[] rented;
    private int length;

    public SpanWriter(Span<char> buffer)
    {
        this.buffer = buffer;
        rented = null;
        length = 0;
    }

    public SpanWriter(int capacity)
    {
        // At least 16 chars are rented, even when the requested capacity is 0.
        rented = ArrayPool<char>.Shared.Rent(Math.Max(capacity, 16));
        buffer = rented;
        length = 0;
    }

    public void Append(char value)
    {
        if (length >= buffer.Length)
            Grow(1);

        buffer[length++] = value;
    }

    public void Append(ReadOnlySpan<char> value)
    {
        if (length + value.Length > buffer.Length)
            Grow(value.Length);

        value.CopyTo(buffer.Slice(length));
        length += value.Length;
    }

    public void Append(string value) => Append(value.AsSpan());

    public void Append(string value, int start, int count) => Append(value.AsSpan(start, count));

    public void WriteChar(char value) => Append(value);

    public void WriteSpan(ReadOnlySpan<char> value) => Append(value);

    public void WriteString(string value) => Append(value.AsSpan());

    public override string ToString() => buffer.Slice(0, length).ToString();

    /// <summary>
    /// Возвращает собранную строку и освобождает буфер.
    /// </summary>
    public string ToStringAndClear()
    {
        string result = ToString();
        Dispose();
        return result;
    }

    /// <inheritdoc cref="ToStringAndClear"/>
    public string Complete() => ToStringAndClear();

    public void Dispose()
    {
        char[] toReturn = rented;
        // Resetting the whole struct makes a second Dispose return nothing and makes ToString give
        // "".
        this = default;

        if (toReturn != null)
            ArrayPool<char>.Shared.Return(toReturn);
    }

    private void Grow(int needed)
    {
        // Example: a 16-char buffer holding 16 chars that needs 1 more grows to max(32, max(17,
        // 64)) = 64, so at least 64 chars are requested.
        char[] next = ArrayPool<char>.Shared.Rent(Math.Max(buffer.Length * 2, Math.Max(length + needed, 64)));
        buffer.Slice(0, length).CopyTo(next);

        // Only pooled arrays go back to the pool. A caller's span, such as stack memory, is just
        // dropped.
        if (rented != null)
            ArrayPool<char>.Shared.Return(rented);

        rented = next;
        buffer = next;
    }
}
