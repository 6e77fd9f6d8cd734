using System;

/// <summary>
/// Moves each chart page of the entry tabs to a range and selects a date in it.
/// </summary>
internal sealed class DateModeClosure
{
    public DateTime Date { get; set; }

    public DateTimeRange Range { get; set; }

    public void ApplyLayout(ChartPageHost page)
    {
        page.VisibleRange = Range;
        page.SelectedDate = Date;
    }
}
