using System;
using System.Collections.Generic;
using System.Numerics;

public static partial class CoreUtilities
{
    /// <summary>
    /// Индексы диапазона внутри строки: первый, последний (включительно) и длина.
    /// </summary>
    public static bool TryResolveStringRange<T>(ref IndexRange<T> range, string text, out int start, out int end, out int length) where T : struct, IBinaryInteger<T>
        => range.TryResolve(text?.Length ?? 0, out start, out end, out length);

    /// <inheritdoc cref="TryResolveStringRange"/>
    public static bool TryGetStringBounds<T>(ref IndexRange<T> range, string text, out int start, out int end, out int length) where T : struct, IBinaryInteger<T>
        => range.TryResolve(text?.Length ?? 0, out start, out end, out length);

    /// <summary>
    /// Индексы диапазона внутри списка.
    /// </summary>
    public static bool TryResolveListRange<T, TItem, TList>(ref IndexRange<T> range, TList values, out int start, out int end, out int length)
        where T : struct, IBinaryInteger<T> where TList : IReadOnlyList<TItem>
        => range.TryResolve(values?.Count ?? 0, out start, out end, out length);

    /// <inheritdoc cref="TryResolveListRange"/>
    public static bool TryGetListBounds<T, TItem>(ref IndexRange<T> range, IReadOnlyList<TItem> values, out int start, out int end, out int length)
        where T : struct, IBinaryInteger<T>
        => range.TryResolve(values?.Count ?? 0, out start, out end, out length);

    /// <summary>
    /// Индексы диапазона внутри массива.
    /// </summary>
    public static bool SequenceExists<T, TItem>(ref IndexRange<T> range, TItem[] values, out int start, out int end, out int length)
        where T : struct, IBinaryInteger<T>
        => range.TryResolve(values?.Length ?? 0, out start, out end, out length);

    /// <inheritdoc cref="SequenceExists"/>
    public static bool TryGetArrayBounds<T, TItem>(ref IndexRange<T> range, TItem[] values, out int start, out int end, out int length)
        where T : struct, IBinaryInteger<T>
        => range.TryResolve(values?.Length ?? 0, out start, out end, out length);

    /// <inheritdoc cref="SequenceExists"/>
    public static bool TryResolveRange<T, TItem>(in IndexRange<T> range, TItem[] values, out int start, out int end, out int length)
        where T : struct, IBinaryInteger<T>
        => range.TryResolve(values?.Length ?? 0, out start, out end, out length);

    /// <summary>
    /// Индексы диапазона внутри span.
    /// </summary>
    public static bool TryResolveSpanRange<T, TItem>(in IndexRange<T> range, ReadOnlySpan<TItem> values, out int start, out int end, out int length)
        where T : struct, IBinaryInteger<T>
        => range.TryResolve(values.Length, out start, out end, out length);
}
