using LiveChartsCore.SkiaSharpView.Avalonia;

public partial class ChartView2
{
    /// <summary>The chart of the view (named _1_1040 in ChartView2.xaml), found by <see cref="InitializeXaml"/>.</summary>
    internal CartesianChart chart;
}
