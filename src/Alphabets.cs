using System;

/// <summary>
/// Character sets and character tests, and making <see cref="StringSegment"/>s of strings.
/// </summary>
public static partial class Alphabets
{
    /// <summary>Digits of bases up to 36, letters in upper case.</summary>
    public static readonly char[] uwb = "0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZ".ToCharArray();

    /// <summary>Digits of bases up to 36, letters in lower case.</summary>
    public static readonly char[] LowerDigits = "0123456789abcdefghijklmnopqrstuvwxyz".ToCharArray();

    /// <summary>The characters of a product code: digits of base 36, letters in upper case.</summary>
    public static char[] CodeChars => uwb;

    /// <summary>The character as compared when case is ignored.</summary>
    public static char FoldCase(char c) => char.ToLowerInvariant(c);

    public static char FoldSeparatorCase(char c) => FoldCase(c);

    public static char FoldTargetCase(char c) => FoldCase(c);

    public static bool IsAsciiLetter(char c) => char.IsAsciiLetter(c);

    public static bool IsWhiteSpace(char c) => char.IsWhiteSpace(c);

    /// <summary>The opening and closing character a <see cref="Signature"/> packs (high and low 16 bits).</summary>
    public static void GetPairChars(Signature signature, out char open, out char close)
    {
        open = (char)((uint)signature >> 16);
        close = (char)((uint)signature & 0xFFFF);
    }

    public static StringSegment Create(string text) => new(text ?? "", 0);

    public static StringSegment ToSegment(string text) => Create(text);

    /// <summary>The text from <paramref name="start"/> on.</summary>
    public static StringSegment CreateFrom(string text, int start) => new(text ?? "", start);

    public static StringSegment Tail(string text, int start) => CreateFrom(text, start);

    public static StringSegment Take(string text, int start, uint length) => new(text ?? "", start, length);

    /// <summary>The text from <paramref name="first"/> to <paramref name="last"/>, both included.</summary>
    public static StringSegment Between(string text, int first, int last) => new(text ?? "", first, last);

    /// <summary>Resolves <paramref name="range"/> in <paramref name="segment"/>: first and last index (included) and count; false when nothing is left.</summary>
    public static bool TryResolveRange(ref IndexRange<int> range, StringSegment segment, out int start, out int end, out int length)
        => range.TryResolve(segment.Length, out start, out end, out length);
}
