/*
 * Defines a hover callback contract in which only OnHover must be implemented, while the point,
 * start and end callbacks default to doing nothing and CanHover defaults to true.
 */
using LiveChartsCore;
using LiveChartsCore.Kernel;

/// <summary>
/// Receives hover notifications from a chart.
/// </summary>
public interface IChartHoverHandler
{
    /// <summary>
    /// The only member without a default body, so every implementer has to provide it.
    /// </summary>
    void OnHover<TModel, TVisual, TLabel>(ISeries series, object? pointsBox, ChartPoint<TModel, TVisual, TLabel> point, ChartHost2<int> position);

    public void OnPointHovered<TModel, TVisual, TLabel>(ISeries series, object? pointsBox, ChartPoint<TModel, TVisual, TLabel> point)
    {
    }

    public bool CanHover => true;

    public void OnHoverEnded(object? sender, ISeries series, bool value)
    {
    }

    public void OnHoverStarted(ISeries series, object? sender, bool value)
    {
    }
}
