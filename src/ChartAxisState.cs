/*
 * Keeps three arrays for a chart's axis state: series tables, source collections and sample sets.
 * Lookups search the tables by source id and then search each table's series by descriptor id.
 * Every alias property reads and writes one of the three main arrays, so setting any alias
 * replaces the array seen through all the others.
 */
using System.Linq;

internal partial class ChartAxisState
{
    internal SeriesTable[] Series
    {
        get
        {
            return _series;
        }
        set
        {
            this._series = value;
        }
    }

    /// <summary>
    /// Reads only the first table's Count, so it throws when Series is empty or null.
    /// </summary>
    internal int PointCount => Series[0].Count;

    internal SourceCollection[] Axes
    {
        get
        {
            return _axes;
        }
        set
        {
            this._axes = value;
        }
    }

    internal SampleSet[] Labels
    {
        get
        {
            return _labels;
        }
        set
        {
            this._labels = value;
        }
    }

    /// <summary>
    /// Linear scan that returns the first table whose Source.Id equals c, so with duplicate ids the
    /// earlier one wins. On a miss, e is null and the result is false.
    /// </summary>
    internal bool TryGetSeries(int c, out SeriesTable e)
    {
        e = null;
        foreach (var q in Series)
        {
            if (q.Source.Id == c)
            {
                e = q;
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// For each table, takes the first series whose Descriptor.Id equals p.Id, or null where none
    /// matches. The results are passed through CoreUtilities.WhereNotNull before being turned into
    /// an array.
    /// </summary>
    internal ValueSeries[] GetPoints(Cycle2 p)
    {
        return CoreUtilities.WhereNotNull(Series.Select(s => FindMatchingPoint(s))).ToArray();
        bool MatchesKey(ValueSeries c)
        {
            return c.Descriptor.Id == p.Id;
        }
        ValueSeries FindMatchingPoint(SeriesTable s)
        {
            return s.Series.FirstOrDefault(MatchesKey);
        }
    }
    /// <summary>
    /// Two-step lookup: the first table for entry.Id, then the first series in it for y.Id. It
    /// returns null if either step finds nothing.
    /// </summary>
    internal ValueSeries FindPoint(DiaryEntry entry, Cycle2 y)
    {
        var c = Series.FirstOrDefault(e => e.Source.Id == entry.Id);
        if (c == null) return null;
        return c.Series.FirstOrDefault(v => v.Descriptor.Id == y.Id);
    }

    // The members above under the other names their callers use.
    internal SeriesTable[] Frames { get => Series; set => Series = value; }

    internal SeriesTable[] Tables { get => Series; set => Series = value; }

    internal SeriesTable[] SeriesTables { get => Series; set => Series = value; }

    internal SeriesTable[] aiyn { get => Series; set => Series = value; }

    internal SourceCollection[] Blocks { get => Axes; set => Axes = value; }

    internal SourceCollection[] SourceBlocks { get => Axes; set => Axes = value; }

    internal SourceCollection[] CachedSources { get => Axes; set => Axes = value; }

    internal SourceCollection[] aiyp { get => Axes; set => Axes = value; }

    internal SampleSet[] Slices { get => Labels; set => Labels = value; }

    /// <summary>
    /// Reads the first table's Count in the same way, and has the same empty and null rule.
    /// </summary>
    internal int EntriesPerTable => PointCount;

    internal bool TryGetTable(int id, out SeriesTable table) => TryGetSeries(id, out table);

    internal ValueSeries[] GetSeries(Cycle2 cycle) => GetPoints(cycle);

    internal ValueSeries FindSeries(DiaryEntry entry, Cycle2 cycle) => FindPoint(entry, cycle);
}
