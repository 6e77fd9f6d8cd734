using System;

public static class MoonPhaseCalculator
{
    public static EntryCategory GetMoonPhase(DateTime date, out double cycleDay)
    {
        cycleDay = GetCycleFraction(date);
        switch (cycleDay)
        {
            // Bounds sit one day either side of each quarter of a 29.530588853-day cycle, e.g.
            // 29.530588853/4 = 7.3826, giving 6.3826 and 8.3826. Negative remainders from dates
            // before the reference are wrapped into the cycle first.
            case <= 1: return EntryCategory.Physical0;
            case <= 6.38264721325: return EntryCategory.PhysicalUp;
            case <= 8.38264721325: return EntryCategory.Hot;
            case <= 13.7652944265: return EntryCategory.Heat;
            case <= 15.7652944265: return EntryCategory.Creative;
            case <= 21.14794163975: return EntryCategory.GrowthUp;
            case <= 23.14794163975: return EntryCategory.Calm;
            case <= 28.530588853: return EntryCategory.Crit;
        }
        // Days past 28.53 are within a day of the next new moon, so they wrap to the first
        // category.
        return EntryCategory.Physical0;
    }
    public static double GetCycleFraction(DateTime date)
    {
        var period = DateTimeHelpers.MoonAgeEstimate(date);
        var fraction = (DateTimeHelpers.JulianDay(date) - 2449128.59) % period;
        return fraction < 0 ? fraction + period : fraction;
    }
}
