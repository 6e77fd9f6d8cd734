/*
 * Wraps an Encoding so that a default instance still behaves as UTF-8, and keeps shared UTF-8,
 * UTF-16 and ASCII instances. The static constructor registers the code pages provider, which lets
 * the code page and name constructors reach legacy encodings through Encoding.GetEncoding.
 * Equality, hashing and text all defer to the wrapped Encoding.
 */
using System;
using System.Runtime.CompilerServices;
using System.Text;


public readonly struct TextEncoding : IEquatable<TextEncoding>, IEquatable<Encoding>
{
    /// <summary>
    /// Constructed with false, so it emits no byte order mark.
    /// </summary>
    public static readonly UTF8Encoding Utf8 = new(false);

    private static UnicodeEncoding? unicode;

    /// <summary>
    /// Little-endian UTF-16 without a byte order mark, created on first access.
    /// </summary>
    public static UnicodeEncoding Unicode => unicode ?? (unicode = new(false, false));

    public static readonly ASCIIEncoding Ascii = new();

    public static readonly TextEncoding Utf8Default = new(Utf8);

    public static readonly TextEncoding AsciiDefault = new(Ascii);

    private readonly Encoding? encoding;

    /// <summary>
    /// A default-constructed value has no encoding and falls back to Utf8.
    /// </summary>
    public Encoding Inner => encoding ?? Utf8;

    static TextEncoding()
    {
        // Registration failures are swallowed, so code pages that need the provider then fail
        // later inside GetEncoding.
        try
        {
            Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
        }
        catch
        {
        }
    }

    public TextEncoding(Encoding encoding) => this.encoding = encoding;

    /// <summary>
    /// Encoding.GetEncoding throws for an unknown code page or name.
    /// </summary>
    public TextEncoding(int codePage) => encoding = Encoding.GetEncoding(codePage);

    public TextEncoding(string name) => encoding = Encoding.GetEncoding(name);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public override string ToString()
        => Inner.ToString() ?? "";

    /// <summary>
    /// Any other object is compared against the wrapped encoding, so a TextEncoding can equal a
    /// plain Encoding.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public override bool Equals(object? obj) => obj is TextEncoding other ? Equals(other) : Inner.Equals(obj);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public override int GetHashCode() => Inner.GetHashCode();

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public bool Equals(Encoding? other)
        => Inner.Equals(other);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public bool Equals(TextEncoding other)
        => Inner.Equals(other.Inner);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static TextEncoding FromName(string name)
        => new(name);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static TextEncoding FromCodePage(int codePage)
        => new(codePage);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static TextEncoding FromEncoding(Encoding encoding)
        => new(encoding);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static Encoding ToEncoding(TextEncoding value)
        => value.Inner;

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static bool IsEqual(TextEncoding left, TextEncoding right)
        => left.Equals(right);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static bool IsNotEqual(TextEncoding left, TextEncoding right)
        => !left.Equals(right);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static bool IsEqualTo(TextEncoding left, Encoding? right)
        => left.Equals(right);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static bool IsNotEqualTo(TextEncoding left, Encoding? right)
        => !left.Equals(right);
}
