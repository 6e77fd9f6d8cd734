/*
 * Finds times when pairs of cycle series come close in value and clusters them into groups of up
 * to four pages. EnumerateCandidates scans each pair coarsely and hands every local minimum of the
 * gap to FindCrossing, which narrows in on it. GroupSeriesByTime sorts the results and, for three
 * or more cycles, lets MergeCandidates fold nearby, close-valued pairs together. The rest are
 * small formulas for wave values, tolerance, similarity and cycle position.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

#nullable enable

static class ChartMath
{
    const int SampleSteps = 5;

    /// <summary>
    /// Integer count of periods with the start included: a 10-day range with a 1-day period gives
    /// 10 + 1 = 11.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static int
    CountPeriods(DateTimeRange range, TimeSpan period) => (int)(range.DurationTicks / period.Ticks + 1);

    /// <summary>
    /// Amplitude is 100, so results lie in -100..100, and value % period folds value into one cycle
    /// before offset shifts the phase. With period 4 and offset 0, a value of 1 or 5 gives 100 and
    /// a value of 3 gives -100.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static double
    SineWave(double value, double period, double offset = 0.0)
        => 100.0 * Math.Sin(Math.Tau / period * (offset + value % period));

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static bool
    IsWithinTolerance(double difference) => double.Abs(difference) <= 5.0;

    /// <summary>
    /// Values 80 and 60 score 100 - 20 / 2 = 90. For two wave values, whose gap is at most 200, the
    /// score stays within 0..100.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static double
    ScoreSimilarity(double first, double second) => 100.0 - double.Abs(first - second) / 2.0;

    /// <summary>
    /// Returns the 1-based step within the current period counted from origin, or -1 when period is
    /// not positive. Times before origin mirror times after it because the elapsed span is made
    /// absolute. With period 28 days, step 1 day and 3.5 days elapsed, the result is ceil(3.5) = 4.
    /// A zero phase, at an exact period boundary, counts as step 1 rather than 0.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal static int
    GetCycleIndex(TimeSpan step, DateTime time, DateTime origin, TimeSpan period)
    {
        var hasPeriod = period.TotalSeconds > 0.0;

        if (hasPeriod)
        {   var elapsed = time - origin;
            var phase   = double.Abs(elapsed.TotalSeconds) % period.TotalSeconds;
            if (!(phase > 0.0)) return 1;
            var index   = Math.Ceiling(phase / step.TotalSeconds);
            return (int)Math.Round(index);
        }

        return -1;
    }

    /// <summary>
    /// FindCrossing stops narrowing once its window is no wider than this.
    /// </summary>
    static readonly TimeSpan MinimumSearchSpan = TimeSpan.FromMinutes(2.0);

    /// <summary>
    /// After a crossing is found, the scan resumes this far past it instead of at the next grid
    /// point.
    /// </summary>
    static readonly TimeSpan CrossingSkip = TimeSpan.FromHours(1.0);

    static readonly TimeSpan ScanStep = TimeSpan.FromHours(6.0);

    /// <summary>
    /// FindCrossing searches this far either side of a local minimum.
    /// </summary>
    static readonly TimeSpan HalfScanStep = ScanStep / 2.0;

    /// <summary>
    /// Average throws InvalidOperationException if the registry yields no cycles.
    /// </summary>
    internal static double AverageScore(DateTime start, DateTime end, int[] ids) => Cycle2.Registry.GetItems(ids).Average(cycle => cycle.GetScore(start, end));

    /// <summary>
    /// With no candidates or fewer than three cycles, the sorted crossings come back unmerged and
    /// merged stays null. MergeCandidates is told the input is already sorted, which relies on
    /// Order() putting the candidates in timestamp order.
    /// </summary>
    internal static IEnumerable<Stamped<Quartet>> GroupSeriesByTime(DateTime origin, DateTimeRange range, Cycle2[] cycles, out List<Stamped<Quartet>>? merged)
    {
        merged = null;
        var candidates = EnumerateCandidates(origin, range, cycles).Order().ToArray();
        if (candidates.Length == 0 || cycles.Length < 3) return candidates;
        return MergeCandidates(candidates, true, DateTimeHelpers.Day, 5.0, out merged);
    }

    /// <summary>
    /// Lazily checks each unordered pair, n(n-1)/2 pairs in all, so 4 cycles give 6. Each pair is
    /// sampled from range.Start every ScanStep.
    /// </summary>
    internal static IEnumerable<Stamped<Quartet>> EnumerateCandidates(DateTime origin, DateTimeRange range, Cycle2[] cycles)
    {
        if (cycles.Length < 2)
            yield break;

        for (int first = 0; first < cycles.Length - 1; first++)
        {
            for (int second = first + 1; second < cycles.Length; second++)
            {
                var firstCycle  = cycles[first];
                var secondCycle = cycles[second];

                double? previous = null;
                double? last     = null;

                DateTime time = range.Start;
                while (time <= range.End)
                {
                    var a          = firstCycle.GetRange(time, origin);
                    var b          = secondCycle.GetRange(time, origin);
                    var difference = double.Abs(a.CurrentValue - b.CurrentValue);
                    // The gap at the previous sample is below both of its neighbours, so that
                    // sample, at time - ScanStep, is a local minimum and becomes the search
                    // center.
                    if (previous.HasValue && last.HasValue && previous.Value > last.Value && last.Value < difference)
                    {
                        Stamped<Quartet>? crossing = FindCrossing(origin, firstCycle, secondCycle, time - ScanStep, HalfScanStep);
                        if (crossing.HasValue)
                        {
                            yield return crossing.Value;
                            // Clearing the history means a new minimum needs three fresh samples.
                            // The continue skips the normal ScanStep advance.
                            time     = crossing.Value.Timestamp + CrossingSkip;
                            previous = null;
                            last     = null;
                            continue;
                        }
                    }

                    previous = last;
                    last     = difference;
                    time    += ScanStep;
                }
            }
        }
    }

    /// <summary>
    /// Greedily clusters candidates in time order. Each unused candidate seeds a group with its two
    /// pages, and later candidates within window add pages that are new and within tolerance of a
    /// page already held, up to four. Returns one entry per seed, while merged lists the folded
    /// candidates and every seed that grew. Empty input gives an empty array and a single candidate
    /// is returned unchanged, both with merged null.
    /// </summary>
    public static IReadOnlyList<Stamped<Quartet>>
    MergeCandidates(Stamped<Quartet>[] candidates, bool sorted, TimeSpan window,
        double tolerance, out List<Stamped<Quartet>>? merged)
    {
        merged = null;
        if (candidates.Length == 0) return Array.Empty<Stamped<Quartet>>();
        if (candidates.Length == 1) return candidates;

        if (!sorted)
            Array.Sort(candidates, (left, right) => left.Timestamp.CompareTo(right.Timestamp));

        int                    count   = candidates.Length;
        bool[]                 used    = new bool[count];
        List<Stamped<Quartet>> result  = new(count);
        int[]                  ids     = new int[4];
        PageValue[]            pages   = new PageValue[4];
        long                   ticks   = 0;
        int                    samples = 0;

        for (int index = 0; index < count; index++)
        {
            if (used[index])
                continue;

            var current = candidates[index];
            current.Deconstruct(out var quartet, out var time);
            // The seed's time is counted twice, once per page, so each page carries equal weight
            // in mergedTime.
            ticks      = time.Ticks * 2L;
            samples    = 2;
            int filled = 2;

            ids[0]   = quartet.First.Page.Id2;
            pages[0] = quartet.First;
            ids[1]   = quartet.Second.Page.Id2;
            pages[1] = quartet.Second;
            used[index] = true;

            for (int next = index + 1; next < count && filled < 4; next++)
            {
                if (used[next])
                    continue;

                var other = candidates[next];
                other.Deconstruct(out var otherQuartet, out var otherTime);
                int added = 0;

                bool secondAdded = false, secondDuplicate = false, hasRoom, firstDuplicate;

                var gap = otherTime - time;
                // In sorted order, once one candidate is beyond window every later one is too, so
                // the inner scan stops.
                if (double.Abs(gap.Ticks) > window.Ticks)
                {
                    if (otherTime > time)
                        break;
                    continue;
                }

                if (TryAddPage(otherQuartet.First, ref filled, ids, pages, tolerance, out firstDuplicate))
                {
                    added++;
                    ticks += otherTime.Ticks;
                    samples++;
                }

                if (hasRoom = filled < 4)
                {
                    if (secondAdded = TryAddPage(otherQuartet.Second, ref filled, ids, pages, tolerance, out secondDuplicate))
                    {
                        added++;
                        ticks += otherTime.Ticks;
                        samples++;
                    }
                }

                // A candidate is consumed when both of its pages were added, when one was added
                // and the second was tried or already held, or when both were already held. If the
                // group filled up before its second page could be tried, the candidate stays free
                // to seed its own group.
                if (added > 1 || (added == 1 && (secondAdded || hasRoom || ContainsPage(otherQuartet.Second, filled, ids))) ||
                    (firstDuplicate && secondDuplicate))
                {
                    used[next] = true;
                    (merged ??= new(count)).Add(other);
                }
            }

            // A seed at 00:00 plus one page from a candidate at 06:00 gives (2×0 + 6h) / 3 =
            // 02:00.
            var mergedTime = new DateTime(ticks / samples, time.Kind);
            PageValue third; PageValue fourth;

            // Seeds that gained no page come back as plain pairs and are not added to merged.
            if (filled >= 3)
            {
                (merged ??= new(count)).Add(current);
                third = pages[2];

                if (filled == 4)
                     fourth = pages[3];
                else fourth = default;
            }
            else
            {
                third  = default;
                fourth = default;
            }

            result.Add(new(new(pages[0], pages[1], third, fourth), mergedTime));
        }

        return result;
    }

    /// <summary>
    /// Rejects page if its id is among the first count ids, setting duplicate, or if its
    /// CurrentValue is more than tolerance from every held page. Otherwise it appends the page and
    /// increments count.
    /// </summary>
    private static bool TryAddPage(PageValue page, ref int count, int[] ids,
                                   PageValue[] pages, double tolerance, out bool duplicate)
    {
        duplicate = ContainsPage(page, count, ids);
        if (duplicate) return false;

        if (count  > 0)
        {
            bool close = false;
            for (int i = 0; i < count; i++)
            {
                if ((close = double.Abs(pages[i].CurrentValue - page.CurrentValue) <= tolerance))
                    break;
            }
            if (!close) return false;
        }

        ids[count]   = page.Page.Id2;
        pages[count] = page;
        count++;

        return true;
    }

    static bool
    ContainsPage(PageValue page, int count, int[] ids)
    {
        for (int i = 0; i < count; i++)
        {
            if (ids[i] == page.Page.Id2)
                return true;
        }

        return false;
    }

    /// <summary>
    /// Each round samples SampleSteps evenly spaced times from low to high, then recentres on the
    /// smallest gap with half the width, so a 6-hour window takes eight rounds to fall to about 1.4
    /// minutes. The result is null when the last round's best gap exceeds tolerance, or when the
    /// window starts too narrow for any round to run. Ties keep the earliest sample.
    /// </summary>
    private static Stamped<Quartet>?
    FindCrossing(DateTime origin, Cycle2 first, Cycle2 second,
        DateTime center, TimeSpan halfSpan, double tolerance = 5.0)
    {
        var low      = center - halfSpan;
        var high     = center + halfSpan;
        DateTime best = default;
        var smallest = double.MaxValue;
        PageValue bestFirst = default, bestSecond = default;

        while (high - low > MinimumSearchSpan)
        {
            smallest = double.MaxValue;
            var step = (high - low) / 4.0;
            for (int i = 0; i < SampleSteps; i++)
            {
                var time       = low + step * i;
                var a          = first.GetRange(time, origin);
                var b          = second.GetRange(time, origin);
                var difference = double.Abs(a.CurrentValue - b.CurrentValue);
                if (difference < smallest)
                {
                    smallest   = difference;
                    best       = time;
                    bestFirst  = a;
                    bestSecond = b;
                }
            }

            low  = best - step;
            high = best + step;
        }

        if (smallest > tolerance) return null;
        return new Stamped<Quartet>(new(bestFirst, bestSecond, default, default), best);
    }
}
