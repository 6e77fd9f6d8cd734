using System.Runtime.CompilerServices;
using Avalonia;
using LiveChartsCore;
using LiveChartsCore.Kernel.Sketches;

/// <summary>
/// Hover routing of the series of the exported charts: a registered series reports to the <see cref="IChartHoverHandler"/>
/// among the WinForms parents of the host that shows its chart.
/// </summary>
public static class ChartSeriesHelper
{
    private sealed class Registration
    {
        public IChartView Chart;

        public Action Unsubscribe;
    }

    private static readonly ConditionalWeakTable<ISeries, Registration> registered = new ConditionalWeakTable<ISeries, Registration>();

    /// <summary>Starts a rebuild of the series: releases the registered series their chart no longer shows.</summary>
    public static void BeginUpdate()
    {
        foreach (KeyValuePair<ISeries, Registration> entry in registered.ToArray())
        {
            if (entry.Value.Chart is ICartesianChartView chart && chart.Series?.Contains(entry.Key) != true)
            {
                Release(entry.Key, entry.Value);
            }
        }
    }

    public static void Register<TModel, TVisual, TLabel>(Series<TModel, TVisual, TLabel> series)
        where TVisual : LiveChartsCore.Drawing.DrawnGeometry, new() where TLabel : LiveChartsCore.Drawing.BaseLabelGeometry, new()
    {
        if (series == null || registered.TryGetValue(series, out _))
        {
            return;
        }

        var registration = new Registration();
        series.PointMeasured += point => registration.Chart = point.Context.Chart;
        registration.Unsubscribe = ChartSync.Subscribe(series, () => FindHandler(registration.Chart), ChartLockHelper.SyncRoot, true, () => true);
        registered.Add(series, registration);
    }

    public static void Release<TModel, TVisual, TLabel>(Series<TModel, TVisual, TLabel> series)
        where TVisual : LiveChartsCore.Drawing.DrawnGeometry, new() where TLabel : LiveChartsCore.Drawing.BaseLabelGeometry, new()
    {
        if (series != null && registered.TryGetValue(series, out Registration registration))
        {
            Release(series, registration);
        }
    }

    private static void Release(ISeries series, Registration registration)
    {
        registration.Unsubscribe();
        registered.Remove(series);
    }

    /// <summary>The hover handler of a chart: the first WinForms parent of its Avalonia host that handles hovering.</summary>
    private static IChartHoverHandler FindHandler(IChartView chart)
    {
        if (chart is not Visual visual || TopLevel.GetTopLevel(visual)?.TryGetPlatformHandle() is not { } handle)
        {
            return null;
        }

        for (System.Windows.Forms.Control control = System.Windows.Forms.Control.FromChildHandle(handle.Handle); control != null; control = control.Parent)
        {
            if (control is IChartHoverHandler handler)
            {
                return handler;
            }
        }

        return null;
    }
}
