using System;
using System.Text;
using System.Text.RegularExpressions;

/// <summary>
/// Regular-expression replacing and matching on strings.
/// </summary>
public static class RegexMatcher
{
    public static readonly TimeSpan DefaultTimeout = Regex.InfiniteMatchTimeout;

    public static bool IsMatch(string input, string pattern, RegexOptions options)
        => input is not null && Regex.IsMatch(input, pattern, options, DefaultTimeout);

    /// <summary>Replaces each match (only the first when <paramref name="firstOnly"/>) by what <paramref name="evaluator"/> makes of its text.</summary>
    public static string Replace(string input, string pattern, Func<string, string> evaluator, RegexOptions options, bool firstOnly)
        => new Regex(pattern, options, DefaultTimeout).Replace(input, m => evaluator(m.Value), firstOnly ? 1 : -1);

    /// <summary>Replaces matches by <paramref name="replacement"/> (taken as it is when <paramref name="literal"/>, else with $-substitutions); at most <paramref name="maxCount"/> of them, all for 0.</summary>
    public static string ReplaceText(string input, string pattern, string replacement, RegexOptions options, int maxCount, bool literal)
    {
        var regex = new Regex(pattern, options, DefaultTimeout);
        int count = maxCount > 0 ? maxCount : -1;
        return literal ? regex.Replace(input, _ => replacement, count) : regex.Replace(input, replacement, count);
    }

    /// <summary>Replaces each match by what <paramref name="evaluator"/> makes of its text and <paramref name="state"/>.</summary>
    public static string ReplaceSpan<TState>(string input, string pattern, Func<ReadOnlySpan<char>, TState, ReadOnlySpan<char>> evaluator, TState state, RegexOptions options, Tier mode)
    {
        var builder = new StringBuilder(input.Length);
        int last = 0;
        foreach (ValueMatch match in new Regex(pattern, options, DefaultTimeout).EnumerateMatches(input))
        {
            builder.Append(input, last, match.Index - last);
            builder.Append(evaluator(input.AsSpan(match.Index, match.Length), state));
            last = match.Index + match.Length;
        }
        return builder.Append(input, last, input.Length - last).ToString();
    }

    public static class Escaping
    {
        /// <summary>The text with regular-expression metacharacters escaped.</summary>
        public static string Escape(ReadOnlySpan<char> text) => Regex.Escape(text.ToString());
    }
}
