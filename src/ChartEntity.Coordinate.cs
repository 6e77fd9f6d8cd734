using LiveChartsCore.Kernel;

public abstract partial class ChartEntity
{
    /// <summary>The point's place on the chart (x, y) from its value and its data's current value.</summary>
    protected abstract Coordinate ComputeCoordinate();
}
