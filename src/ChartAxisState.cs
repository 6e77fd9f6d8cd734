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
    internal ValueSeries FindPoint(DiaryEntry entry, Cycle2 y)
    {
        var c = Series.FirstOrDefault(e => e.Source.Id == entry.Id);
        if (c == null) return null;
        return c.Series.FirstOrDefault(v => v.Descriptor.Id == y.Id);
    }
}
