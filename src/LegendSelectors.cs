using LiveChartsCore;

namespace QuaraRa.Bioquímicos.Gráficos
{
    /// <summary>
    /// Selectors of the series a chart legend lists, with their cached delegates.
    /// </summary>
    internal sealed class LegendSelectors
    {
        public static readonly LegendSelectors Instance = new LegendSelectors();

        public static Func<ISeries, bool> VisibleSeriesFilter;

        public static Func<ISeries, string> SeriesNameSelector;

        internal bool IsSeriesVisible(ISeries series) => series.IsVisible && series.IsVisibleAtLegend;

        internal string GetSeriesName(ISeries series) => series.Name ?? string.Empty;
    }
}
