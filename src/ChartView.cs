/*
 * Loads the view's markup when asked, then looks up its named chart, which stays null when no name
 * scope exists or the name is not found.
 */
using Avalonia.Controls;
using Avalonia.Markup.Xaml;
using LiveChartsCore.SkiaSharpView.Avalonia;

public partial class ChartView
{
    internal CartesianChart CartesianChartEx1;

    /// <summary>Loads the view from ChartView.axaml and finds its chart.</summary>
    public void InitializeComponent(bool loadXaml = true)
    {
        if (loadXaml)
        {
            AvaloniaXamlLoader.Load(this);
        }

        CartesianChartEx1 = this.FindNameScope()?.Find<CartesianChart>("CartesianChartEx1");
    }
}
