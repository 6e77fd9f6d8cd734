/// <summary>
/// Exposes the double-quote and tab characters as a read-only span of delimiters.
/// </summary>
public static class TextDelimiters
{
    public static ReadOnlySpan<char> Delimiters =>
    [
        '\"',
        '\t'
    ];
}
