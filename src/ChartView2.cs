/*
 * Loads the XAML when asked, then finds the CartesianChart by name and stores it in chart.
 */
using Avalonia.Controls;
using Avalonia.Markup.Xaml;
using LiveChartsCore.SkiaSharpView.Avalonia;

public partial class ChartView2 : BaseCommand
{
    public ChartView2()
    {
        InitializeXaml(true);
    }

    public void InitializeXaml(bool loadXaml = true)
    {
        if (loadXaml)
        {
            AvaloniaXamlLoader.Load(this);
        }

        INameScope scope = this.FindNameScope();
        // If no name scope is found, chart becomes null.
        chart = scope?.Find<CartesianChart>("_1_1040");
    }
}
