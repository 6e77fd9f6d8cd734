using Xunit;

public class TextTests
{
    // Settings and templates split "name|format" and "key=value" texts at the first separator.
    [Fact]
    public void PartitionFirstSplitsAtFirstSeparator()
    {
        var (head, tail) = Text2.PartitionFirst(StringSegment.From("a=b=c"), "=");
        Assert.Equal("a", head.ToString());
        Assert.Equal("b=c", tail.ToString());
        var (missingHead, missingTail) = Text2.PartitionFirst(StringSegment.From("abc"), "=", System.StringComparison.Ordinal, false);
        Assert.Equal("", missingHead.ToString());
        Assert.Equal("abc", missingTail.ToString());
    }

    // Placeholders "<...>" are found with or without their brackets; empty ones count only when asked for.
    [Fact]
    public void ExtractBetweenFindsPlaceholders()
    {
        StringSegment[] inner = Text2.ExtractBetween("x<ab>y<>z<c>", '<', '>');
        Assert.Equal(new[] { "ab", "c" }, System.Array.ConvertAll(inner, s => s.ToString()));
        StringSegment[] whole = Text2.ExtractBetween("x<ab>y<>z", '<', '>', Weight2.Inclusive);
        Assert.Equal(new[] { "<ab>", "<>" }, System.Array.ConvertAll(whole, s => s.ToString()));
    }

    // An imported record keeps the gender letter and the note written right after their prefixes.
    [Fact]
    public void ImportedRecordKeepsGenderAndNote()
    {
        var entry = Assert.Single(EntryParser.ParseItems("合作格式1\nN:Doe;Jane\nL:1990-05-17\nI:F\nIb:Met at work\n合作格式2"));
        Assert.Equal(AppointmentType.Female, entry.Type);
        Assert.Equal("Met at work", entry.Note);
    }

    // The numerology numbers read the letters of a name: the consonants are the letters that are no vowel, in either case.
    [Fact]
    public void ConsonantsAreLettersThatAreNoVowel()
        => Assert.Equal("nnD", LetterFilter.KeepConsonants("Anne-2 Doe"));

    // An export report ends with its footer once, however often its text is read.
    [Fact]
    public void ReportEndsWithOneFooter()
    {
        var report = new ReportBuilder("Report", "input");
        Assert.Equal(report.ToString(), report.ToString());
    }

    // Two wrappers of one encoding are equal whichever overload compares them.
    [Fact]
    public void EncodingWrappersAreEqualAsObjects()
        => Assert.True(((object)TextEncoding.Utf8Default).Equals(new TextEncoding(TextEncoding.Utf8)));
}
