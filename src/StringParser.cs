using System;

/// <summary>
/// Reading strings given in attributes and settings.
/// </summary>
public static class StringParser
{
    private static readonly char[] Separators = [',', ';', '|'];

    /// <summary>The string, or an empty one for null.</summary>
    public static string Checked(string value) => value ?? "";

    /// <summary>The string without surrounding white space; an empty one for null.</summary>
    public static string Normalize(string value) => value?.Trim() ?? "";

    /// <summary>Items of a list given as one string (separated by ',', ';' or '|'), trimmed, empty ones left out.</summary>
    public static string[] Split(string text)
        => string.IsNullOrWhiteSpace(text)
            ? []
            : text.Split(Separators, StringSplitOptions.TrimEntries | StringSplitOptions.RemoveEmptyEntries);
}
