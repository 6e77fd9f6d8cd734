/*
 * Converts between strings and bytes through a TextEncoding wrapper or through ASCII, returning
 * empty results for empty input. Also decodes quoted-printable text into bytes.
 */
using System;
using System.IO;
using System.Text;

public static class TextEncodingHelper {
    public static byte[] GetBytes(string text, in TextEncoding encoding = default) =>
        !string.IsNullOrEmpty(text) ? encoding.Inner.GetBytes(text) : [];

    public static int GetBytesInto(string text, Span<byte> destination, in TextEncoding encoding = default) =>
        !string.IsNullOrEmpty(text) ? encoding.Inner.GetBytes(text.AsSpan(), destination) : 0;

    public static byte[] GetAsciiBytes(string text) =>
        !string.IsNullOrEmpty(text) ? Encoding.ASCII.GetBytes(text) : [];

    public static string GetString(ReadOnlySpan<byte> bytes, in TextEncoding encoding = default, IndexRange<int> range = default) {
        if (bytes.IsEmpty)
            return "";
        // Only a non-whole range is resolved; a range that cannot be resolved against bytes gives
        // an empty string.
        if (!range.IsWhole) {
            if (!CoreUtilities.TryResolveSpanRange<int, byte>(in range, bytes, out int offset, out _, out int count))
                return "";
            return encoding.Inner.GetString(bytes.Slice(offset, count));
        }
        return encoding.Inner.GetString(bytes);
    }

    public static string GetAsciiString(string text) => Encoding.ASCII.GetString(ByteConverter.ToBytes(text));

    public static Encoding WithoutPreamble(Encoding encoding) =>
        encoding.Preamble.Length != 0 ? new PreambleStrippingEncoding(encoding) : encoding;

    public static byte[] DecodeQuotedPrintable(string text) {
        if (StringExtensions.IsEmpty(text))
            return [];
        using MemoryStream output = new();
        for (int i = 0; i < text.Length; i++) {
            char current = text[i];
            // An escape is decoded only when at least two characters follow '='. An '=' followed
            // by CR or LF is a soft line break, and every CR and LF after it is dropped. For
            // "A=3Db" the output is 0x41, 0x3D, 0x62.
            if (current == '=' && i + 2 < text.Length) {
                char next = text[i + 1];
                if (next == '\n' || next == '\r') {
                    while (i + 1 < text.Length && (text[i + 1] == '\r' || text[i + 1] == '\n'))
                        i++;
                } else {
                    // Non-hex characters make Convert.ToByte throw a FormatException.
                    output.WriteByte(Convert.ToByte(text.Substring(i + 1, 2), 16));
                    i += 2;
                }
            } else {
                output.WriteByte((byte)current);
            }
        }
        return output.ToArray();
    }
}
