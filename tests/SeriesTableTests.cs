using System;
using System.Linq;
using Xunit;

public class SeriesTableTests
{
    // A profile's cycles of 4 and 8 days, a row a day from the birth day: each cycle's column is 0 at the cycle's start,
    // +100 a quarter period later, -100 at three quarters, and the same again one whole period later.
    [Fact]
    public void CycleColumnsPeakAndDipAtTheirQuarters()
    {
        var birth = new DateTime(1990, 1, 2, 0, 0, 0, DateTimeKind.Utc);
        // Above id 1119, so the constructor keeps the birth time as given (no shift to noon).
        var profile = new DiaryEntry(birth, AppointmentType.Birthday, "A", "", 1200, 5, false);
        Cycle2[] cycles = [new(TimeSpan.FromDays(4), "Four", Level4.Internal, 101), new(TimeSpan.FromDays(8), "Eight", Level4.Internal, 102)];
        var table = new SeriesTable(profile, new DateTimeRange(birth, birth.AddDays(14)), TimeSpan.FromDays(1), cycles);

        EntryView[] rows = table.ToArray();
        Assert.Equal((15, 15), (table.Count, rows.Length));
        for (int column = 0; column < cycles.Length; column++)
        {
            int period = (int)cycles[column].Duration.TotalDays;
            foreach (int start in new[] { 0, period })
            {
                Assert.Equal(birth.AddDays(start), rows[start].CreatedAt);
                Assert.Equal(0, rows[start][column].CurrentValue, 9);
                Assert.Equal(100, rows[start + period / 4][column].CurrentValue, 9);
                Assert.Equal(-100, rows[start + period * 3 / 4][column].CurrentValue, 9);
            }
        }
    }

    // A range viewed before the profile's date still gets the crossings that fall inside it: with a 4-day cycle from
    // 10 January, 2 January is one.
    [Fact]
    public void CrossingsBeforeTheOriginFallInsideTheRange()
    {
        var cycle = new Cycle2(TimeSpan.FromDays(4), "Four", Level4.Internal, 101);
        var origin = new DateTime(1990, 1, 10, 0, 0, 0, DateTimeKind.Utc);
        DateTime[] crossings = cycle.GetZeroCrossings(new DateTimeRange(origin.AddDays(-9), origin.AddDays(-5)), origin);
        Assert.Equal(origin.AddDays(-8), crossings[0]);
    }

    // A series is compared with the point-wise average of itself and the others, also when there is one other.
    [Fact]
    public void AverageWithComparesWithTheAverageOfTheSeries()
    {
        var birth = new DateTime(1990, 1, 2, 0, 0, 0, DateTimeKind.Utc);
        var profile = new DiaryEntry(birth, AppointmentType.Birthday, "A", "", 1200, 5, false);
        var cycle = new Cycle2(TimeSpan.FromDays(4), "Four", Level4.Internal, 101);
        var range = new DateTimeRange(birth, birth.AddDays(1));
        ValueSeries Series(params double[] values) => new(profile, cycle, range, TimeSpan.FromDays(1), values);

        Assert.Equal(Math.Sqrt(0.5), Series(1, 0).AverageWith([Series(0, 1)]), 9);
    }
}
