using LiveChartsCore;
using LiveChartsCore.Kernel;
using LiveChartsCore.Kernel.Sketches;

/// <summary>
/// Tooltip of the charts: shows the point under the pointer (series name and value) in the program's tip window (<see cref="TipsHost"/>).
/// </summary>
public sealed class ChartTooltip : IChartTooltip
{
    public void Show(IEnumerable<ChartPoint> foundPoints, Chart chart)
    {
        ChartPoint point = foundPoints?.FirstOrDefault();
        if (point == null)
        {
            return;
        }

        ChartHost2<int> position = ChartSync.ScreenPosition(chart.View, point);
        TipsHost.ShowTip(point.Context.Series?.Name ?? string.Empty, point.AsDataLabel, null, null, new System.Drawing.Point(position.X, position.Y));
    }

    public void Hide(Chart chart)
    {
        TipsHost.Instance.Hide();
    }
}
