using System.Text.RegularExpressions;

/// <summary>Shared regular expressions.</summary>
public static partial class RegexPatterns
{
    /// <summary>A markup tag (<c>&lt;b&gt;</c>, <c>&lt;/font&gt;</c>, <c>&lt;br/&gt;</c>...).</summary>
    [GeneratedRegex(@"</?[A-Za-z][^<>]*>")]
    public static partial Regex Markup { get; }
}
