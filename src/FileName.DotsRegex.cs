using System.Text.RegularExpressions;

public partial struct FileName
{
    /// <summary>A run of two or more dots (made one by <see cref="Sanitize"/>).</summary>
    [GeneratedRegex(@"\.{2,}")]
    private static partial Regex DotsRegex { get; }
}
