/*
 * Applies the session's chart settings to the model's series and axes. For each series it sets the
 * line and marker geometry, stroke, fill and marker sizes, and the data label size, paint and
 * position. It then styles the first X axis: labels or an invisible name, grid lines, crosshair,
 * limits and padding. A right margin can pull the plot to the chart's edge when fitting to width.
 * After that it styles the first Y axis and pads a second X axis, and it stops early if the model,
 * a DateTimeAxis X axis, the Y axis or the second X axis is missing.
 */
using System;
using System.Linq;
using Avalonia;
using LiveChartsCore;
using LiveChartsCore.Drawing;
using LiveChartsCore.Kernel.Sketches;
using LiveChartsCore.Measure;
using LiveChartsCore.SkiaSharpView;
using LiveChartsCore.SkiaSharpView.Drawing.Geometries;
using LiveChartsCore.SkiaSharpView.Painting;
using SkiaSharp;


internal abstract partial class ChartExporter : HostedControlView<ChartView2>, IAxisPresenter, IChartHoverHandler
{
  private void ApplyChartStyle()
  {
    if (Session.Model == null)
      return;
    
    EnumerableExtensions2.ForEach<ISeries>(
        Session.Model.Series, c =>
        {
          // Series that yield no value series are left untouched, data labels included, because
          // the return leaves only this series' lambda.
          if (!SeriesHelper.TryGetValueSeries(c, out var dt))
            return;

          // For these three legend positions the return skips the rest of this series' styling,
          // including the data label settings below.
          if (Session.Config.LegendPosition is Month2.February or Month2.March or Month2.April)
            return;

          switch (c)
          {
              case LineSeriesView<DateTimePoint, LabelGeometryType, LabelGeometry> line:
              {
                c.GeometrySvg = Session.Config.LegendPosition switch
                {
                    Month2.June => Strings.Lookup(""),
                    Month2.October => Strings.Lookup(""),
                    Month2.May => Strings.Lookup(""),
                    Month2.September => Strings.Lookup(""),
                    Month2.August => Strings.Lookup(""),
                    Month2.July => Strings.Lookup(""),
                    Month2.November => Strings.Lookup(""),
                    Month2.December => Strings.Lookup(""),
                    _ => Strings.Lookup(""),
                };
                // January gives hollow markers: the outline keeps the series colour and the fill
                // becomes transparent.
                var hollow = Session.Config.LegendPosition == Month2.January;
                var color = ColorExtensions.ToSkColor(dt.Descriptor.Color);
                var faintColor = hollow ? SKColors.Transparent : color;
                var revSize = Session.Config.LineThickness;

                if (line.Stroke is ColorPaint paint1)
                {
                  paint1.Color = color;
                  paint1.StrokeThickness = revSize;
                }

                if (line.GeometryStroke is ColorPaint paint2)
                {
                  paint2.Color = color;
                  // The marker outline is three times the line thickness, so a thickness of 2
                  // gives 6.
                  paint2.StrokeThickness = revSize * 3f;
                }

                if (line.GeometryFill is ColorPaint paint3)
                {
                  paint3.Color = faintColor;
                }
                
                line.GeometrySize = Session.Config.MarkerSize;

                if (line.Fill is ColorPaint paint4)
                {
                  // The area under the line is the series colour at 0.1 alpha when FillArea is on,
                  // and transparent when it is off.
                  paint4.Color = Session.Config.FillArea ? ColorExtensions.ToSkColorWithAlpha(dt.Descriptor.Color, 0.1f) : SKColors.Transparent;
                }
                
                break;
              }
          }
          
          if (c is ICartesianSeries series)
          {
            // Label size grows with both marker size and font size. With MarkerSize 9 and
            // LabelFontSize 10 it is 7 + 4·1·1 = 11, and with MarkerSize 18 it is 15.
            series.DataLabelsSize = 7d + 4d * (Session.Config.MarkerSize / 9d) * (Session.Config.LabelFontSize / 10d);
            
            if (Session.Config.ShowDataLabels)
            {
              series.DataLabelsPaint = new SolidColorPaint(SKColors.Black)
              {
                  FontFamily = Strings.Lookup("")
              };
              
              // Line series put their labels at the end of the point, and column series put them
              // on top with extra padding. Other series keep their previous position.
              switch (c)
              {
                  case LineSeriesView<DateTimePoint, LabelGeometryType, LabelGeometry>:
                    series.DataLabelsPosition = DataLabelsPosition.End;
                    break;
                  case ColumnSeries<DateTimePoint, RoundedRectangleGeometry, LabelGeometry>:
                    series.DataLabelsPosition = DataLabelsPosition.Top;
                    series.DataLabelsPadding = AnimationTypes.LabelPadding;
                    break;
              }
            }
            else
              series.DataLabelsPaint = null;
          }
        }
    );

    // One setting drives both the tick path and the separator lines on the X and Y axes.
    var nt = Session.Config.ShowGridLines;
    var axis = ArrayHelpers.ElementAtOrDefault<Axis>(Session.Model.XAxes, 0, null);

    // The 10 extra units go on the X axis's right padding and the second X axis's top padding, but
    // only when data labels are shown on a non-compact chart.
    var revMargin = !IsCompact && Session.Config.ShowDataLabels ? 10 : 0;

    if (axis is not DateTimeAxis)
      return;

    //https://livecharts.dev/docs/Avalonia/2.0.0-rc5.3/Axis.ColoredAxis#lines
    if (Session.Config.ShowXLabels)
    {
      axis.LabelsPaint = new SolidColorPaint(SKColors.Black, 1f)
      {
          FontFamily = SKTypeface.Default?.FamilyName
      };
      // With labels shown, the name is cleared so it takes no room. Ticks use gray 165, separators
      // gray 205 and subseparators gray 230.
      axis.Name = null;
      axis.NamePaint = null;
      axis.TicksPaint = new SolidColorPaint(ColorExtensions.ToSkColor(ColorValue.FromGray(165, 255)));
      axis.TextSize = Session.Config.LabelFontSize + 2;
    }
    else
    {
      axis.LabelsPaint = null;
      // With labels hidden, the axis gets a size-6 name "X" drawn in transparent paint, so nothing
      // visible appears in that place.
      axis.Name = "X";
      axis.NamePadding = new Padding(0, 2, 0, 0);
      axis.NameTextSize = 6;
      axis.NamePaint = new SolidColorPaint(SKColors.Transparent, 1f);
      axis.TicksPaint = null;
    }
    
    axis.DrawTicksPath = nt;
    axis.ShowSeparatorLines = nt;
    
    axis.SeparatorsPaint = new SolidColorPaint(ColorExtensions.ToSkColor(ColorValue.FromGray(205, 255)));
    axis.SubseparatorsCount = 0;
    axis.SubseparatorsPaint = new SolidColorPaint(ColorExtensions.ToSkColor(ColorValue.FromGray(230, 255)));
    // Labels are upright (-90) only when they are shown and the chart is not fit to width.
    // Otherwise the rotation is a full turn, which leaves them level.
    axis.LabelsRotation = Session.Config.ShowXLabels && !Session.Config.FitToWidth ? -90 : -360;

    ApplyCrosshairStyle(axis);

    // The limits reach 0.55 of the interval past each end of the range. With a one-day interval
    // that is 13.2 hours on each side, and none on a compact chart.
    var dbMargin = IsCompact ? TimeSpan.Zero : Session.Interval * 0.55;
    
    axis.MinLimit = (Session.Range.Start - dbMargin).Ticks;
    axis.MaxLimit = (Session.Range.End + dbMargin).Ticks;
    axis.Padding = new Padding(5, 5, 5 + revMargin, 5);
    
    if (ActiveEdition.Tier == EditionTier.Trial && (!ProductCatalog.ProductDefinitions.ProductFilters.IsLegacy))
    {
      TextFormatter.Prepare(ProductCatalog.ProductDefinitions.ProductFilters.Entries.Select(c => c.Name), true);
      
      axis.Name = (PlatformInfo.IsWindows ? Strings.Lookup("") : Strings.Lookup("")) + Strings.Lookup("") + ActiveEdition.DisplayName + "!";
      axis.NamePaint = new SolidColorPaint(SKColors.Black, 1f)
      {
          FontFamily = Strings.Lookup(""),
          SKFontStyle = SKFontStyle.Normal
      };

      axis.NameTextSize = 18;
    }
    
    try{
        // The pixel x of MaxLimit gives the empty strip on the right, less 4 pixels, and a
        // negative right margin of that width pulls the plot over it. With Width 800 and p.X 760
        // the margin is -36. Any exception leaves the margin as it was.
        if (Session.Config.FitToWidth && 
            Session.Config.Orientation != Transform.Vertical &&
            Chart.CoreChart is CartesianChartEngine co &&
            co.XAxes?.Length > 0 && co.YAxes?.Length > 0)
        {
          var p = Chart.ScaleDataToPixels(new LvcPointD(axis.MaxLimit!.Value, 0), 0, 0);
          var right = Double.Max(Chart.Width - p.X - 4, 0);

          Chart.Margin = right > 0 ?
              new Thickness(0, 0, (Int32) (-right), 0) : default;
        }
        else
          Chart.Margin = default;
    }
    catch {
    }
    
    var axisY = ArrayHelpers.ElementAtOrDefault<Axis>(Session.Model.YAxes, 0, null);
    
    if (axisY == null)
    {
      return;
    }
    
    if (Session.Config.ShowYLabels)
    {
      axisY.LabelsPaint = new SolidColorPaint(SKColors.Black, 1f)
      {
          FontFamily = SKTypeface.Default?.FamilyName
      };
      axisY.Name = null;
      axisY.NamePaint = null;
      axisY.TextSize = Session.Config.LabelFontSize + 2;
      axisY.Padding = new Padding(2, 2, 5, 2);
    }
    else
    {
      axisY.LabelsPaint = null;
      axisY.Name = "Y";
      axisY.NamePadding = new Padding(0, 2, 0, 0);
      axisY.NameTextSize = 6;
      axisY.NamePaint = new SolidColorPaint(SKColors.Transparent, 1f);
    }

    axisY.DrawTicksPath = nt;
    axisY.ShowSeparatorLines = nt;

    axisY.SeparatorsPaint = new SolidColorPaint(ColorExtensions.ToSkColor(ColorValue.FromGray(205, 255)));
    // The Y axis gets two subseparators between separators and a minimum step of 20, while the X
    // axis has none.
    axisY.SubseparatorsCount = 2;
    axisY.MinStep = 20;
    axisY.SubseparatorsPaint = new SolidColorPaint(ColorExtensions.ToSkColor(ColorValue.FromGray(230, 255)));
    
    ApplyCrosshairStyle(axisY);

    var axisX = ArrayHelpers.ElementAtOrDefault<Axis>(Session.Model.XAxes, 1, null);
    
    if (axisX == null)
    {
      return;
    }

    // With a legend, the top padding is the high half of LabelFont + 12 + the data label margin,
    // so a high half of 14 with labels shown gives 36.
    axisX.Padding = Session.Config.ShowLegend ? new Padding(5, PackedPairHelper.High(Session.Config.LabelFont) + 12 + revMargin, 5, 5) : new Padding(5);

  }
}
