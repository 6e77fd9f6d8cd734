/*
 * Wraps streams in a Deflate, GZip, ZLib or Brotli compressor or decompressor, chosen by
 * LevelKind, and builds whole-buffer and text round trips on top of them. Compress and Decompress
 * first resolve an optional index range over the input. They then run that slice through the
 * stream factory into a MemoryStream and return its bytes. The text variants add a
 * TextEncodingHelper conversion before compressing or after decompressing.
 */
using System;
using System.IO;
using System.IO.Compression;

public static class CompressionHelper {
    public static Stream? CreateCompressor(Stream? stream, LevelKind kind = LevelKind.Deflate, CompressionLevel level = CompressionLevel.Optimal, bool leaveOpen = false) {
        if (stream == null)
            return null;
        // An unknown kind returns the given stream itself, unwrapped, so data passes through
        // unchanged.
        return kind switch {
            LevelKind.Deflate => new DeflateStream(stream, level, leaveOpen),
            LevelKind.GZip    => new GZipStream(stream, level, leaveOpen),
            LevelKind.ZLib    => new ZLibStream(stream, level, leaveOpen),
            LevelKind.Brotli  => new BrotliStream(stream, level, leaveOpen),
            _                 => stream
        };
    }

    public static Stream? CreateDecompressor(Stream? stream, LevelKind kind = LevelKind.Deflate, bool leaveOpen = false) {
        if (stream == null)
            return null;
        return kind switch {
            LevelKind.Deflate => new DeflateStream(stream, CompressionMode.Decompress, leaveOpen),
            LevelKind.GZip    => new GZipStream(stream, CompressionMode.Decompress, leaveOpen),
            LevelKind.ZLib    => new ZLibStream(stream, CompressionMode.Decompress, leaveOpen),
            LevelKind.Brotli  => new BrotliStream(stream, CompressionMode.Decompress, leaveOpen),
            _                 => stream
        };
    }

    public static byte[] Compress(byte[] data, LevelKind kind = LevelKind.Deflate, CompressionLevel level = CompressionLevel.Optimal, in IndexRange<int> range = default) {
        // A range that cannot be resolved against data yields an empty array rather than an
        // exception.
        if (!CoreUtilities.TryResolveRange<int, byte>(in range, data, out int offset, out _, out int count))
            return [];
        using MemoryStream output = new();
        // leaveOpen is true so that disposing the compressor, which writes its final block, does
        // not close output. ToArray has to run after this block ends, or the tail of the
        // compressed data would be missing.
        using (Stream compressor = CreateCompressor(output, kind, level, true)!) {
            compressor.Write(data, offset, count);
            compressor.Flush();
        }
        return output.ToArray();
    }

    public static byte[] Decompress(byte[] data, LevelKind kind = LevelKind.Deflate, in IndexRange<int> range = default) {
        if (!CoreUtilities.TryResolveRange<int, byte>(in range, data, out int offset, out _, out int count))
            return [];
        using MemoryStream output = new();
        using MemoryStream input = new(data, offset, count);
        using Stream decompressor = CreateDecompressor(input, kind, true)!;
        decompressor.CopyTo(output);
        return output.ToArray();
    }

    /// <summary>
    /// Always compresses the whole text at Optimal level.
    /// </summary>
    public static byte[] CompressText(string text, in TextEncoding encoding = default, LevelKind kind = LevelKind.Deflate) =>
        Compress(TextEncodingHelper.GetBytes(text, in encoding), kind, CompressionLevel.Optimal);

    public static string DecompressText(byte[] data, in TextEncoding encoding = default, in IndexRange<int> range = default, LevelKind kind = LevelKind.Deflate) =>
        TextEncodingHelper.GetString(Decompress(data, kind, in range), in encoding, default);
}
