/*
 * Turns FileType values into text by reading their 64-bit integer value as bytes, one character
 * per byte with the highest byte first. It also joins names and extensions, and tests whether a
 * path ends in a dot-separated extension. A zero FileType yields the caller's fallback, or leaves
 * the name unchanged.
 */
using System;
using System.Numerics;
using System.Runtime.CompilerServices;

/// <summary>
/// 文件名与扩展名的辅助方法。
/// </summary>
public static class PathNames {
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static string FormatKey(FileType type, string fallback = "")
        => (ulong)type != 0 ? MathUtil.ToAsciiString((ulong)type) : fallback;

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static string ToExtensionPattern(FileType type, string fallback = "*.*") {
        if ((ulong)type == 0)
            return fallback;
        // Length is 2 plus the number of significant bytes. A value using 3 bytes has 40 leading
        // zero bits, and 10 - 40/8 gives 5 characters: "*." plus 3.
        return string.Create(10 - BitOperations.LeadingZeroCount((ulong)type) / 8, (ulong)type, static (span, value) => {
            span[0] = '*';
            span[1] = '.';
            // The first written character takes the highest significant byte. With bytes
            // 0x41,0x42,0x43 the result is "*.ABC".
            for (int i = 0; i < span.Length - 2; i++)
                span[2 + i] = (char)(255ul & value >> (span.Length - 3 - i) * 8);
        });
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static string JoinExtension(string name, string extension)
        => !StringExtensions.IsEmpty(extension) ? name + "." + extension : name;

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static string AppendKey(string name, FileType type)
        => (ulong)type != 0 ? name + "." + FormatKey(type, "") : name;

    public static bool EndsWithSegment(string path, string extension, bool? ignoreCase = default) {
        // The path must be longer than the extension so that a dot can come before it.
        if (string.IsNullOrEmpty(path) || string.IsNullOrEmpty(extension) || path.Length <= extension.Length)
            return false;
        // "a.txt" with "txt" passes this test, but "atxt" fails because the character before "txt"
        // is not a dot.
        if (path[path.Length - extension.Length - 1] != '.')
            return false;
        // A null ignoreCase falls back to the opposite of FsPath.IsCaseSensitive.
        return path.EndsWith(extension, (ignoreCase ?? !FsPath.IsCaseSensitive) ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal);
    }
}
