using System;

public static partial class StringExtensions
{
    /// <summary>The text with its placeholder {0} filled with the value.</summary>
    public static string F(this string format, object value) => string.Format(format, value);
}
