using System;
using Xunit;

public class MoonPhaseTests
{
    // The timeline labels each day with its moon phase: a day before the reference new moon of May 1993 lies as far
    // into its cycle as the same day of any later cycle, here half a cycle.
    [Fact]
    public void DaysBeforeTheReferenceNewMoonFallInsideTheirCycle()
    {
        var moment = new LocalMoment(new DateTime(1993, 5, 6));
        Assert.Equal(EntryCategory.Creative, moment.Zone);
        Assert.InRange(moment.Offset.TotalDays, 15, 16);
    }
}
