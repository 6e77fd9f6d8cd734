using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

/// <summary>
/// One point's worth of data from all series of a <see cref="DiaryEntry"/> (see <see cref="Series"/>), with ordered access by
/// <see cref="IReadOnlyCollection{T}"/> <see cref="Count"/>, <see cref="IReadOnlyList{T}"/> indexer, or enumerator implementation (e.g. <see langword="foreach"/>).
/// </summary>
internal class SeriesTable : IReadOnlyList<EntryView>
{
	/// <summary>
	/// Initializes the <see cref="SeriesTable">SeriesTable</see> class with one <see cref="ValueSeries"/> per descriptor. 
	/// </summary>
	public SeriesTable(DiaryEntry source, DateTimeRange timeline, TimeSpan interval, IEnumerable<Cycle2> descriptors)
	{
		this.source = source;
		this.timeline = timeline;
		this.interval = interval;
		this.series = [.. descriptors.Select(descriptor => new ValueSeries(source, descriptor, timeline, interval))];
		if (this.series.Length == 0)
		{
			throw new ArgumentException("");
		}
	}

	/// <summary>
	/// The <see cref="DiaryEntry">entry</see> from which this <see cref="SeriesTable"/> was generated and from which its <see cref="ValueSeries"/> values are derived.
	/// </summary>
	public DiaryEntry Source { get => source; }

    /// <summary>
    /// The <see cref="ValueSeries"/> used for this <see cref="SeriesTable"/>.
    /// </summary>
    public ValueSeries[] Series { get => series; }

    /// <summary>
    /// The range of time for the data in the <see cref="SeriesTable"/>, used to generate its size and timestamps.
    /// </summary>
    public DateTimeRange Timeline { get => timeline; }

    /// <summary>
    /// The interval at which the data in the <see cref="SeriesTable"/> was generated.
    /// </summary>
    public TimeSpan Interval { get => interval; }

	/// <summary>
	/// The number of points in the first <see cref="ValueSeries"/> (and therefore the number of points in this <see cref="SeriesTable"/>).
	/// </summary>
	public int Count { get => series[0].Count; }

	/// <summary>
	/// One point's worth of data across all its series.
	/// </summary>
	/// <param name="idx">The index to retrieve from</param>
	/// <returns>An <see cref="EntryView"/> containing the point's datetime and values</returns>
	public EntryView this[int idx] 
	{ 
		get
		{
			var timeline = Timeline;
			var timestamp = timeline.Start + (idx * Interval);
            return new EntryView(ref idx, ref timestamp, series); 
		}
	}

	/// <summary>
	/// Enumerable implementation with ordered access by returning an <see cref="EntryView"/> containing the point's datetime and <see cref="ValueSeries"/> values.
	/// </summary>
	/// <returns>An IEnumerable returning an <see cref="EntryView"/></returns>
	public IEnumerator<EntryView> GetEnumerator()
	{
		var downsampled = Timeline.EnumerateByStep(Interval, false);
		return EnumerableExtensions.SelectIndexed<DateTime, EntryView>(downsampled, (c, e) => new EntryView(ref c, ref e, series), 0).GetEnumerator();
	}

	System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
	{
		return GetEnumerator();
	}

    /// <summary>
    /// Reads the <see cref="Series"/> values into a <see cref="DataTable"/>.
    /// </summary>
    /// <returns>A <see cref="DataTable"/> with a time column and one column per series.</returns>
    public DataTable ToDataTable()
    {
        var timeColumnType = typeof(DateTime);
        var valueColumnType = typeof(double);

        var dataTable = new DataTable("Table1");
        dataTable.Columns.Add("Time", timeColumnType);
        for(int j = 0; j < series.Length; j++)
        {
            dataTable.Columns.Add(series[j].Descriptor.Name, valueColumnType);
        }

        var resultColumn = 0;
        foreach (var time in Timeline.EnumerateByStep(Interval, false))
        {
            var dataRow = dataTable.NewRow();
            dataRow[0] = time;
            for (int j = 0; j < series.Length; j++)
            {
                dataRow[j + 1] = series[j][resultColumn];
            }
            dataTable.Rows.Add(dataRow);
            resultColumn++;
        }

        return dataTable;
    }

    internal static DataTable Combine(SeriesTable[] series)
    {
        var dataTable = new DataTable("Table1");
        dataTable.Columns.Add("Time", typeof(DateTime));

        foreach (var serie in series)
        {
            for (int s = 0; s < serie.series.Length; s++)
            {
                dataTable.Columns.Add((series.Length > 1 ? serie.Source.Name + ": " : "") + serie.series[s].Descriptor.Name, typeof(double));
            }
        }

        var resultColumn = 0;
        var ts = series[0].Timeline;
        var step = series[0].Interval;
        foreach (var time in ts.EnumerateByStep(step, false))
        {
            var dataRow = dataTable.NewRow();
            dataRow[0] = time;
            var offset = 1;
            foreach (var serie in series)
            {
                for (int ss = 0; ss < serie.series.Length; ss++)
                {
                    dataRow[offset + ss] = serie.series[ss][resultColumn];
                }
                offset += serie.series.Length;
            }
            dataTable.Rows.Add(dataRow);
            resultColumn++;
        }

        return dataTable;
    }

    /// <summary>
    /// Backing <see cref="DiaryEntry"/> object.
    /// </summary>
    DiaryEntry source;
	ValueSeries[] series;
	DateTimeRange timeline;
	TimeSpan interval;
}
