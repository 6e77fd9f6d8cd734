/*
 * Wraps an encoding so that text is converted exactly as the inner encoding does, but with an
 * empty preamble, so writers that ask for a byte-order mark write none.
 */
using System;
using System.Text;

/// <summary>
/// An encoding that encodes and decodes as the one it wraps but writes no preamble (byte-order mark).
/// </summary>
public sealed class PreambleStrippingEncoding(Encoding inner) : Encoding(inner.CodePage, inner.EncoderFallback, inner.DecoderFallback)
{
    /// <summary>
    /// Both the empty array and the default span mean there are no preamble bytes.
    /// </summary>
    public override byte[] GetPreamble() => [];

    public override ReadOnlySpan<byte> Preamble => default;

    /// <summary>
    /// Each count and conversion is passed to the inner encoding unchanged.
    /// </summary>
    public override int GetByteCount(char[] chars, int index, int count) => inner.GetByteCount(chars, index, count);

    public override int GetBytes(char[] chars, int charIndex, int charCount, byte[] bytes, int byteIndex) => inner.GetBytes(chars, charIndex, charCount, bytes, byteIndex);

    public override int GetCharCount(byte[] bytes, int index, int count) => inner.GetCharCount(bytes, index, count);

    public override int GetChars(byte[] bytes, int byteIndex, int byteCount, char[] chars, int charIndex) => inner.GetChars(bytes, byteIndex, byteCount, chars, charIndex);

    public override int GetMaxByteCount(int charCount) => inner.GetMaxByteCount(charCount);

    public override int GetMaxCharCount(int byteCount) => inner.GetMaxCharCount(byteCount);
}
