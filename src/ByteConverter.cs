/*
 * Formats bytes as hex text, two digits a byte, optionally for a subrange, with a separator
 * between bytes and a 0x prefix. The Memory overloads copy their bytes to an array and hand it to
 * BytesToHex.
 */
using System;
using System.Linq;

public static partial class ByteConverter
{
    /// <summary>
    /// Hex text of <paramref name="bytes"/> (or of the part <paramref name="range"/> selects), two digits a byte.
    /// </summary>
    public static string BytesToHex(byte[] bytes, bool upperCase = false, string separator = "", bool withPrefix = false, IndexRange<int> range = default)
    {
        if (!range.IsDefault)
        {
            // When SequenceExists reports no such range, the result is empty text.
            if (!CoreUtilities.SequenceExists(ref range, bytes, out var start, out _, out var length))
            {
                return "";
            }
            bytes = bytes.AsSpan(start, length).ToArray();
        }
        string hex = upperCase ? Convert.ToHexString(bytes) : Convert.ToHexStringLower(bytes);
        if (!string.IsNullOrEmpty(separator))
        {
            // Chunk(2) cuts the digits into per-byte pairs, so 0xAB,0x01 with separator ":" gives
            // "ab:01".
            hex = string.Join(separator, hex.Chunk(2).Select(pair => new string(pair)));
        }
        // The prefix is added once, in front of everything: "0xab:01".
        return withPrefix ? "0x" + hex : hex;
    }

    public static string ReadOnlyMemoryToHex(ReadOnlyMemory<byte> bytes, bool upperCase = false, string separator = "", bool withPrefix = false, IndexRange<int> range = default) =>
        BytesToHex(bytes.ToArray(), upperCase, separator, withPrefix, range);

    public static string MemoryToHex(Memory<byte> bytes, bool upperCase = false, string separator = "", bool withPrefix = false, IndexRange<int> range = default) =>
        BytesToHex(bytes.ToArray(), upperCase, separator, withPrefix, range);
}
