/// <summary>
/// Gives each chart page of the entry tabs the range the view shows (the page's range labels follow it).
/// </summary>
internal sealed class ItemTextSetter
{
    public DateTimeRange Range { get; set; }

    public void ApplyTextColor(ChartPageHost page) => page.VisibleRange = Range;
}
