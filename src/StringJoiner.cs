using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

/// <summary>
/// Joining items into text, and small span helpers.
/// </summary>
public static partial class StringJoiner
{
    /// <summary>The items (through <paramref name="format"/>, else their <c>ToString</c>) separated by <paramref name="separator"/>; empty for none.</summary>
    public static string Join<T>(IEnumerable<T> items, string separator, Func<T, string> format = null)
        => items is null ? "" : string.Join(separator, format is null ? items.Select(static i => i?.ToString()) : items.Select(format));

    public static string rsz<T>(IEnumerable<T> items, string separator, Func<T, string> format = null)
        => Join(items, separator, format);

    public static int Count<T>(ReadOnlySpan<T> items, Func<T, bool> predicate)
    {
        int count = 0;
        foreach (T item in items)
        {
            if (predicate(item))
                count++;
        }
        return count;
    }

    /// <summary>Copies <paramref name="source"/> into <paramref name="target"/>, as far as it goes; how many were copied.</summary>
    public static int CopyTo<T>(IEnumerable<T> source, Span<T> target)
    {
        int i = 0;
        foreach (T item in source)
        {
            if (i == target.Length)
                break;
            target[i++] = item;
        }
        return i;
    }

    public static ReadOnlySpan<T> SliceFrom<T>(T[] items, int start) => items.AsSpan(start);

    public static ReadOnlySpan<T> AsReadOnlySpan<T>(Span<T> items) => items;

    public static ReadOnlySpan<T> ToReadOnlySpan<T>(T[] items, int start, int length) => items.AsSpan(start, length);

    public static ReadOnlySpan<T> SliceReadOnly<T>(Span<T> items, int start, int length) => items.Slice(start, length);

    /// <summary>Address of the first element; the span must be fixed (stack or pinned memory).</summary>
    public static unsafe IntPtr GetPointer<T>(Span<T> items) => (IntPtr)Unsafe.AsPointer(ref MemoryMarshal.GetReference(items));
}
