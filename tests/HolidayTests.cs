using System;
using Xunit;

public class HolidayTests
{
    // "The last Monday of May" falls on one day, even in a year whose May ends on a Monday.
    [Fact]
    public void LastWeekdayRuleMatchesOnlyTheLastOne()
    {
        var rule = new RecurrenceRule(1, "Last Monday of May", -1, 1, 0, 5, -1);
        var occurrence = Assert.Single(RecurrenceRule.GetOccurrences(new DateTime(2021, 5, 1), new DateTime(2021, 5, 31), [rule]));
        Assert.Equal([new DateTime(2021, 5, 31)], occurrence.Dates);
    }
}
