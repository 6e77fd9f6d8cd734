/*
 * Checks matching of file-name wildcards, where * spans any run of characters and ? stands for
 * one, through a helper that pins both strings and passes them as pointers with lengths.
 */
using Xunit;

public class WildcardMatcherTests
{
    private static unsafe bool Match(string pattern, string text, bool singleSkipsDot = false)
    {
        fixed (char* p = pattern)
        fixed (char* t = text)
            return WildcardMatcher.MatchWildcard(p, pattern.Length, t, text.Length, singleSkipsDot);
    }

    [Fact]
    public void StarAndQuestionMarkMatchFileNames()
    {
        Assert.True(Match("*.db", "data.db"));
        Assert.True(Match("d?ta.*", "data.db"));
        Assert.False(Match("*.db", "data.dbx"));
        Assert.False(Match("", "data.db"));
    }

    [Fact]
    public void QuestionMarkSkipsDotOnlyWhenAsked()
    {
        // By default ? also matches a dot; with singleSkipsDot it does not.
        Assert.True(Match("a?b", "a.b"));
        Assert.False(Match("a?b", "a.b", singleSkipsDot: true));
    }
}
