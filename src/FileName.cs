/*
 * Holds a file name as a StringSegment. Construction checks the name unless the caller marks it as
 * trusted. When checking, only the text after the last path separator is kept, and an empty name
 * or one with invalid characters throws a TemplateException. Equality and hashing both use
 * FsPath.Comparison, so comparing with a FileName, an FsPath or a string gives the same answer.
 * Static helpers test names (IsValid) and repair raw strings (Sanitize).
 */
using System;
using System.Buffers;
using System.Runtime.CompilerServices;

/// <summary>
/// 文件名。
/// </summary>
public partial struct FileName : ICacheable, IEquatable<FileName>, IEquatable<FsPath>, IEquatable<string>, IDefaultable<FileName> {
    /// <summary>
    /// Value handed out by GetEmpty and used as the IDefaultable default.
    /// </summary>
    private static readonly FileName EmptyValue;

    public static readonly char[] InvalidChars = System.IO.Path.GetInvalidFileNameChars();
    /// <summary>
    /// Built once from InvalidChars so that the constructor and IsValid can run a vectorized
    /// ContainsAny search.
    /// </summary>
    public static readonly SearchValues<char> InvalidCharSearch = SearchValues.Create((ReadOnlySpan<char>)InvalidChars);
    /// <summary>
    /// The platform's invalid file-name characters with every backslash removed.
    /// </summary>
    public static readonly char[] InvalidCharsExceptSeparator = ArrayHelpers.RemoveAllEqual(System.IO.Path.GetInvalidFileNameChars(), '\\', default(IndexRange<int>));
    /// <summary>
    /// The platform's invalid file-name characters with the characters of
    /// WildcardMatcher.WildcardChars removed.
    /// </summary>
    public static readonly char[] InvalidCharsExceptWildcards = ArrayHelpers.RemoveMatchingValues(System.IO.Path.GetInvalidFileNameChars(), default(IndexRange<int>), WildcardMatcher.WildcardChars);

    private readonly StringSegment _path;

    public static FileName GetEmpty() => EmptyValue;

    static FileName IDefaultable<FileName>.Default => GetEmpty();

    /// <summary>
    /// 文件名。
    /// </summary>
    /// <param name="name">文本。</param>
    /// <param name="trusted">为真时不作检查。</param>
    public FileName(string name, bool trusted = false) : this(Alphabets.Create(name), trusted) {
    }

    /// <summary>
    /// 文件名，取路径的最后一段并检查其字符。
    /// </summary>
    /// <param name="path">路径。</param>
    /// <param name="trusted">为真时不作检查。</param>
    public FileName(StringSegment path, bool trusted = false) {
        // A trusted segment is stored as given, so a path with separators is kept whole and no
        // characters are checked.
        if (trusted) {
            _path = path;
            return;
        }
        if (path.IsEmpty)
            throw new TemplateException(ErrorCode.EmptyPath, null, null, null);
        // The search runs over the whole Source string, and subtracting Offset makes the index
        // relative to the segment. For example, with Offset 2 and the last separator at source
        // position 3, index is 1 and the name starts at source position 4.
        int index = path.Source.LastIndexOfAny(FsPath.Separators) - path.Offset;
        StringSegment name = index < 0 ? path : Alphabets.CreateFrom(path.Source, index + 1 + path.Offset);
        // A path that ends in a separator, such as "dir/", leaves an empty name here.
        if (name.IsEmpty)
            throw new TemplateException(ErrorCode.EmptyFileName, null, null, null);
        if (name.AsSpan().ContainsAny(InvalidCharSearch))
            throw new TemplateException(ErrorCode.InvalidFileNameChars, null, null, null);
        _path = name;
    }

    public StringSegment Path => _path;

    public bool IsAbsolute => Path.IsRooted;

    /// <summary>
    /// 第一个点之前的部分。
    /// </summary>
    public StringSegment BaseName {
        get {
            // "a.b.c" gives "a". A name with no dot (index -1) or one that starts with a dot
            // (index 0) gives Empty.
            int index = Path.IndexOf('.', 0, int.MaxValue);
            return index > 0 ? Path.Slice(0, index, Tier.Shared) : StringSegment.Empty;
        }
    }

    /// <summary>
    /// A string goes straight to Equals(string). Any other type is unequal.
    /// </summary>
    public override bool Equals(object? obj) => obj switch {
        FileName name when Equals(name) => true,
        FsPath path when Equals(path) => true,
        string text => Equals(text),
        _ => false,
    };

    /// <summary>
    /// Hashes with the same comparison that Equals uses, so names that compare equal also hash
    /// equal.
    /// </summary>
    public override int GetHashCode() => string.GetHashCode(StringSegment.ToSpan(Path), FsPath.Comparison);

    public static bool IsEqual(FileName left, FileName right) => left.Equals(right);

    public static bool NotEqual(FileName left, FileName right) => !left.Equals(right);

    public bool Equals(FileName other) => Path.EqualsSegment(other.Path, FsPath.Comparison);

    public bool Equals(FsPath other) => Path.EqualsSpan(other.RawPath.AsSpan(), FsPath.Comparison);

    public bool Equals(string? other) => Path.EqualsSpan(other.AsSpan(), FsPath.Comparison);

    /// <summary>
    /// Two nulls are equal. A single null is never equal to a non-null string.
    /// </summary>
    public static bool EqualPaths(string? first, string? second) {
        if (first == null && second == null)
            return true;
        if (first != null && second != null)
            return Alphabets.Create(first).EqualsSpan(second.AsSpan(), FsPath.Comparison);
        return false;
    }

    public override string ToString() => Path.ToString();

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static FileName FromString(string name) => new(name, false);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static FileName FromPath(StringSegment path) => new(path, false);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static StringSegment GetPath(FileName name) => name.Path;

    /// <summary>
    /// Unlike the constructor, this does not strip a leading path, so a separator that is in
    /// InvalidChars makes the name fail. throwOnError picks between returning false and throwing
    /// AccessException.
    /// </summary>
    public static bool IsValid(StringSegment name, bool throwOnError = false) {
        if (name.IsEmpty || name.AsSpan().ContainsAny(InvalidCharSearch)) {
            if (!throwOnError)
                return false;
            throw new AccessException(AccessException.ErrorCode.InvalidName, default(FsPath), "");
        }
        return true;
    }

    /// <summary>
    /// 替换无效字符并规整点号。
    /// </summary>
    /// <param name="name">文件名。</param>
    /// <param name="replacement">替换文本。</param>
    /// <returns></returns>
    public static string Sanitize(string name, string replacement = "_") {
        // Returns "" for empty input. Otherwise each invalid character becomes the replacement
        // text, then each DotsRegex match becomes a single dot.
        if (StringExtensions.IsEmpty(name))
            return "";
        name = StringExtensions.ReplaceChars(name, replacement.AsSpan(), InvalidChars);
        name = DotsRegex.Replace(name, ".");
        return name;
    }
}
