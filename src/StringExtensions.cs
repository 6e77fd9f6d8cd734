/*
 * Extension helpers for strings, character spans and StringBuilder. They cover null- and
 * empty-tolerant tests, cutting and trimming, concatenation and wrapping, removing and replacing
 * characters or substrings, and joining items into a builder. Most string methods treat null and
 * "" alike and give back "" instead of throwing, though several return the input unchanged, null
 * included. The character replacement entry points funnel through ReplaceCharsWith or
 * ReplaceCharsWithFactory into RemoveCharsFrom/FilterOutChars or a per-character builder loop, and
 * the prefix tests share TryMatchAny. JoinSpan borrows a per-thread StringBuilder from RentBuilder
 * and must hand it back through ReturnBuilder so the next call can reuse it.
 */
using System;
using System.Buffers;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;

// ReSharper disable LoopCanBeConvertedToQuery

public static partial class StringExtensions
{
  #region Constants and Static Fields

  /// <summary>
  /// "\r\n" is listed ahead of "\n" because string.Split tries separators in array order at each
  /// position, so a CRLF pair is taken as one break and never leaves a stray '\r'.
  /// </summary>
  public static readonly string[] NewLines = { "\r\n", "\n" };

  public static readonly string[] EmptySeparators = { "" };

  /// <summary>
  /// Culture and option pairs listed in the same order as the StringComparison values from
  /// CurrentCulture through OrdinalIgnoreCase, so a comparison's integer value can select its pair.
  /// </summary>
  private static readonly (CompareInfo, CompareOptions)[] CompareSettings =
      {
          (CultureInfo.CurrentCulture.CompareInfo, CompareOptions.None),
          (CultureInfo.CurrentCulture.CompareInfo, CompareOptions.IgnoreCase),
          (CultureInfo.InvariantCulture.CompareInfo, CompareOptions.None),
          (CultureInfo.InvariantCulture.CompareInfo, CompareOptions.IgnoreCase),
          (CultureInfo.InvariantCulture.CompareInfo, CompareOptions.Ordinal),
          (CultureInfo.InvariantCulture.CompareInfo, CompareOptions.OrdinalIgnoreCase)
      };

  public static readonly CompareInfo InvariantCompare = CultureInfo.InvariantCulture.CompareInfo;

  public static readonly TextInfo InvariantTextInfo = CultureInfo.InvariantCulture.TextInfo;

  /// <summary>
  /// Indexed directly by (int)StringComparison in ToStringComparer, so the order must stay
  /// CurrentCulture, CurrentCultureIgnoreCase, InvariantCulture, InvariantCultureIgnoreCase,
  /// Ordinal, OrdinalIgnoreCase.
  /// </summary>
  private static readonly StringComparer[] Comparers =
      {
          StringComparer.CurrentCulture,
          StringComparer.CurrentCultureIgnoreCase,
          StringComparer.InvariantCulture,
          StringComparer.InvariantCultureIgnoreCase,
          StringComparer.Ordinal,
          StringComparer.OrdinalIgnoreCase
      };

  #endregion

  #region Public Methods and Operators

  /// <summary>
  /// Appends the text of the segment to this instance.
  /// </summary>
  /// <param name="builder">The builder</param>
  /// <param name="segment">The segment to append.</param>
  [MethodImpl(MethodImplOptions.AggressiveInlining)]
  public static StringBuilder AppendItem(this StringBuilder builder, StringSegment segment)
  {
    // Appends the segment's span, so no substring is created.
    return builder.Append(segment.AsSpan());
  }

  /// <summary>
  /// Upper-cases the first character, or the last character for any position other than Pip.Start;
  /// toLower first lower-cases every other character. For example, "hELLO" with toLower gives
  /// "Hello", and "abc" with Pip.End gives "abC". A null culture selects the invariant casing
  /// rules.
  /// </summary>
  public static string Capitalize(
      [NotNullIfNotNull(nameof(value))] this string? value,
      Pip position = Pip.Start,
      bool toLower = false,
      CultureInfo? culture = null)
  {
    // Null comes back as "" even though the nullability attribute only promises non-null for
    // non-null input.
    if (string.IsNullOrEmpty(value))
    {
      return "";
    }

    // A one-character string has no rest to keep, so the whole value is upper-cased.
    if (value.Length < 2)
    {
      return culture is not null ? value.ToUpper(culture) : value.ToUpperInvariant();
    }

    if (position != Pip.Start)
    {
      // With toLower the whole string is lower-cased and then all but the last character is kept,
      // so "ABC" gives "ab" before 'C' is appended.
      ReadOnlySpan<char> rest = toLower
                                    ? (culture is null
                                           ? value.ToLowerInvariant()
                                           : value.ToLower(culture)).AsSpan(0, value.Length - 1)
                                    : value.AsSpan(0, value.Length - 1);

      char lastChar = culture is null
                          ? char.ToUpperInvariant(value[^1])
                          : char.ToUpper(value[^1], culture);

      // Wraps the single char in a span so Concat builds the result in one allocation.
      return string.Concat(rest, new ReadOnlySpan<char>(in lastChar));
    }

    char firstChar = culture is null
                         ? char.ToUpperInvariant(value[0])
                         : char.ToUpper(value[0], culture);

    // The rest starts at index 1, taken either from the lower-cased copy or from the original, so
    // only the first character changes case when toLower is false.
    return string.Concat(
        new ReadOnlySpan<char>(in firstChar),
        toLower
            ? (culture is null
                   ? value.ToLowerInvariant()
                   : value.ToLower(culture)).AsSpan(1)
            : value.AsSpan(1));
  }

  /// <summary>
  /// Mirror of Capitalize with no toLower option: only the first character, or for any position
  /// other than Pip.Start the last, is lower-cased, and the rest is copied as is. For example,
  /// "ABC" gives "aBC", and with Pip.End gives "ABc".
  /// </summary>
  [MethodImpl(MethodImplOptions.AggressiveInlining)]
  public static string Uncapitalize(
      [NotNullIfNotNull(nameof(value))] this string? value,
      Pip position = Pip.Start,
      CultureInfo? culture = null)
  {
    if (string.IsNullOrEmpty(value))
    {
      return "";
    }

    // A single character is lower-cased on its own, using the culture when one is given.
    if (value.Length < 2)
    {
      return culture is not null ? value.ToLower(culture) : value.ToLowerInvariant();
    }

    if (position != Pip.Start)
    {
      ReadOnlySpan<char> rest = value.AsSpan(0, value.Length - 1);

      char lastChar = culture is null
                          ? char.ToLowerInvariant(value[^1])
                          : char.ToLower(value[^1], culture);

      return string.Concat(rest, new ReadOnlySpan<char>(in lastChar));
    }

    char firstChar = culture is null
                         ? char.ToLowerInvariant(value[0])
                         : char.ToLower(value[0], culture);
    return string.Concat(new ReadOnlySpan<char>(in firstChar), value.AsSpan(1));
  }

  /// <summary>
  /// Tests two adjacent chars with one 32-bit read; the caller must point at no fewer than two
  /// readable chars.
  /// </summary>
  [MethodImpl(MethodImplOptions.AggressiveInlining)]
  public static unsafe bool IsTwoCharMatch(char* source, char first, char second)
  {
    // The packed value puts first in the low 16 bits and second in the high 16, which matches the
    // layout of two chars in memory on little-endian machines. For "ab", 'a' is 0x61 and 'b' is
    // 0x62, so the value is 0x00620061.
    return *(int*)source == ((second << 16) | first);
  }

  /// <summary>
  /// Same idea as IsTwoCharMatch, but reads 64 bits, so source must have at least four readable
  /// chars.
  /// </summary>
  [MethodImpl(MethodImplOptions.AggressiveInlining)]
  public static unsafe bool IsFourCharMatch(
      char* source,
      char first,
      char second,
      char third,
      char fourth)
  {
    // Each char is shifted into its own 16-bit lane, with first in the lowest lane and fourth in
    // the highest.
    return *(long*)source == (long)(((ulong)fourth << 48) | ((ulong)third << 32)
                                    | ((ulong)second << 16) | first);
  }

  /// <summary>
  /// Returns false for an empty span, so it can be called without a length check.
  /// </summary>
  [MethodImpl(MethodImplOptions.AggressiveInlining)]
  public static bool StartsWithAnyChar(this ReadOnlySpan<char> source, char forSlash, char backSlash)
  {
    return source.Length > 0 && (source[0] == forSlash || source[0] == backSlash);
  }

  [MethodImpl(MethodImplOptions.AggressiveInlining)]
  public static bool EndsWithAnyChar(this string? value, char forSlash, char backSlash)
  {
    if (value is null)
    {
      return false;
    }

    // A length of -1 for "" makes the test below false without a separate empty check.
    int length = value.Length - 1;
    return length >= 0 && (value[length] == forSlash || value[length] == backSlash);
  }

  /// <summary>
  /// Counts how many leading and/or trailing characters equal either separator, for example the
  /// slashes around a path. Pip.Start counts from the front and Pip.End from the back. Null, empty,
  /// or Pip.No gives 0.
  /// </summary>
  public static int CountTrimmed(
      this string? value,
      Pip options,
      char forSlash,
      char backSlash)
  {
    if (string.IsNullOrEmpty(value) || options == Pip.No)
    {
      return 0;
    }

    int count = 0;
    ReadOnlySpan<char> span = value.AsSpan();

    int i;
    // After this loop i is the number of leading separator characters, or the full length when
    // every character is one.
    if ((options & Pip.Start) == Pip.Start)
    {
      for (i = 0; i < span.Length; i++)
      {
        char c = span[i];
        if (c != forSlash && c != backSlash)
        {
          break;
        }
      }

      count += i;
    }

    // An all-separator string has already been counted in full; running the end scan would count
    // it again.
    if (count == span.Length)
    {
      return count;
    }

    if ((options & Pip.End) == Pip.End)
    {
      // Walks back from the end while i has not reached the characters counted from the start, so
      // they are never counted twice. For example, "/a/" with both ends gives 2.
      int startCount = count;
      for (i = span.Length - 1; i >= startCount; count++, i--)
      {
        char c = span[i];
        if (c != forSlash && c != backSlash)
        {
          break;
        }
      }
    }

    return count;
  }

  [MethodImpl(MethodImplOptions.AggressiveInlining)]
  public static bool IsEmpty([NotNullWhen(false)] this string? value) =>
      string.IsNullOrEmpty(value);

  [MethodImpl(MethodImplOptions.AggressiveInlining)]
  public static bool IsBlank([NotNullWhen(false)] this string? value) =>
      string.IsNullOrWhiteSpace(value);

  [MethodImpl(MethodImplOptions.AggressiveInlining)]
  public static bool HasValue([NotNullWhen(true)] this string? value) =>
  !string.IsNullOrEmpty(value);

  [MethodImpl(MethodImplOptions.AggressiveInlining)]
  public static bool HasContent([NotNullWhen(true)] this string? value) =>
  !string.IsNullOrWhiteSpace(value);

  /// <summary>
  /// Returns the string itself when it holds at least one non-white-space character;
  /// otherwise <see langword="null" /> will be returned.
  /// </summary>
  /// <param name="value">String to test</param>
  [MethodImpl(MethodImplOptions.AggressiveInlining)]
  public static string? NullIfBlank(this string? value) =>
      !string.IsNullOrWhiteSpace(value) ? value : null;

  /// <summary>
  /// Returns the string itself when it is neither <see langword="null" /> nor empty;
  /// otherwise <see langword="null" /> will be returned.
  /// </summary>
  /// <param name="value">String to test</param>
  [MethodImpl(MethodImplOptions.AggressiveInlining)]
  public static string? NullIfEmpty(this string? value) =>
      !string.IsNullOrEmpty(value) ? value : null;

  /// <summary>
  /// With ignoreEmptiness, null and "" count as the same text, so SameTextWith(null, "") is true,
  /// while string.Equals would say false. A non-empty value is compared normally with the chosen
  /// comparison.
  /// </summary>
  [MethodImpl(MethodImplOptions.AggressiveInlining)]
  public static bool SameTextWith(
      this string? value,
      string? other,
      StringComparison comparisonType = StringComparison.Ordinal,
      bool ignoreEmptiness = true)
  {
    // When value is empty or null, other only needs to be null or empty; the comparison type does
    // not matter there.
    return !ignoreEmptiness
               ? string.Equals(value, other, comparisonType)
               : value?.Length > 0
                   ? string.Equals(value, other, comparisonType)
                   : other is null or { Length: 0 };
  }

  /// <summary>
  /// Ordinal-only form of SameTextWith with the same null/empty rule.
  /// </summary>
  [MethodImpl(MethodImplOptions.AggressiveInlining)]
  public static bool SameOrdinalText(
      this string? value,
      string? other,
      bool ignoreEmptiness = true)
  {
    return !ignoreEmptiness
               ? string.Equals(value, other, StringComparison.Ordinal)
               : value?.Length > 0
                   ? string.Equals(value, other, StringComparison.Ordinal)
                   : other is null or { Length: 0 };
  }

  [MethodImpl(MethodImplOptions.AggressiveInlining)]
  public static StringComparer ToStringComparer(this StringComparison comparison)
  {
    // Relies on the Comparers order; a value outside 0 to 5 throws IndexOutOfRangeException.
    return Comparers[(int)comparison];
  }

  [MethodImpl(MethodImplOptions.AggressiveInlining)]
  public static string FirstNonEmpty(
      this string? value,
      string ifNullOrEmpty)
  {
    return value.IsEmpty()
               ? ifNullOrEmpty
               : value;
  }

  /// <summary>
  /// Returns a string extract from left
  /// </summary>
  /// <param name="value">Extract from this string</param>
  /// <param name="count">Length of characters to extract</param>
  /// <param name="ifCountMore">The text appended when the string is cut</param>
  public static string Left(
      this string? value,
      int count,
      string ifCountMore = "")
  {
    // A count below or equal to 0 gives "". A count at or beyond the length returns the whole
    // string without the suffix. For example, Left("abcdef", 3, "...") gives "abc...", and
    // Left("abc", 5, "...") gives "abc".
    return value.IsEmpty()
           || count <= 0
               ? ""
               : count >= value.Length
                   ? value
                   : ifCountMore.HasValue()
                       ? value[..count] + ifCountMore
                       : value[..count];
  }

  /// <summary>
  /// Returns a substring from a string starting at the position that you specify
  /// </summary>
  /// <param name="value">Extract substring from this string</param>
  /// <param name="startFrom">The startFrom position</param>
  public static string DropLeft(this string? value, int startFrom)
  {
    // Keeps everything from startFrom on. A negative start returns the whole string, and a start
    // at or past the end gives "". For example, DropLeft("abcdef", 2) gives "cdef".
    return value.IsEmpty()
           || startFrom >= value.Length
               ? ""
               : startFrom <= 0
                   ? value
                   : value[startFrom..];
  }

  /// <summary>
  /// Returns the string without the specified number of characters at its end.
  /// </summary>
  /// <param name="value">Extract from this string</param>
  /// <param name="count">Number of characters to drop</param>
  public static string DropRight(
      this string? value,
      int count)
  {
    // Cuts count characters off the end, so DropRight("abcdef", 2) gives "abcd". A count at or
    // above the length gives "", and a count of 0 or less returns the string unchanged.
    return value.IsEmpty()
           || count >= value.Length
               ? ""
               : count <= 0
                   ? value
                   : value[..^count];
  }

  /// <summary>
  /// Strips the substring from the end as many times as it occurs there, so "a///" with "/" gives
  /// "a", and "abab" with "ab" gives "".
  /// </summary>
  public static string TrimEndRepeated(this string? value, string? substring, StringComparison stringComparison = StringComparison.Ordinal)
  {
    if (value.IsEmpty())
    {
      return "";
    }

    // An empty substring would always match and never shorten the segment, so it returns early.
    if (substring.IsEmpty())
    {
      return value;
    }

    StringSegment segment = Alphabets.ToSegment(value);
    // Each pass slices only the segment's view and does not copy; one string is built at the end
    // by ToString.
    while (segment.EndsWith(substring, stringComparison))
    {
      segment = segment.Slice(0, segment.Length - substring.Length, Tier.End);
    }

    return segment.ToString();
  }

  /// <summary>
  /// Puts the specified character in front of the string.
  /// </summary>
  /// <param name="value">The string to concatenate</param>
  /// <param name="added">The character to put in front</param>
  public static string PrependChar(this string? value, char added)
  {
    // Null value gives just the character as a one-char string.
    if (value is not null)
    {
      char c = added;
      return string.Concat(new ReadOnlySpan<char>(in c), value);
    }

    return new string(added, 1);
  }

  /// <summary>
  /// An empty or null value gives "" and the prefix is dropped, so the prefix never appears alone.
  /// </summary>
  public static string PrependString(this string? value, string added)
  {
    return value.IsEmpty()
               ? ""
               : added + value;
  }

  /// <summary>
  /// Concatenate string with the specified string.
  /// </summary>
  /// <param name="value">The string to concatenate</param>
  /// <param name="added">concatenated string</param>
  public static string JoinPair(this string? value, string? added)
  {
    // String + treats null as empty, so two nulls give "".
    return value + added;
  }

  /// <summary>
  /// Concatenate string with the specified string.
  /// </summary>
  /// <param name="value">The string to concatenate</param>
  /// <param name="added">concatenated string</param>
  public static string AppendSpan(this string? value, ReadOnlySpan<char> added)
  {
    // A non-empty span is formatted straight into the interpolated string, and an empty one
    // returns value as is.
    if (value is not null)
    {
      return added.IsEmpty
                 ? value
                 : $"{value}{added}";
    }

    // Null value yields the span's text, or "" for an empty span.
    return added.ToString();
  }

  /// <summary>
  /// Concatenate string with the specified string when requested.
  /// </summary>
  /// <param name="value">String to concatenate.</param>
  /// <param name="endWithDelimiter">
  /// Whether <paramref name="remainder" /> is appended to the <paramref name="value" /> string.
  /// </param>
  /// <param name="remainder">concatenated string</param>
  public static string AppendIf(
      this string? value,
      bool endWithDelimiter,
      string remainder)
  {
    // When the flag is false, the remainder is ignored and null becomes "".
    return endWithDelimiter
               ? value + remainder
               : value ?? "";
  }

  /// <summary>
  /// Appends only to a non-empty value. An empty or null value gives ifEmpty, and added is dropped.
  /// </summary>
  public static string ConcatOrDefault(
      this string? value,
      string added,
      string ifEmpty = "")
  {
    return value.IsEmpty()
               ? ifEmpty
               : value + added;
  }

  public static string? JoinNonEmpty(
      this string? value,
      string? added,
      string delimiter = "")
  {
    // Joins only when both sides are non-empty; otherwise value is returned as it came, null
    // included.
    return !string.IsNullOrEmpty(value) && !string.IsNullOrEmpty(added)
               ? value + delimiter + added
               : value;
  }

  /// <summary>
  /// Concatenate string with the specified string.
  /// </summary>
  /// <param name="value">The string to concatenate</param>
  /// <param name="added">The string to concatenate.</param>
  /// <param name="delimiter">Separator string</param>
  /// <param name="alwaysWithDelimiter">
  /// Put the separator string in even when <paramref name="value" /> is empty.
  /// </param>
  public static string? JoinWithSeparator(
      this string? value,
      string? added,
      string delimiter = "",
      bool alwaysWithDelimiter = false)
  {
    // The delimiter goes in only when value is non-empty or alwaysWithDelimiter is set. For
    // example, (null, "b", ",") gives "b", and with alwaysWithDelimiter it gives ",b". An empty
    // added returns value unchanged.
    return string.IsNullOrEmpty(added)
               ? value
               : value + (
                     alwaysWithDelimiter
                     || !string.IsNullOrEmpty(value)
                         ? delimiter
                         : "") + added;
  }

  /// <summary>
  /// Wraps the string in an opening and a closing tag with the specified name.
  /// </summary>
  /// <param name="value">The string to wrap</param>
  /// <param name="added">The tag name.</param>
  /// <param name="startByDelimiter">
  /// Return an empty string when <paramref name="value" /> is empty.
  /// </param>
  /// <param name="alwaysWithDelimiter">Whether the tags are added at all.</param>
  public static string WrapWithTag(
      this string? value,
      string added,
      bool startByDelimiter = true,
      bool alwaysWithDelimiter = true)
  {
    // Tags are built only when value is non-empty or startByDelimiter is false, and then only if
    // alwaysWithDelimiter is set and the tag name is non-empty. In every other case value, or ""
    // for null, comes back.
    return !string.IsNullOrEmpty(value)
            || !startByDelimiter
               ? !alwaysWithDelimiter || string.IsNullOrEmpty(added)
                     ? value ?? ""
                     : string.Create(
                         (value?.Length ?? 0) + (added.Length * 2) + 5,
                         (Value: value, Add: added),
                         static (span, item) =>
                         {
                           // The buffer size value + 2 × tag + 5 accounts for the five fixed
                           // characters '<', '>', '<', '/', '>'. For example, "x" with tag "b"
                           // needs 1 + 2 + 5 = 8 and yields "<b>x</b>".
                           int index = 0;
                           ReadOnlySpan<char> add = item.Add.AsSpan();

                           // Concat head <
                           span[index++] = '<';
                           // The length guards let a null value or tag add nothing without
                           // throwing, since AsSpan on null gives an empty span.
                           if (add.Length > 0)
                           {
                             add.CopyTo(span[index..]);
                             index += add.Length;
                           }

                           // Concat head >
                           span[index++] = '>';

                           // Concat value
                           ReadOnlySpan<char> value1 = item.Value.AsSpan();
                           if (value1.Length > 0)
                           {
                             value1.CopyTo(span[index..]);
                             index += value1.Length;
                           }

                           // Concat foot <
                           span[index++] = '<';
                           // The closing tag puts '/' after its '<', so the last write fills the
                           // final slot of the exactly sized buffer.
                           span[index++] = '/';
                           if (add.Length > 0)
                           {
                             add.CopyTo(span[index..]);
                             index += add.Length;
                           }

                           // Concat foot >
                           span[index] = '>';
                         })
               : value ?? "";
  }

  /// <summary>
  /// Encloses the string between the pair of characters of the specified signature.
  /// </summary>
  /// <param name="value">String to concatenate.</param>
  /// <param name="signature">The pair of characters to put around the string</param>
  /// <param name="emptyOrNull">Return an empty string if the string is <see langword="empty"/> or <see langword="null"/>.</param>
  public static string EncloseWithPair(
      this string? value,
      Signature? signature,
      bool emptyOrNull = true)
  {
    // With emptyOrNull false, a null or empty value still gets both pair characters; a null
    // contributes nothing to the concatenation.
    if (emptyOrNull && string.IsNullOrEmpty(value))
    {
      return "";
    }

    // A missing signature leaves the text unwrapped.
    if (!signature.HasValue)
    {
      return value ?? "";
    }

    // Alphabets.GetPairChars supplies the opening and closing characters for the signature.
    Alphabets.GetPairChars(signature.Value, out char s1, out char s2);
    char head = s1, foot = s2;
    return string.Concat(head, value, foot);
  }

  /// <summary>
  /// Adds the opening and closing characters only where they are missing. With pair characters h
  /// and f, "hx" gives "hxf", "xf" gives "hxf", and "hxf" comes back unchanged.
  /// </summary>
  public static string EncloseIfMissing(
      this string? value,
      Signature signature,
      bool emptyOrNull = true)
  {
    if (emptyOrNull && string.IsNullOrEmpty(value))
    {
      return "";
    }

    Alphabets.GetPairChars(signature, out char s, out char c);
    char head = s, foot = c;
    // Reached only when emptyOrNull is false, so empty input becomes just the pair.
    if (string.IsNullOrEmpty(value))
    {
      return string.Concat(head, foot);
    }

    // A one-character value is both first and last, so a value equal to the opening character
    // alone gets only the closing one added.
    char last = value[^1];
    return value[0] == head
               ? last == foot
                     ? value
                     : string.Concat(value, foot)
               : last == foot
                   ? string.Concat(head, value)
                   : string.Concat(head, value, foot);
  }

  /// <summary>
  /// Concatenate last of the string to the specified character. If the character already exists at the end, it is not processed.
  /// </summary>
  /// <param name="value">String to concatenate to, including or excluding the character.</param>
  /// <param name="last">The character to concatenate.</param>
  public static string EnsureEndsWith(this string? value, char last)
  {
    // Null or empty gives the character by itself.
    if (string.IsNullOrEmpty(value))
    {
      return new string(last, 1);
    }

    if (value[^1] == last)
    {
      return value;
    }

    ReadOnlySpan<char> first = value;
    char c = last;
    return string.Concat(first, new ReadOnlySpan<char>(in c));
  }

  /// <summary>
  /// Puts a space in front of each character that Alphabets.IsWhiteSpace accepts, within the range
  /// built by IndexRange&lt;int&gt;.FromStart(1).
  /// </summary>
  public static string? PadWhitespace(this string? value)
  {
    return value.InsertAroundMatches(
        " ",
        Pip.Start,
        Alphabets.IsWhiteSpace,
        IndexRange<int>.FromStart(1));
  }

  /// <summary>
  /// Copies value through a SpanWriter, inserting the separator before (Pip.Start) and/or after
  /// (Pip.End) each character that charFunc accepts inside the resolved range. Text outside the
  /// range is copied unchanged. For example, "a b" with "-", Pip.Start and a whitespace test over
  /// the full range gives "a- b".
  /// </summary>
  public static unsafe string? InsertAroundMatches(
      this string? value,
      string separator,
      Pip position,
      Func<char, bool> charFunc,
      IndexRange<int> range = default)
  {
    // An empty separator, or a range that CoreUtilities.TryGetStringBounds cannot resolve, returns
    // the input unchanged, null included.
    if (separator.IsEmpty()
        || !CoreUtilities.TryGetStringBounds<int>(
            ref range,
            value,
            out int start,
            out int end,
            out int length))
    {
      return value;
    }

    // The writer is disposed in the finally block, so it is released even if charFunc throws.
    SpanWriter span = default;
    try
    {
      // copy unchanged start
      if (start > 0)
      {
        span.Append(value.AsSpan(..start));
      }

      // Pinning the string lets the loop walk it with a raw pointer from start for length
      // characters.
      fixed (char* str = value)
      {
        char* dest = str + start;
        // The character is tested once per flag, so with both Start and End set a match gets
        // separators on both sides.
        while (length-- > 0)
        {
          if ((position & Pip.Start) == Pip.Start
              && charFunc(*dest))
          {
            span.Append(separator);
          }

          span.Append(*dest);

          if ((position & Pip.End) == Pip.End
              && charFunc(*dest))
          {
            span.Append(separator);
          }

          dest++;
        }
      }

      // end is inclusive, so characters from end + 1 onward are the untouched tail.
      if (end < value.Length - 1)
      {
        // copy unchanged ending
        span.Append(
            value.AsSpan(end + 1));
      }

      return span.ToString();
    }
    finally
    {
      span.Dispose();
    }
  }

  /// <summary>
  /// Inserts addFromPosition after every count characters, and optionally at the very start and end
  /// through the Pip flags. For example, "abcdef" with "-" and 2 gives "ab-cd-ef".
  /// </summary>
  public static string InsertEvery(
      this string? value,
      string addFromPosition,
      int count,
      Pip position = Pip.No)
  {
    // A count larger than the length, or below 1, returns the input unchanged, with null as "".
    if (string.IsNullOrEmpty(value)
        || string.IsNullOrEmpty(addFromPosition)
        || count < 1 || count > value.Length)
    {
      return value ?? "";
    }

    (bool first, bool last) = CoreUtilities.GetFlagPair(position);

    // firstLast is the number of extra inserts at the outer edges, 0, 1 or 2.
    int firstLast = (first
                     ? 1
                     : 0) + (last
                                 ? 1
                                 : 0);
    (int div, int rem) = int.DivRem(value.Length, count);
    // One insert goes after each full chunk, except that none follows the last chunk when the
    // length divides evenly. "abcdef"/2 gives div 3 and rem 0, so 2 inserts. "abcdefg"/2 gives div
    // 3 and rem 1, so 3 inserts and "ab-cd-ef-g".
    int countOfValue = div;

    if (rem == 0)
    {
      countOfValue--;
    }

    // The result length is exact: the original characters plus one copy of the insert per
    // position.
    int buffLength = (countOfValue + firstLast) * addFromPosition.Length;
    // No insert positions, for example "ab" with count 2 and no edge flags, means the original
    // string is returned.
    if (buffLength < 1)
    {
      return value;
    }

    // The state tuple is passed in so the static lambda captures nothing.
    return string.Create(
        value.Length + buffLength,
        (Value: value, Add: addFromPosition, Count: count, Length: countOfValue,
            First: first, Last: last),
        static (span, item) =>
        {
          int i;
          ReadOnlySpan<char> strAdd = item.Add.AsSpan();
          ReadOnlySpan<char> strValue = item.Value.AsSpan();
          if (item.First)
          {
            strAdd.CopyTo(span);
            span = span.Slice(strAdd.Length);
          }

          // Each pass copies one count-sized chunk and then the insert. At least count + 1
          // characters remain at every pass, so the guard below always slices.
          for (i = 0; i < item.Length; i++)
          {
            ReadOnlySpan<char> chunk = strValue.Slice(0, item.Count);
            chunk.CopyTo(span);
            span = span.Slice(chunk.Length);

            if (strValue.Length > item.Count)
            {
              strValue = strValue.Slice(item.Count);
            }

            strAdd.CopyTo(span);
            span = span.Slice(strAdd.Length);
          }

          // The leftover, a full final chunk or a shorter tail, is copied after the last inner
          // insert.
          if (strValue.Length > 0)
          {
            strValue.CopyTo(span);
            span = span.Slice(strValue.Length);
          }

          if (item.Last)
          {
            strAdd.CopyTo(span);
          }
        });
  }

  /// <summary>
  /// Joins the resolved slice of the array with the delimiter. Without a delimiter it concatenates
  /// just that slice, or the whole array when the slice covers all of it. Null entries count as
  /// empty.
  /// </summary>
  public static string JoinRange(
      [NotNullIfNotNull(nameof(values))] this string?[]? values,
      string? delimiter,
      IndexRange<int> range = default)
  {
    // A range that CoreUtilities.TryGetArrayBounds cannot resolve gives "".
    if (CoreUtilities.TryGetArrayBounds<int, string>(ref range, values, out int start, out _, out int length))
    {
      // string.Join takes start and count directly; Concat has no such overload, so the slice is
      // taken with LINQ, using Take alone when it starts at 0.
      return !string.IsNullOrEmpty(delimiter)
                 ? string.Join(delimiter, values, start, length)
                 : length != values.Length
                     ? string.Concat(start == 0
                                         ? values.Take(length)
                                         : values.Skip(start).Take(length))
                     : string.Concat(values);
    }

    return "";
  }

  /// <summary>
  /// Joining a collection of strings using the separator
  /// </summary>
  /// <param name="delimiter">Separator string</param>
  /// <param name="values">
  /// Strings collection joined using separator string
  /// </param>
  public static string JoinSpan(
      this string? delimiter,
      ReadOnlySpan<string?> values)
  {
    // An empty delimiter falls through to Concat, which keeps every entry, while the builder path
    // below skips null and empty entries.
    if (values.IsEmpty)
    {
      return "";
    }

    if (delimiter.IsEmpty())
    {
      return string.Concat(values);
    }

    // Borrows the per-thread builder; ReturnBuilder below gives it back.
    StringBuilder builder = RentBuilder();
    // Each kept value is followed by the delimiter, and the last delimiter is cut off when the
    // string is read. For example, "," with ["a", null, "b"] gives "a,b".
    foreach (string? value in values)
    {
      if (string.IsNullOrEmpty(value))
      {
        continue;
      }

      builder.Append(value);
      builder.Append(delimiter);
    }

    // If every value was skipped, the length here is -delimiter.Length, and ReturnBuilder treats a
    // negative length as "whole builder", which is empty, so the result is "".
    return ReturnBuilder(builder, 0, builder.Length - delimiter.Length);
  }

  /// <summary>
  /// Returns a new string that repeats the string the specified number of times.
  /// </summary>
  /// <param name="value">String to repeat</param>
  /// <param name="repeatCount">How many times the string is repeated</param>
  public static string Repeat(this string? value, int repeatCount)
  {
    // Zero or negative counts give "", and a count of 1 returns the same string.
    if (value.IsEmpty()
        || repeatCount <= 0)
    {
      return "";
    }

    if (repeatCount <= 1)
    {
      return value;
    }

    // The exact size is known up front, so each copy writes straight into its slot; "ab" × 3 gives
    // "ababab".
    return string.Create(
        repeatCount * value.Length,
        (value, repeatCount),
        static (span, item) =>
        {
          ReadOnlySpan<char> inner = item.value.AsSpan();
          int innerLength = inner.Length;
          for (int i = 0; i < item.repeatCount; i++)
          {
            inner.CopyTo(span.Slice(
                i * innerLength,
                innerLength));
          }
        });
  }

  /// <summary>
  /// Null or empty input comes back as is.
  /// </summary>
  public static string? RemoveChar(this string? value, char removed)
  {
    if (string.IsNullOrEmpty(value))
    {
      return value;
    }

    char[] buffer = new char[value.Length];
    int count = 0;
    // Every character is written at count, but count only advances for kept characters, so a
    // removed one is overwritten by the next. For example, "a-b" without '-' gives "ab".
    foreach (char c in value)
    {
      buffer[count] = c;
      if (c != removed)
      {
        count++;
      }
    }

    return new string(buffer, 0, count);
  }

  /// <summary>
  /// Removes every character found in removed; an empty set returns the input unchanged.
  /// </summary>
  public static string? RemoveChars(this string? value, ReadOnlySpan<char> removed)
  {
    if (string.IsNullOrEmpty(value) || removed.IsEmpty)
    {
      return value;
    }

    return new string(value.AsSpan().FilterOutChars(removed));
  }

  /// <summary>
  /// Span form of RemoveChars: empty source gives "", and an empty set copies the source unchanged.
  /// </summary>
  public static string RemoveCharsFrom(this ReadOnlySpan<char> source, ReadOnlySpan<char> removed)
  {
    if (source.IsEmpty)
    {
      return "";
    }

    if (removed.IsEmpty)
    {
      return new string(source);
    }

    return new string(source.FilterOutChars(removed));
  }

  /// <summary>
  /// Copies the characters not in removed into a new buffer of the source's length and returns only
  /// the filled part through StringJoiner.ToReadOnlySpan.
  /// </summary>
  public static ReadOnlySpan<char> FilterOutChars(this ReadOnlySpan<char> source, ReadOnlySpan<char> removed)
  {
    char[] buffer = new char[source.Length];
    int count = 0;
    foreach (char c in source)
    {
      if (!removed.Contains(c))
      {
        buffer[count++] = c;
      }
    }

    return StringJoiner.ToReadOnlySpan<char>(buffer, 0, count);
  }

  public static string RemoveSpanChars(this string? value, ReadOnlySpan<char> removed)
  {
    return RemoveChars(value, removed);
  }

  /// <summary>
  /// Replaces the inclusive range start..end with replacement. For example, "abcdef" with start 1,
  /// end 3 and "X" gives "aXef". A start of 0 or less drops nothing in front of the replacement,
  /// and an end at or past the last index keeps no tail.
  /// </summary>
  public static string ReplaceAtIndex(this string value, int start, int end, ReadOnlySpan<char> replacement)
  {
    if (start > 0)
    {
      return end < value.Length - 1
                 ? string.Concat(value.AsSpan(0, start), replacement, value.AsSpan(end + 1))
                 : string.Concat(value.AsSpan(0, start), replacement);
    }

    return end < value.Length - 1
               ? string.Concat(replacement, value.AsSpan(end + 1))
               : new string(replacement);
  }

  /// <summary>
  /// An empty oldValue would make string.Replace throw, so the value is returned as is instead.
  /// </summary>
  public static string ReplaceOrdinal(this string? value, string? oldValue, string? newValue)
  {
    if (string.IsNullOrEmpty(value))
    {
      return "";
    }

    if (string.IsNullOrEmpty(oldValue))
    {
      return value;
    }

    return value.Replace(oldValue, newValue, StringComparison.Ordinal);
  }

  /// <summary>
  /// Scans left to right and replaces each non-overlapping run of sequence with one character. For
  /// example, "a--b" with "--" and '_' gives "a_b", and "---" gives "_-".
  /// </summary>
  public static string? ReplaceSequenceWithChar(this string? value, string? sequence, char replacement)
  {
    if (string.IsNullOrEmpty(value)
        || string.IsNullOrEmpty(sequence)
        || value.Length < sequence.Length)
    {
      return value;
    }

    StringBuilder builder = new();
    int index = 0;
    // The loop stops where a full sequence no longer fits; the last few characters are copied
    // afterward.
    while (index <= value.Length - sequence.Length)
    {
      if (value.AsSpan(index, sequence.Length).SequenceEqual(sequence.AsSpan()))
      {
        builder.Append(replacement);
        index += sequence.Length;
      }
      else
      {
        builder.Append(value[index]);
        index++;
      }
    }

    // Copies the remaining characters that were too few to hold a whole sequence.
    if (index < value.Length)
    {
      builder.Append(value, index, value.Length - index);
    }

    return builder.ToString();
  }

  /// <summary>
  /// Replaces each occurrence of oldValue with whatever replacer returns. The replacer receives the
  /// matched text, its zero-based match number, and the caller's state.
  /// </summary>
  public static string ReplaceEach<TState>(
      this string? value,
      string? oldValue,
      Func<ReadOnlySpan<char>, int, TState, ReadOnlySpan<char>> replacer,
      TState state,
      StringComparison comparison = StringComparison.Ordinal)
  {
    if (string.IsNullOrEmpty(value))
    {
      return "";
    }

    if (string.IsNullOrEmpty(oldValue))
    {
      return value;
    }

    int start = 0;
    int found;
    int matchIndex = 0;
    SpanWriter writer = default;
    // The search resumes right after each match, so matches never overlap, and the text between
    // matches is copied unchanged.
    while ((found = value.IndexOf(oldValue, start, comparison)) >= 0)
    {
      ReadOnlySpan<char> match = value.AsSpan(found, oldValue.Length);
      writer.Append(value, start, found - start);
      // The replacer's span is appended before the next search runs.
      writer.Append(replacer(match, matchIndex++, state));
      start = found + oldValue.Length;
    }

    // The tail after the last match, or the whole string when there was no match, is copied.
    writer.Append(value, start, value.Length - start);

    // Reads the result and resets the writer in one step.
    return writer.ToStringAndClear();
  }

  /// <summary>
  /// Replaces only the last occurrence; "a.b.c" with "." and "-" gives "a.b-c". A null newValue
  /// removes the match.
  /// </summary>
  public static string ReplaceLast(
      this string? value,
      string? oldValue,
      string? newValue,
      StringComparison comparison = StringComparison.Ordinal)
  {
    if (string.IsNullOrEmpty(value))
    {
      return "";
    }

    if (string.IsNullOrEmpty(oldValue))
    {
      return value;
    }

    int index = value.LastIndexOf(oldValue, comparison);
    if (index < 0)
    {
      return value;
    }

    return value[..index] + newValue + value[(index + oldValue.Length)..];
  }

  /// <summary>
  /// Note the argument order: the replacement text comes before the set of characters to replace.
  /// Null and empty input come back unchanged.
  /// </summary>
  public static string? ReplaceChars(this string? value, ReadOnlySpan<char> replacement, ReadOnlySpan<char> chars)
  {
    return !string.IsNullOrEmpty(value)
               ? value.AsSpan().ReplaceCharsWith(replacement, chars)
               : value;
  }

  /// <summary>
  /// Picks a path based on the inputs: an empty set copies the source, an empty replacement removes
  /// the listed characters, and otherwise each listed character becomes the whole replacement.
  /// </summary>
  public static string ReplaceCharsWith(
      this ReadOnlySpan<char> source,
      ReadOnlySpan<char> replacement,
      ReadOnlySpan<char> chars)
  {
    if (source.IsEmpty)
    {
      return "";
    }

    if (chars.IsEmpty)
    {
      return new string(source);
    }

    if (replacement.IsEmpty)
    {
      return source.RemoveCharsFrom(chars);
    }

    return source.ReplaceAnyCharsWith(replacement, chars);
  }

  /// <summary>
  /// For example, "a,b;c" with "__" and ",;" gives "a__b__c". The builder starts at the source
  /// length, since the result is at least that long when replacement is non-empty.
  /// </summary>
  public static string ReplaceAnyCharsWith(
      this ReadOnlySpan<char> source,
      ReadOnlySpan<char> replacement,
      ReadOnlySpan<char> chars)
  {
    StringBuilder builder = new(source.Length);
    foreach (char c in source)
    {
      if (chars.Contains(c))
      {
        builder.Append(replacement);
      }
      else
      {
        builder.Append(c);
      }
    }

    return builder.ToString();
  }

  /// <summary>
  /// Like ReplaceChars, but each listed character gets its own replacement text from mapper.
  /// </summary>
  public static string? ReplaceCharsWithMemory(
      this string? value,
      Func<char, ReadOnlyMemory<char>> mapper,
      ReadOnlySpan<char> chars)
  {
    return !string.IsNullOrEmpty(value)
               ? value.AsSpan().ReplaceCharsWithFactory(mapper, chars)
               : value;
  }

  public static string ReplaceCharsWithFactory(
      this ReadOnlySpan<char> source,
      Func<char, ReadOnlyMemory<char>>? mapper,
      ReadOnlySpan<char> chars)
  {
    if (source.IsEmpty)
    {
      return "";
    }

    if (chars.IsEmpty)
    {
      return new string(source);
    }

    // A null mapper removes the listed characters instead of replacing them.
    if (mapper is null)
    {
      return source.RemoveCharsFrom(chars);
    }

    return source.ReplaceWithMappers(mapper, chars);
  }

  /// <summary>
  /// Calls mapper once for every listed character in the source, in order, and keeps the other
  /// characters as they are.
  /// </summary>
  public static string ReplaceWithMappers(
      this ReadOnlySpan<char> source,
      Func<char, ReadOnlyMemory<char>> mapper,
      ReadOnlySpan<char> chars)
  {
    StringBuilder builder = new(source.Length);
    foreach (char c in source)
    {
      if (chars.Contains(c))
      {
        builder.Append(mapper(c));
      }
      else
      {
        builder.Append(c);
      }
    }

    return builder.ToString();
  }

  /// <summary>
  /// Unlike string.Contains, an empty part returns false here.
  /// </summary>
  public static bool ContainsOrdinal(this string? value, string? part) =>
      !string.IsNullOrEmpty(value)
      && !string.IsNullOrEmpty(part)
      && value.Contains(part, StringComparison.Ordinal);

  public static bool ContainsIgnoreCase(this string? value, string? part) =>
      !string.IsNullOrEmpty(value)
      && !string.IsNullOrEmpty(part)
      && value.Contains(part, StringComparison.OrdinalIgnoreCase);

  /// <summary>
  /// Returns true on the first non-empty part that occurs in value; null and empty parts are
  /// skipped.
  /// </summary>
  public static bool ContainsAnyWith(this string? value, StringComparison comparison, ReadOnlySpan<string?> parts)
  {
    if (string.IsNullOrEmpty(value) || parts.IsEmpty)
    {
      return false;
    }

    foreach (string? part in parts)
    {
      if (!string.IsNullOrEmpty(part) && value.IndexOf(part, comparison) > -1)
      {
        return true;
      }
    }

    return false;
  }

  public static bool ContainsAnyIgnoreCase(this string? value, ReadOnlySpan<string?> parts) =>
      value.ContainsAnyWith(StringComparison.OrdinalIgnoreCase, parts);

  /// <summary>
  /// A single character uses IndexOf(char, Ordinal); more than one uses span IndexOfAny.
  /// </summary>
  public static bool ContainsAnyChar(this string? value, ReadOnlySpan<char> chars)
  {
    if (string.IsNullOrEmpty(value) || chars.Length == 0)
    {
      return false;
    }

    return chars.Length != 1
               ? value.AsSpan().IndexOfAny(chars) > -1
               : value.IndexOf(chars[0], StringComparison.Ordinal) > -1;
  }

  /// <summary>
  /// Unlike StartsWithOrdinal, an empty suffix returns true here, because string.EndsWith("") is
  /// true; only null is rejected.
  /// </summary>
  public static bool EndsWithOrdinal(this string? value, string? suffix) =>
      value is not null && suffix is not null && value.EndsWith(suffix, StringComparison.Ordinal);

  public static bool EndsWithIgnoreCase(this string? value, string? suffix) =>
      value is not null && suffix is not null && value.EndsWith(suffix, StringComparison.OrdinalIgnoreCase);

  /// <summary>
  /// Returns true on the first non-empty suffix that matches; null and empty suffixes never match.
  /// </summary>
  public static bool EndsWithAnyWith(this string? value, StringComparison comparison, ReadOnlySpan<string?> suffixes)
  {
    if (string.IsNullOrEmpty(value) || suffixes.IsEmpty)
    {
      return false;
    }

    foreach (string? suffix in suffixes)
    {
      if (!string.IsNullOrEmpty(suffix) && value.EndsWith(suffix, comparison))
      {
        return true;
      }
    }

    return false;
  }

  public static bool EndsWithAnyOrdinal(this string? value, ReadOnlySpan<string?> suffixes) =>
      value.EndsWithAnyWith(StringComparison.Ordinal, suffixes);

  public static bool EndsWithAnyIgnoreCase(this string? value, ReadOnlySpan<string?> suffixes) =>
      value.EndsWithAnyWith(StringComparison.OrdinalIgnoreCase, suffixes);

  [MethodImpl(MethodImplOptions.AggressiveInlining)]
  public static bool StartsWithOrdinal(this string? value, string? prefix) =>
      !string.IsNullOrEmpty(value)
      && !string.IsNullOrEmpty(prefix)
      && value.StartsWith(prefix, StringComparison.Ordinal);

  [MethodImpl(MethodImplOptions.AggressiveInlining)]
  public static bool StartsWithIgnoreCase(this string? value, string? prefix) =>
      !string.IsNullOrEmpty(value)
      && !string.IsNullOrEmpty(prefix)
      && value.StartsWith(prefix, StringComparison.OrdinalIgnoreCase);

  /// <summary>
  /// index receives the position of the first matching prefix in prefixes, or -1.
  /// </summary>
  public static bool TryStartsWithAny(
      this string? value,
      StringComparison comparison,
      out int index,
      ReadOnlySpan<string?> prefixes) =>
      value.AsSpan().TryStartsWithAnyWith(comparison, out index, prefixes);

  public static bool TryStartsWithAnyWith(
      this ReadOnlySpan<char> value,
      StringComparison comparison,
      out int index,
      ReadOnlySpan<string?> prefixes)
  {
    // The comparison is passed as the state, so the lambda can stay static.
    return TryMatchAny(
        value,
        comparison,
        static (source, prefix, stringComparison) => source.StartsWith(prefix.AsSpan(), stringComparison),
        out index,
        prefixes);
  }

  /// <summary>
  /// Ordinal test that discards the index of the matching prefix.
  /// </summary>
  public static bool StartsWithAny(this string? value, ReadOnlySpan<string?> prefixes) =>
      value.TryStartsWithAny(StringComparison.Ordinal, out _, prefixes);

  /// <summary>
  /// Returns the first index inside the resolved range whose entry equals value under the
  /// comparison, or -1.
  /// </summary>
  public static int IndexOfInList(
      this IReadOnlyList<string?> list,
      string? value,
      StringComparison comparison = StringComparison.Ordinal,
      IndexRange<int> range = default)
  {
    if (CoreUtilities.TryGetListBounds<int, string>(ref range, list, out int start, out int end, out _))
    {
      // end is inclusive here.
      for (int i = start; i <= end; i++)
      {
        if (string.Equals(list[i], value, comparison))
        {
          return i;
        }
      }
    }

    return -1;
  }

  /// <summary>
  /// Reports whether anything was appended.
  /// </summary>
  public static bool AppendIfNotEmpty(this StringBuilder builder, string? value)
  {
    if (value.IsEmpty())
    {
      return false;
    }

    builder.Append(value);
    return true;
  }

  /// <summary>
  /// The uint count is cast to int for StringBuilder.Append(char, int).
  /// </summary>
  public static StringBuilder AppendRepeatedChar(this StringBuilder builder, char value, uint count) =>
      builder.Append(value, (int)count);

  [MethodImpl(MethodImplOptions.AggressiveInlining)]
  public static StringBuilder AppendSpaces(this StringBuilder builder, string? value, uint count = 1u) =>
      builder.Append(value).AppendRepeatedChar(' ', count);

  /// <summary>
  /// Appends each selected text followed by the separator, then trims the trailing separator. Text
  /// already in the builder is untouched. For example, "," over [1, 2] yields "1,2".
  /// </summary>
  public static StringBuilder? AppendJoined<T, TState>(
      this StringBuilder? builder,
      string? separator,
      ReadOnlySpan<T> items,
      Func<T, TState, string?> selector,
      TState state,
      bool skipEmpty = false)
  {
    if (builder is null || items.IsEmpty)
    {
      return builder;
    }

    // Recording the starting length keeps the trim from cutting into earlier content when nothing
    // new was added.
    int before = builder.Length;
    foreach (T item in items)
    {
      string? text = selector(item, state);
      if (!skipEmpty || !string.IsNullOrEmpty(text))
      {
        builder.Append(text).Append(separator);
      }
    }

    if (separator?.Length > 0 && builder.Length > before)
    {
      builder.Length -= separator.Length;
    }

    return builder;
  }

  public static StringBuilder? AppendWrapped(
      this StringBuilder? builder,
      string? value,
      string? prefix = null,
      string? suffix = null)
  {
    if (builder is not null && !string.IsNullOrEmpty(value))
    {
      if (!string.IsNullOrEmpty(prefix))
      {
        builder.Append(prefix);
      }

      builder.Append(value);

      if (!string.IsNullOrEmpty(suffix))
      {
        builder.Append(suffix);
      }
    }

    return builder;
  }

  /// <summary>
  /// Without a selector, each item's ToString is used. Empty texts are skipped when there is a
  /// separator.
  /// </summary>
  public static StringBuilder? AppendJoinedItems<T>(
      this StringBuilder? builder,
      string? separator,
      IEnumerable<T>? items,
      Func<T, string?>? selector = null)
  {
    if (builder is null || items is null)
    {
      return builder;
    }

    selector ??= static item => item?.ToString();

    // With no separator, the work goes to AppendMapped, which appends every text and needs no
    // trimming.
    if (string.IsNullOrEmpty(separator))
    {
      return builder.AppendMapped(separator, items, selector, false);
    }

    int before = builder.Length;
    foreach (T item in items)
    {
      string? text = selector(item);
      if (!string.IsNullOrEmpty(text))
      {
        builder.Append(text).Append(separator);
      }
    }

    // At least one text and separator were added, so removing one separator length removes only
    // the trailing one.
    if (builder.Length > before)
    {
      builder.Length -= separator.Length;
    }

    return builder;
  }

  public static StringBuilder? AppendJoinedSpan<T>(
      this StringBuilder? builder,
      string? separator,
      ReadOnlySpan<T> items,
      Func<T, string?>? selector = null)
  {
    if (builder is null || items.IsEmpty)
    {
      return builder;
    }

    selector ??= static item => item?.ToString();

    int before = builder.Length;
    foreach (T item in items)
    {
      string? text = selector(item);
      if (!string.IsNullOrEmpty(text))
      {
        builder.Append(text).Append(separator);
      }
    }

    if (separator?.Length > 0 && builder.Length > before)
    {
      builder.Length -= separator.Length;
    }

    return builder;
  }

  [MethodImpl(MethodImplOptions.AggressiveInlining)]
  public static StringBuilder? AppendIfTrue(this StringBuilder? builder, bool condition, string? value)
  {
    if (builder is not null && !string.IsNullOrEmpty(value) && condition)
    {
      builder.Append(value);
    }

    return builder;
  }

  [MethodImpl(MethodImplOptions.AggressiveInlining)]
  public static StringBuilder? AppendIfAbsent(this StringBuilder? builder, string? value, bool ignoreCase = false)
  {
    // Appends only when the builder does not already end with value, compared with
    // EndsWithBuilder; a builder shorter than value cannot end with it.
    if (builder is not null
        && !string.IsNullOrEmpty(value)
        && (builder.Length < value.Length || !builder.EndsWithBuilder(value, ignoreCase)))
    {
      builder.Append(value);
    }

    return builder;
  }

  /// <summary>
  /// Appends each mapped item. With a separator, the final one is removed, and skipEmpty drops null
  /// or empty texts.
  /// </summary>
  public static StringBuilder? AppendMapped<T>(
      this StringBuilder? builder,
      string? separator,
      IEnumerable<T> items,
      Func<T, string?> selector,
      bool skipEmpty = false)
  {
    if (builder is null)
    {
      return builder;
    }

    // With no separator there is nothing to trim afterward.
    if (separator.IsEmpty())
    {
      foreach (T item in items)
      {
        builder.Append(selector(item));
      }
    }
    else
    {
      int before = builder.Length;
      foreach (T item in items)
      {
        string? text = selector(item);
        if (!skipEmpty || !string.IsNullOrEmpty(text))
        {
          builder.Append(text).Append(separator);
        }
      }

      if (builder.Length > before)
      {
        builder.Length -= separator.Length;
      }
    }

    return builder;
  }

  public static StringBuilder? AppendMappedSpan<T>(
      this StringBuilder? builder,
      string? separator,
      ReadOnlySpan<T> items,
      Func<T, string?> selector,
      bool skipEmpty = false)
  {
    if (builder is null)
    {
      return builder;
    }

    if (separator.IsEmpty())
    {
      foreach (T item in items)
      {
        builder.Append(selector(item));
      }
    }
    else
    {
      int before = builder.Length;
      foreach (T item in items)
      {
        string? text = selector(item);
        if (!skipEmpty || !string.IsNullOrEmpty(text))
        {
          builder.Append(text).Append(separator);
        }
      }

      if (builder.Length > before)
      {
        builder.Length -= separator.Length;
      }
    }

    return builder;
  }

  /// <summary>
  /// Same as AppendMappedSpan with a one-character separator, so the trim below removes exactly one
  /// char.
  /// </summary>
  public static StringBuilder? AppendMappedCharSeparated<T>(
      this StringBuilder? builder,
      char separator,
      ReadOnlySpan<T> items,
      Func<T, string?> selector,
      bool skipEmpty = false)
  {
    if (builder is null)
    {
      return builder;
    }

    int before = builder.Length;
    foreach (T item in items)
    {
      string? text = selector(item);
      if (!skipEmpty || !string.IsNullOrEmpty(text))
      {
        builder.Append(text).Append(separator);
      }
    }

    if (builder.Length > before)
    {
      builder.Length--;
    }

    return builder;
  }

  /// <summary>
  /// A count at or above the builder's length empties it; zero or negative does nothing.
  /// </summary>
  public static StringBuilder? TrimBuilderEnd(this StringBuilder? builder, int count)
  {
    if (builder is null || builder.Length == 0 || count <= 0)
    {
      return builder;
    }

    if (builder.Length > count)
    {
      builder.Length -= count;
    }
    else
    {
      builder.Clear();
    }

    return builder;
  }

  /// <summary>
  /// Removes one trailing line ending, "\n", "\r\n" or a lone "\r". For example, "ab\r\n" becomes
  /// "ab", and "a\n\n" keeps one '\n'.
  /// </summary>
  public static StringBuilder? TrimLineEnding(this StringBuilder? builder)
  {
    if (builder is null || builder.Length == 0)
    {
      return builder;
    }

    int last = builder.Length - 1;
    if (builder[last] == '\n')
    {
      last--;
    }

    // The index check covers a builder that held only "\n".
    if (last >= 0 && builder[last] == '\r')
    {
      last--;
    }

    // The length is changed only when something was removed.
    if (last != builder.Length - 1)
    {
      builder.Length = last + 1;
    }

    return builder;
  }

  /// <summary>
  /// Compares value with the builder's tail char by char without calling ToString. Null, empty or
  /// overlong values return false.
  /// </summary>
  public static bool EndsWithBuilder(this StringBuilder? builder, string? value, bool ignoreCase = false)
  {
    if (builder is null || string.IsNullOrEmpty(value) || value.Length > builder.Length)
    {
      return false;
    }

    int builderLast = builder.Length - 1;
    int valueLast = value.Length - 1;
    if (!ignoreCase)
    {
      for (int i = 0; i < value.Length; i++)
      {
        if (builder[builderLast - i] != value[valueLast - i])
        {
          return false;
        }
      }
    }
    else
    {
      // Case-insensitive matching folds both characters with Alphabets.FoldCase before comparing.
      for (int i = value.Length - 1; i >= 0; i--)
      {
        if (Alphabets.FoldCase(builder[builderLast - i]) != Alphabets.FoldCase(value[valueLast - i]))
        {
          return false;
        }
      }
    }

    return true;
  }

  /// <summary>
  /// Reads bytes up to a zero terminator and widens each byte to one char, so each byte maps to
  /// U+0000 through U+00FF. The pointer is left on the terminator, not past it.
  /// </summary>
  public static unsafe string ReadNullTerminated(ref byte* pointer, int maxLength = int.MaxValue)
  {
    byte* start = pointer;
    // The scan does not stop at maxLength; the cap only limits how many bytes become characters.
    while (*pointer != 0)
    {
      pointer++;
    }

    // For example, 10 bytes before the terminator with maxLength 4 gives a 4-char string.
    int length = (int)long.Min(pointer - start, maxLength);
    if (length <= 0)
    {
      return "";
    }

    // The start address is passed as nint because a pointer cannot be a generic state argument or
    // be captured by the static lambda.
    return string.Create(
        length,
        (nint)start,
        static (span, address) =>
        {
          byte* source = (byte*)address;
          for (int i = 0; i < span.Length; i++)
          {
            span[i] = (char)*source++;
          }
        });
  }

  #endregion

  #region Methods

  /// <summary>
  /// Hands out the calling thread's cached builder, clearing it, or a new one if none is cached.
  /// The field is set to null while the builder is out, so a nested RentBuilder on the same thread
  /// gets a separate builder.
  /// </summary>
  [MethodImpl(MethodImplOptions.AggressiveInlining)]
  public static StringBuilder RentBuilder()
  {
    StringBuilder? builder = cachedBuilder;
    if (builder is null)
    {
      return new StringBuilder();
    }

    builder.Clear();
    cachedBuilder = null;

    return builder;
  }

  /// <summary>
  /// Reads the result before clearing. A negative length, the default, reads the whole builder;
  /// otherwise it reads length chars from startWith. The builder then becomes the thread's cached
  /// one, so the caller must not use it afterward.
  /// </summary>
  [MethodImpl(MethodImplOptions.AggressiveInlining)]
  public static string ReturnBuilder(
      StringBuilder builder,
      int startWith = 0,
      int length = -1)
  {
    string result = length >= 0
                        ? builder.ToString(startWith, length)
                        : builder.ToString();

    cachedBuilder = builder;
    builder.Clear();

    return result;
  }

  /// <summary>
  /// Returns true at the first non-empty candidate that match accepts, setting index to its
  /// position; index stays -1 otherwise.
  /// </summary>
  private static bool TryMatchAny<TState>(
      ReadOnlySpan<char> source,
      TState state,
      Func<ReadOnlySpan<char>, string, TState, bool> match,
      out int index,
      ReadOnlySpan<string?> candidates)
  {
    index = -1;
    if (source.IsEmpty || candidates.IsEmpty)
    {
      return false;
    }

    for (int i = 0; i < candidates.Length; i++)
    {
      string? candidate = candidates[i];
      if (!string.IsNullOrEmpty(candidate) && match(source, candidate, state))
      {
        index = i;
        return true;
      }
    }

    return false;
  }

  #endregion

  /// <summary>
  /// ThreadStatic gives each thread its own slot, so builders lent by RentBuilder are never shared
  /// across threads.
  /// </summary>
  [ThreadStatic]
  private static StringBuilder? cachedBuilder;
}
