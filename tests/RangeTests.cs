using Xunit;

public class RangeTests
{
    private static readonly string[] Segments = ["c:", "users", "me", "docs", "file.txt"];

    private static string[] Take(IndexRange<int> range) => Segments.SelectInRange(s => s, range);

    [Fact]
    public void IndexRangeSelectsFromStartCountAndEnd()
    {
        Assert.Equal(Segments, Take(default));
        Assert.Equal(["me", "docs", "file.txt"], Take(IndexRange<int>.StartingAt(2, null)));
        Assert.Equal(["c:", "users"], Take(IndexRange<int>.Counting(2, 0)));
        Assert.Equal(["c:", "users", "me"], Take(IndexRange<int>.Create(0, 2, true)));
        Assert.Equal(["c:", "users"], Take(IndexRange<int>.Create(0, 2, false)));
    }

    [Fact]
    public void NegativePositionsCountFromTheEnd()
    {
        // The last n segments: StartingAt(-(n + 1)) and Counting(n, -1) must agree.
        Assert.Equal(["docs", "file.txt"], Take(IndexRange<int>.StartingAt(-3, null)));
        Assert.Equal(["docs", "file.txt"], Take(IndexRange<int>.Counting(2, -1)));
    }

    [Fact]
    public void RangeOutsideTheSequenceIsClippedOrEmpty()
    {
        Assert.Equal(["docs", "file.txt"], Take(IndexRange<int>.Counting(10, 3)));
        Assert.Empty(Take(IndexRange<int>.StartingAt(7, null)));
        Assert.Equal(-1, Segments.IndexOfInRange("c:", IndexRange<int>.FromStart(1)));
        Assert.Equal(3, Segments.IndexOfInRange("docs", IndexRange<int>.FromStart(1)));
    }
}
