/*
 * Provides a chart view that wraps a LiveCharts CartesianChart, and a date-range chart host built
 * on that view. The view sets up a tooltip and exact-match point finding once at construction.
 * Refresh schedules a redraw one second later. ChartPageHost pulls the anchor, targets, extras,
 * value format and step from a SeriesCollection and passes them, with the view's chart, to its
 * base class.
 */
using System;
using System.Text.Json.Serialization;
using System.Threading.Tasks;
using Avalonia.Controls;
using Avalonia.Data;
using Avalonia.Markup.Xaml;
using Avalonia.Media;
using Avalonia.Threading;
using LiveChartsCore;
using LiveChartsCore.Kernel.Sketches;
using LiveChartsCore.Measure;
using SkiaSharp;
using Path = System.IO.Path;
using RectangleGeometry = LiveChartsCore.SkiaSharpView.Drawing.Geometries.RectangleGeometry;

public partial class ChartView : BaseHandler, IRefreshable, IInteractive {

  public ChartView() {
    InitializeComponent();

    Chart.Tooltip = new ChartTooltip();
    // ExactMatch limits point lookup, as used for tooltips, to points directly under the pointer.
    Chart.FindingStrategy = FindingStrategy.ExactMatch;
  }

  public LiveChartsCore.SkiaSharpView.Avalonia.CartesianChart Chart => CartesianChartEx1;

  public bool IsLegendEnabled => true;

  public bool IsTooltipEnabled => true;

  public async void Refresh() {
    // The callback uses null-conditional access, so the delayed update does nothing if the chart
    // or its core chart is null by then.
    CoreUtilities.RunAfterDelay(
      this,
      DateTimeHelpers.Second,
      view => view.CartesianChartEx1?.CoreChart?.Update(),
      ConfigureAwaitOptions.ContinueOnCapturedContext);
  }

}

public sealed class ChartPageHost : DateRangeChart {

  private SeriesCollection chartSettings;

  public ChartPageHost(DiaryEntry entry, SeriesCollection settings, ChartView view)
    : base(
      entry,
      settings.Anchor.Date,
      settings.Anchor,
      settings.Targets,
      settings.Extras,
      view.Chart,
      settings.Config.ValueFormat,
      settings.Step,
      Slot.Third,
      AppSettings2.AppSettings.UIShowAveragesInInfoPane,
      false,
      true) {
    // Assigned after the base constructor has already consumed values from the same settings.
    this.chartSettings = settings;
  }

  [JsonPropertyName("")]
  public SeriesCollection ChartSettings {
    get => chartSettings;
    set {
      // Setting a new collection only raises notification; values already passed to the base
      // constructor are not re-read.
      this.SetProperty(ref chartSettings, value, "");
    }
  }

}
