/*
 * Splits, partitions, slices and cuts strings, StringSegment values and character spans around
 * indices, separators or delimiter pairs. Most methods that take an IndexRange first resolve it
 * into a start, end and length, and then work only inside that window. When a separator is
 * missing, the whole input goes to one side of the result, and a flag chooses which side.
 * CutAtFlagged and CutAtLast call CutAt with preset flags, and CutAt hands its window to CutSpanAt
 * for the search and slice.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

public static class Text2 {
    /// <summary>
    /// Clamps instead of throwing: an index at or below zero gives an empty head, and an index at
    /// or past the end gives an empty tail; "abcdef" at 2 gives ("ab", "cdef").
    /// </summary>
    public static (string head, string tail) SplitAtIndex(
        string text,
        int index)
    {
        if (string.IsNullOrEmpty(text))
            return ("", "");
        if (index <= 0)
            return ("", text);
        if (index < text.Length)
            return (text.Substring(0, index), text.Substring(index));
        return (text, "");
    }

    /// <summary>
    /// Head runs from start up to the separator, and tail runs from just after it to end. An empty
    /// side becomes StringSegment.None, and an empty separator counts as missing. For a window over
    /// "a=b" with "=" the result is "a" and "b"; the tail is None whenever it would start past end.
    /// </summary>
    public static (StringSegment head, StringSegment tail) PartitionSpanFirst(
        this StringSegment segment,
        ReadOnlySpan<char> separator,
        StringComparison comparison = StringComparison.Ordinal,
        bool headWhenMissing = true,
        IndexRange<int> range = default)
    {
        if (!Alphabets.TryResolveRange(ref range, segment, out var start, out var end, out var length))
            return (StringSegment.None, StringSegment.None);
        if (!separator.IsEmpty &&
            CoreUtilities.SetAndReturn<int>(segment.IndexOfSpan(separator, start, length, comparison), out var index) >= 0)
            return (index == start ? StringSegment.None : segment.SliceWithTier(start, index - 1, Tier.Inclusive),
                index + separator.Length > end ? StringSegment.None : segment.SliceWithTier(index + separator.Length, end, Tier.Inclusive));
        // With no match, headWhenMissing picks the side that receives the whole range.
        if (!headWhenMissing)
            return (StringSegment.None, segment.SliceRange(range, Tier.Inclusive, true));
        return (segment.SliceRange(range, Tier.Inclusive, true), StringSegment.None);
    }

    public static (StringSegment head, StringSegment tail) PartitionFirst(
        this StringSegment segment,
        string separator,
        StringComparison comparison = StringComparison.Ordinal,
        bool headWhenMissing = true)
    {
        if (segment.IsZeroLength)
            return (StringSegment.None, StringSegment.None);
        // Offsets here are relative to the segment: "key=value" with "=" gives "key" and "value",
        // and "key=" gives a None tail because the tail would start at the segment length.
        if (!string.IsNullOrEmpty(separator) &&
            CoreUtilities.SetAndReturn<int>(segment.IndexOfText(separator, 0, segment.Length, comparison), out var index) >= 0)
            return (index == 0 ? StringSegment.None : segment.SliceByMode(0, index, Tier.Exclusive),
                index + separator.Length >= segment.Length ? StringSegment.None : segment.SliceFrom(index + separator.Length));
        if (!headWhenMissing)
            return (StringSegment.None, segment);
        return (segment, StringSegment.None);
    }

    /// <summary>
    /// Searches backwards, so "a.b.c" with '.' gives ("a.b", "c"); the separator is in neither
    /// part. With ignoreCase, both the separator and each character pass through
    /// Alphabets.FoldSeparatorCase.
    /// </summary>
    public static (string @out, string remain) PartitionLast(
        this string text,
        char separator,
        bool ignoreCase = false,
        bool tailWhenMissing = false)
    {
        if (string.IsNullOrEmpty(text))
            return ("", "");
        if (ignoreCase)
        {
            var wanted = Alphabets.FoldSeparatorCase(separator);
            for (var index = text.Length - 1; index >= 0; index--)
            {
                if (Alphabets.FoldSeparatorCase(text[index]) == wanted)
                    return (text.Substring(0, index), index + 1 < text.Length ? text.Substring(index + 1) : "");
            }
        }
        else
        {
            for (var index = text.Length - 1; index >= 0; index--)
            {
                if (text[index] == separator)
                    return (text.Substring(0, index), index + 1 < text.Length ? text.Substring(index + 1) : "");
            }
        }

        // With no separator, tailWhenMissing decides which element receives the whole text.
        return tailWhenMissing ? ("", text) : (text, "");
    }

    /// <summary>
    /// Splits on the StringExtensions.NewLines separators; null or empty text gives an empty array
    /// rather than one empty entry.
    /// </summary>
    public static string[] SplitWhitespace(this string? text, StringSplitOptions options = StringSplitOptions.None)
        => !string.IsNullOrEmpty(text) ? text.Split(StringExtensions.NewLines, options) : [];

    /// <summary>
    /// Alphabets.IsTwoCharSeparator chooses whether the code becomes a char separator or a string
    /// separator.
    /// </summary>
    public static string[] SplitBy(this string? text, CharacterCode code, StringSplitOptions options = StringSplitOptions.None)
        => string.IsNullOrEmpty(text) ? [] : !Alphabets.IsTwoCharSeparator(code) ? text.Split(ArrayHelpers.WrapInArray<char>(Alphabets.ToSeparatorChar(code)), options) : text.Split(ArrayHelpers.WrapInArray<string>(Alphabets.ToSeparatorText(code)), options);

    public static IReadOnlyList<StringSegment> SplitToList(
        this StringSegment segment,
        ReadOnlySpan<char> separator,
        StringComparison comparison = StringComparison.Ordinal,
        StringSplitOptions options = StringSplitOptions.None)
    {
        // A zero-length segment gives no pieces when any option is set, and one None piece
        // otherwise.
        if (segment.IsZeroLength)
        {
            if (options != StringSplitOptions.None)
                return Array.Empty<StringSegment>();
            return new SingleList<StringSegment>(StringSegment.None);
        }

        if (separator.IsEmpty)
            return new SingleList<StringSegment>(segment);

        var parts = new List<StringSegment>();
        var removeEmpty = (options & StringSplitOptions.RemoveEmptyEntries) != 0;

        // On the ordinal path, each Range from MemoryExtensions.Split becomes an offset and length
        // within the segment; only RemoveEmptyEntries is checked here.
        if (comparison == StringComparison.Ordinal)
        {
            foreach (var part in MemoryExtensions.Split(segment.GetSpan(), separator))
            {
                var (offset, length) = part.GetOffsetAndLength(segment.Length);
                if (removeEmpty && length < 1)
                    continue;
                var piece = segment.SliceOfLength(offset, length);
                parts.Add(piece);
            }
        }

        else
        {
            // Other comparisons search the slice after start, so start is added back to each
            // index. For "a,,b" with ",": index 1 adds "a"; index 2 equals start and adds None
            // only when options is None; the remainder "b" is appended after the loop.
            int start = 0, separatorLength = separator.Length, index;
            do
            {
                index = MemoryExtensions.IndexOf(segment.SliceFrom(start).GetSpan(), separator, comparison);
                if (index <= -1)
                    break;
                index += start;
                if (index > start)
                    parts.Add(segment.SliceWithTier(start, index - 1, Tier.Inclusive));
                else if (options == StringSplitOptions.None && index == start)
                    parts.Add(StringSegment.None);
                start = index + separatorLength;
            }
            while (true);

            parts.Add(segment.SliceFrom(start));
        }

        return parts;
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static StringSegment SliceByRange(this string text, IndexRange<int> range)
    {
        // A covering range returns the whole text; otherwise a failed resolve gives None.
        if (!range.CoversAll)
            return CoreUtilities.TryResolveStringRange<int>(ref range, text, out var start, out var end, out _) ? new StringSegment(text, start, end) : StringSegment.None;
        string? source = text;
        return source == null ? StringSegment.None : StringSegment.FromText(source);
    }

    /// <summary>
    /// If start + length - 1 passes the last index, the call either fails with OutOfRange or falls
    /// back to the segment from start. "hello" with start 1 and length 10 takes that path, while
    /// length 3 does not. Empty text fails or gives None.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static StringSegment SliceByLength(
        this string text,
        int start,
        int length,
        bool throwOnError = false)
        => !StringExtensions.IsEmpty(text) ? start + length - 1 >= text.Length ? throwOnError ? ResultException.Fail<StringSegment>(ResultException.ResultCode.OutOfRange, null) : new StringSegment(text, start) : new StringSegment(text, start, (uint)length) : throwOnError ? ResultException.Fail<StringSegment>(ResultException.ResultCode.OutOfRange, null) : StringSegment.None;

    /// <summary>
    /// Scans the window from left to right. An open that arrives while one is pending is ignored,
    /// and so is a close with no pending open, so nesting is not tracked.
    /// </summary>
    public static StringSegment[] ExtractBetween(
        this string text,
        char open,
        char close,
        Weight2 options = Weight2.None,
        IndexRange<int> range = default,
        int maxCount = int.MaxValue)
    {
        if (maxCount < 1 || !CoreUtilities.TryResolveStringRange<int>(ref range, text, out var start, out var end, out _))
            return [];
        var segments = new List<StringSegment>();
        var count = 0;
        var span = text.AsSpan();
        var openIndex = -1;

        for (int index = start; index <= end; index++)
        {
            var current = span[index];
            if (current == open && openIndex < 0)
                openIndex = index;
            else if (current == close && openIndex > -1)
            {
                // Inclusive keeps the delimiters. In "x(ab)()", the pair at 1 and 4 gives "ab".
                // The pair "()" has an inner length of 0 and is kept only with Inclusive or
                // KeepEmpty, and skipped pairs do not count toward maxCount.
                var include = (options & Weight2.Inclusive) == Weight2.Inclusive;
                var length = include ? index - openIndex + 1 : index - (openIndex + 1);
                if (include || length > 0 || (options & Weight2.KeepEmpty) == Weight2.KeepEmpty)
                {
                    segments.Add(new StringSegment(text, include ? openIndex : openIndex + 1, (uint)length));
                    count++;
                    if (count >= maxCount)
                        break;
                }

                openIndex = -1;
            }
        }

        return segments.ToArray();
    }

    /// <summary>
    /// Returns the window from its start to the first match, or to the last match with Reverse, and
    /// adds the match itself under Inclusive. "path/to/file" with "/" gives "path/", or "path/to/"
    /// with Reverse. A window too short for value, or one with no match, gives the whole window.
    /// </summary>
    public static StringSegment FindSegment(
        this string text,
        string? value,
        Weight2 options = Weight2.Inclusive,
        StringComparison comparison = StringComparison.Ordinal,
        IndexRange<int> range = default)
    {
        if (string.IsNullOrEmpty(value))
            return !range.CoversAll ? text.SliceByRange(range) : StringSegment.FromText(text);
        if (!CoreUtilities.TryResolveStringRange<int>(ref range, text, out var start, out var end, out var length))
            return StringSegment.None;
        if (start > end - value.Length + 1)
            return length == text.Length ? StringSegment.FromText(text) : text.SliceByLength(start, length);
        var include = (options & Weight2.Inclusive) != 0;
        // The reverse search starts at end and counts length characters back, so it covers the
        // same window as the forward search.
        var index = (options & Weight2.Reverse) != 0 ? text.LastIndexOf(value, end, length, comparison) : text.IndexOf(value, start, length, comparison);
        return index < 0 ? ( length == text.Length ? StringSegment.FromText(text) : text.SliceByLength(start, length) ) : text.SliceByLength(start, index - start + (include ? value.Length : 0));
    }

    /// <summary>
    /// Char variant of FindSegment that walks backwards under Reverse and folds case through
    /// Alphabets.FoldTargetCase; "a.b.c" with '.' and Reverse but no Inclusive gives "a.b".
    /// </summary>
    public static StringSegment FindCharSegment(
        this string text,
        char target,
        Weight2 options = Weight2.Inclusive,
        bool ignoreCase = false,
        IndexRange<int> range = default)
    {
       if (!CoreUtilities.TryResolveStringRange<int>(ref range, text, out var start, out var end, out var length))
           return StringSegment.None;
       var include = (options & Weight2.Inclusive) != 0;
       var reverse = (options & Weight2.Reverse) != 0;
       var wanted = ignoreCase ? Alphabets.FoldTargetCase(target) : target;
       var step = reverse ? -1 : 1;
       for (var index = reverse ? end : start; reverse ? index >= start : index <= end; index += step)
       {
           if ((ignoreCase ? Alphabets.FoldTargetCase(text[index]) : text[index]) == wanted)
               return new StringSegment(text, start, (uint)(include ? index - start + 1 : index - start));
       }
       return new StringSegment(text, start, (uint)length);
    }

    /// <summary>
    /// Text or a window shorter than two characters returns fallback, or the text or window when
    /// fallback is null. A null fallback that is passed on becomes the window, cut to maxLength
    /// when that is positive.
    /// </summary>
    public static string CutAt(
        this string? text,
        char separator,
        Weight2 options = Weight2.Inclusive,
        StringComparison comparison = StringComparison.Ordinal,
        int maxLength = 0,
        IndexRange<int> range = default,
        string? fallback = "")
    {
        if (StringExtensions.IsEmpty(text) || text!.Length < 2)
            return fallback ?? text!;
        int start = 0, length = text.Length;
        if (!range.CoversAll)
            range.Resolve(length, out start, out _, out length);
        if (length < 2)
            return fallback ?? text.Substring(start, length);
        var span = text.AsSpan(start, length);
        // The separator is copied into a local so that a one-character span can reference it.
        var wanted = separator;
        return span.CutSpanAt(new ReadOnlySpan<char>(ref wanted), options, comparison, maxLength, fallback == null ? maxLength > 0 && maxLength < span.Length ? span.Slice(0, maxLength) : span : fallback.AsSpan()).ToString();
    }

    /// <summary>
    /// Returns text from the separator onward, keeping the separator under Inclusive and skipping
    /// it otherwise, capped at maxLength. "key=value" with "=" gives "=value" or "value", and "=va"
    /// or "val" at maxLength 3.
    /// </summary>
    public static ReadOnlySpan<char> CutSpanAt(
        this ReadOnlySpan<char> text,
        ReadOnlySpan<char> separator,
        Weight2 options = Weight2.Inclusive,
        StringComparison comparison = StringComparison.Ordinal,
        int maxLength = 0,
        ReadOnlySpan<char> fallback = default)
    {
        var include = (options & Weight2.Inclusive) != 0;
        var index = (options & Weight2.Reverse) != 0 ? text.LastIndexOf(separator, comparison) : text.IndexOf(separator, comparison);
        // No match, or a match on the last character, returns fallback, so a cut result is never
        // empty.
        if (index < 0 || index >= text.Length - 1)
            return fallback;
        var length = text.Length - index;
        if (!include)
            length--;
        if (maxLength > 0 && length > maxLength)
            length = maxLength;
        return text.Slice(index + (!include ? 1 : 0), length);
    }

    /// <summary>
    /// Passes only Reverse or None, so the separator is left out of the result, unlike CutAt's
    /// Inclusive default.
    /// </summary>
    public static string CutAtFlagged(
        this string? text,
        char separator,
        StringComparison comparison = StringComparison.Ordinal,
        int maxLength = 0,
        IndexRange<int> range = default,
        string? fallback = "",
        bool fromEnd = false)
        => text.CutAt(separator, fromEnd ? Weight2.Reverse : Weight2.None, comparison, maxLength, range, fallback);

    /// <summary>
    /// Only Reverse is passed, so "a/b/c" with '/' gives "c".
    /// </summary>
    public static string CutAtLast(
        this string? text,
        char separator,
        StringComparison comparison = StringComparison.Ordinal,
        int maxLength = 0,
        IndexRange<int> range = default,
        string? fallback = "")
        => text.CutAt(separator, Weight2.Reverse, comparison, maxLength, range, fallback);
}
