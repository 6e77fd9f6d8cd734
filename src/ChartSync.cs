using Avalonia;
using LiveChartsCore;
using LiveChartsCore.Kernel;
using LiveChartsCore.Kernel.Drawing;
using LiveChartsCore.Kernel.Sketches;

/// <summary>
/// Routes the pointer events of the series of a chart to an <see cref="IChartHoverHandler"/>, under the chart's lock.
/// </summary>
public sealed class ChartSync
{
    private readonly Lock syncLock;

    private readonly IChartHoverHandler handler;

    private readonly bool highlight;

    private readonly Dictionary<ISeries, Action> attached = new Dictionary<ISeries, Action>();

    /// <param name="syncLock">The lock the chart measures under.</param>
    /// <param name="handler">Receives the hover notifications.</param>
    /// <param name="highlight">Whether the handler is told when a point's visual gains and loses the pointer.</param>
    public ChartSync(Lock syncLock, IChartHoverHandler handler, bool highlight)
    {
        this.syncLock = syncLock;
        this.handler = handler;
        this.highlight = highlight;
    }

    /// <summary>Whether the chart is redrawn after the pointer leaves a point.</summary>
    public bool AutoRefresh { get; set; } = true;

    public void Attach<TModel, TVisual, TLabel>(Series<TModel, TVisual, TLabel> series)
        where TVisual : LiveChartsCore.Drawing.DrawnGeometry, new() where TLabel : LiveChartsCore.Drawing.BaseLabelGeometry, new()
    {
        if (series == null || attached.ContainsKey(series))
        {
            return;
        }

        attached[series] = Subscribe(series, () => handler, syncLock, highlight, () => AutoRefresh);
    }

    public void Detach<TModel, TVisual, TLabel>(Series<TModel, TVisual, TLabel> series)
        where TVisual : LiveChartsCore.Drawing.DrawnGeometry, new() where TLabel : LiveChartsCore.Drawing.BaseLabelGeometry, new()
    {
        if (series != null && attached.Remove(series, out Action unsubscribe))
        {
            unsubscribe();
        }
    }

    /// <summary>Subscribes the hover events of a series; returns the action that unsubscribes them.</summary>
    internal static Action Subscribe<TModel, TVisual, TLabel>(Series<TModel, TVisual, TLabel> series, Func<IChartHoverHandler> findHandler, Lock syncLock, bool highlight, Func<bool> refresh)
        where TVisual : LiveChartsCore.Drawing.DrawnGeometry, new() where TLabel : LiveChartsCore.Drawing.BaseLabelGeometry, new()
    {
        void OnHover(IChartView chart, ChartPoint<TModel, TVisual, TLabel> point)
        {
            IChartHoverHandler target = findHandler();
            if (point == null || target == null || !target.CanHover)
            {
                return;
            }

            using (syncLock.EnterScope())
            {
                if (highlight)
                {
                    target.OnHoverEnded(point.Visual, series, true);
                }

                target.OnHover(series, series.Tag, point, ScreenPosition(chart, point));
            }
        }

        void OnHoverLost(IChartView chart, ChartPoint<TModel, TVisual, TLabel> point)
        {
            IChartHoverHandler target = findHandler();
            if (point == null || target == null)
            {
                return;
            }

            using (syncLock.EnterScope())
            {
                if (highlight)
                {
                    target.OnHoverEnded(point.Visual, series, false);
                }

                target.OnPointHovered(series, series.Tag, point);
            }

            if (refresh())
            {
                chart?.CoreChart?.Update(new ChartUpdateParams { Throttling = true });
            }
        }

        series.ChartPointPointerHover += OnHover;
        series.ChartPointPointerHoverLost += OnHoverLost;
        return () =>
        {
            series.ChartPointPointerHover -= OnHover;
            series.ChartPointPointerHoverLost -= OnHoverLost;
        };
    }

    /// <summary>Screen position of a chart point: the top centre of its hover area.</summary>
    internal static ChartHost2<int> ScreenPosition(IChartView chart, ChartPoint point)
    {
        float x = (float)point.Coordinate.SecondaryValue, y = (float)point.Coordinate.PrimaryValue;
        if (point.Context.HoverArea is RectangleHoverArea area)
        {
            x = area.X + area.Width / 2f;
            y = area.Y;
        }

        if (chart is Visual visual && TopLevel.GetTopLevel(visual) != null)
        {
            PixelPoint screen = visual.PointToScreen(new Point(x, y));
            return new ChartHost2<int>(screen.X, screen.Y);
        }

        return new ChartHost2<int>((int)x, (int)y);
    }
}
