using System;
using System.Globalization;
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

    [Fact]
    public void IntervalContainsBothBoundsWhateverTheOrderGiven()
    {
        var band = new Interval<double>(40, -20);

        Assert.Equal(-20, band.Min);
        Assert.True(band.Contains(-20));
        Assert.True(band.Contains(40));
        Assert.False(band.Contains(40.01));
        Assert.Equal("[-20 - 40]", band.Format("0", null, " - ", CultureInfo.InvariantCulture, "[", "]"));
        Assert.Equal(new Interval<double>(-40, 80), Interval<double>.Multiply(band, 2));
    }

    [Fact]
    public void RescaleMapsAFractionOntoTheInterval()
    {
        Assert.Equal(50f, RangeMath.Rescale(0.5f, UnitRanges.Percent));
        Assert.Equal(0f, RangeMath.Rescale(0f, new Interval<float>(0f, 360f)));
        Assert.Equal(0.25f, RangeMath.Rescale(0.25f, RangeMath.UnitInterval));
    }

    [Fact]
    public void ValueAndUnitParseOnlyWithBothParts()
    {
        Assert.True(NumericPairParser.TryParseWithUnit<double, byte>("12.5;3", ';', out double value, out byte unit, CultureInfo.InvariantCulture));
        Assert.Equal((12.5, (byte)3), (value, unit));
        Assert.False(NumericPairParser.TryParseWithUnit<double, byte>("12.5", ';', out _, out _, CultureInfo.InvariantCulture));
        Assert.Throws<System.FormatException>(() => NumericPairParser.uzn<double, byte>("x;3", ';', CultureInfo.InvariantCulture));
    }

    // A time amount from values counts them as days and sums them as its time; a difference stops at zero in each part.
    [Fact]
    public void TimeAmountDifferenceStopsAtZero()
    {
        var amount = new TimeAmount(1, 2, FileSize.FromBytes(10));
        var summed = new TimeAmount(0, [4L, 6L, 8L]);
        Assert.Equal((3, 18L), (summed.Days, summed.Time.Bytes));
        var difference = amount - summed;
        Assert.Equal((1, 0, 0L), (difference.Years, difference.Days, difference.Time.Bytes));
        Assert.True((difference - amount).IsZero);
    }

    // Removing values inside an interval moves the elements after it down, so only the removed values go.
    [Fact]
    public void RemovingInsideAnIntervalKeepsTheElementsAfterIt()
    {
        int[] values = [1, 2, 3, 2, 5];
        Assert.Equal([1, 3, 2, 5], ((int[])values.Clone()).RemoveMatchingValues(IndexRange<int>.Create(0, 2, true), 2));
        Assert.Equal([1, 3, 2, 5], ((int[])values.Clone()).RemoveAllEqual(2, IndexRange<int>.Create(0, 2, true)));
    }

    [Fact]
    public void MaxOfGivesTheLaterDate()
    {
        var early = new DateTime(2026, 1, 1);
        Assert.Equal(early.AddDays(1), DateTimeHelpers.MaxOf(early, early.AddDays(1)));
    }

    // A time is read from milliseconds or a date, a size from its two numbers; other text is refused, not read as
    // the epoch or a zero size.
    [Fact]
    public void ParseRefusesTextThatIsNoTimeOrSize()
    {
        Assert.Equal(1000L, UnixMillis.Parse("1000", CultureInfo.InvariantCulture).UnixMilliseconds);
        Assert.Throws<FormatException>(() => UnixMillis.Parse("soon", CultureInfo.InvariantCulture));
        Assert.Throws<FormatException>(() => Dimensions<int>.Parse("wide", CultureInfo.InvariantCulture));
    }

    // Reversing from a start to the end of the array turns only that part.
    [Fact]
    public void ReverseRangeFromAStartTurnsTheRest()
    {
        Assert.Equal([1, 4, 3, 2], ArrayHelpers.ReverseRange(new[] { 1, 2, 3, 4 }, 1));
    }

    // Zooming in on a one-second step keeps a step of a second, so the view still counts its points.
    [Fact]
    public void ZoomingInKeepsAStepOfASecond()
    {
        var viewport = new TimeViewport(new DateTimeRange(new DateTime(2026, 1, 1), new DateTime(2026, 1, 2)), TimeSpan.FromSeconds(1)).ZoomByPercent(1.0);
        Assert.Equal(TimeSpan.FromSeconds(1), viewport.Step);
        Assert.Equal(43201, viewport.Count);
    }
}
