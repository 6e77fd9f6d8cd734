using LiveChartsCore.Drawing;
using LiveChartsCore.Kernel.Sketches;
using LiveChartsCore.Measure;

/// <summary>
/// Scale conversions of the charts and the kinds of a trend's axis scale.
/// </summary>
public static class ScaleHelper
{
    /// <summary>The pixel position of a data value on one axis of a cartesian chart.</summary>
    public static float ScaleToPixels(ICartesianChartView chart, double value, AxisOrientation orientation, int? xAxisIndex, int? yAxisIndex)
    {
        LvcPointD data = orientation == AxisOrientation.X ? new LvcPointD(value, 0d) : new LvcPointD(0d, value);
        LvcPointD pixels = chart.ScaleDataToPixels(data, xAxisIndex ?? 0, yAxisIndex ?? 0);
        return (float)(orientation == AxisOrientation.X ? pixels.X : pixels.Y);
    }

    /// <summary>Whether a trend's axis is scaled in time.</summary>
    public static bool IsTime(Slot scale) => scale == Slot.Time;

    /// <summary>Whether a trend's axis is scaled in categories (any scale that is not a time scale).</summary>
    public static bool IsCategory(Slot scale) => !IsTime(scale);
}
