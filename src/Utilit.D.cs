/*
 * Converts between bool and text: ParseBool tests its input against a fixed order of
 * case-insensitive tokens, and GetBoolText picks a string from a true or false table by a
 * PhaseKind index.
 */
using System;
using System.Runtime.CompilerServices;

public static partial class CoreUtilities
{
    /// <summary>
    /// Both tables hold 15 entries at matching positions. GetBoolText indexes them by the PhaseKind
    /// byte value, so a kind of 15 or more throws IndexOutOfRangeException.
    /// </summary>
    static readonly string[] TrueTexts = [Strings.Lookup(""), "1", "-1", "1", Strings.Lookup(""), Strings.Lookup(""), Strings.Lookup(""), Strings.Lookup(""), Strings.Lookup(""), Strings.Lookup(""), "y", "Y", "on", "ON", "On"];
    static readonly string[] FalseTexts = [Strings.Lookup(""), "0", "0", "-1", Strings.Lookup(""), Strings.Lookup(""), Strings.Lookup(""), "no", "NO", "No", "n", "N", Strings.Lookup(""), Strings.Lookup(""), Strings.Lookup("")];
    /// <summary>
    /// 使用各种常见的预设解析输入的信息
    /// </summary>
    /// <param name="text"></param>
    /// <param name="defaultValue">默认值</param>
    /// <param name="fallback">输入为空时的默认返回值</param>
    /// <returns></returns>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static bool ParseBool(this string? text, bool defaultValue = false, bool fallback = false)
    {
        // Null or empty input returns fallback, not defaultValue. Whitespace is not trimmed, so "
        // 1" reaches none of the matches.
        if (string.IsNullOrEmpty(text)) return fallback;
        if (string.Equals(text, Strings.Lookup(""), StringComparison.OrdinalIgnoreCase)) return true;
        if (string.Equals(text, Strings.Lookup(""), StringComparison.OrdinalIgnoreCase)) return false;
        if (string.Equals(text, "1", StringComparison.OrdinalIgnoreCase)) return true;
        if (string.Equals(text, "0", StringComparison.OrdinalIgnoreCase)) return false;
        if (string.Equals(text, Strings.Lookup(""), StringComparison.OrdinalIgnoreCase)) return true;
        // OrdinalIgnoreCase lets "Y", "N", "NO" and "ON" match as well, and the first check that
        // matches decides the result.
        if (string.Equals(text, "y", StringComparison.OrdinalIgnoreCase)) return true;
        if (string.Equals(text, "no", StringComparison.OrdinalIgnoreCase)) return false;
        if (string.Equals(text, "n", StringComparison.OrdinalIgnoreCase)) return false;
        if (string.Equals(text, "on", StringComparison.OrdinalIgnoreCase)) return true;
        if (string.Equals(text, Strings.Lookup(""), StringComparison.OrdinalIgnoreCase)) return false;
        // Text that matches none of the checks returns defaultValue.
        return defaultValue;
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static string GetBoolText(bool value, PhaseKind kind) => (value ? TrueTexts : FalseTexts)[(byte)kind];
}
