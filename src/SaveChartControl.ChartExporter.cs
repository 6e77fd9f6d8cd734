/*
 * Builds the legend for an exported chart from a series collection. The overridden layout hook
 * measures the legend items and uses a table layout when the collection has multiple sources, more
 * than one target and the legend is not on a side, as long as the widest block of items fits the
 * control width. Otherwise it stacks the items along the legend edge. Marker creation turns dashed
 * line series and gradient-filled column series into small circles sized from the label font.
 */
using System.Linq;
using LiveChartsCore;
using LiveChartsCore.Drawing;
using LiveChartsCore.SkiaSharpView;
using LiveChartsCore.SkiaSharpView.Drawing;
using LiveChartsCore.SkiaSharpView.Drawing.Geometries;
using LiveChartsCore.SkiaSharpView.Drawing.Layouts;
using LiveChartsCore.SkiaSharpView.Painting;
using LiveChartsCore.SkiaSharpView.Painting.Effects;
using LiveChartsCore.SkiaSharpView.SKCharts;
using SkiaSharp;

internal abstract partial class ChartExporter
{
    /// <summary>
    /// A legend configured explicitly.
    /// </summary>
    public sealed partial class CustomLegend : SKDefaultLegend
    {
        /// <summary>
        /// Supplies the label font settings and the source and target counts that decide the
        /// legend's text size and layout.
        /// </summary>
        private SeriesCollection Component { get; }

        /// <summary>
        /// Initializes a new instance of the <see cref="CustomLegend"/> class.
        /// </summary>
        public CustomLegend(SeriesCollection component)
        {
            Component = component;
        }

        /// <summary>
        /// Replaces the default legend layout with the one built below, creating a fresh paint and
        /// fresh items on each call.
        /// </summary>
        protected override LiveChartsCore.Drawing.Layouts.Layout<SkiaSharpDrawingContext> GetLayout(Chart chart)
        {
            return BuildLegendLayout(chart);
        }

        private LiveChartsCore.Drawing.Layouts.Layout<SkiaSharpDrawingContext> BuildLegendLayout(Chart chart)
        {
            // Two points above the configured label size; only a negative result falls back to 10,
            // so -5 gives 10 while -2 gives 0.
            var fontSize = Component.Config.LabelFontSize + 2;
            if (fontSize < 0)
                fontSize = 10;

            var paint = new SolidColorPaint(new SKColor(30, 30, 30, 255))
            {
                FontFamily = SKTypeface.Default?.FamilyName
            };

            // Stays false, so both layouts align items to the start rather than the middle.
            var horizontal = false;
            LiveChartsCore.Drawing.Layouts.Layout<SkiaSharpDrawingContext> layout = null;
            var isSide = chart.LegendPosition
                is LiveChartsCore.Measure.LegendPosition.Left
                or LiveChartsCore.Measure.LegendPosition.Right;

            // Materialized once because the same items are both measured and added as children.
            var items = EnumerateStackLayouts(chart, paint, fontSize, horizontal).ToArray();

            bool useTable =
                Component.HasMultipleSources &&
                !isSide &&
                Component.Targets.Count > 1;

            int tableCols = Component.Sources.Count;
            // Integer division: 6 items over 2 sources gives 3 items per block, while tableRows
            // stays 0 when no table is used.
            int tableRows = useTable ? items.Length / tableCols : 0;

            // Before switching to the table layout, verify that the combined width of all double-analysis columns does not exceed the control width.
            // If it does, fall back to the regular stack layout instead.
            if (useTable)
            {
                float maxColWidth = 0f;
                for (int col = 0; col < tableCols; col++)
                {
                    // Block col covers the tableRows items starting at col * tableRows, so with 3
                    // per block, block 1 is items 3 to 5, and its width is the sum of their
                    // measured widths.
                    float colWidth = items
                        .Skip(col * tableRows)
                        .Take(tableRows)
                        .Sum(H => H.Measure().Width);
                    if (colWidth > maxColWidth)
                        maxColWidth = colWidth;
                }

                if (maxColWidth > chart.View.ControlSize.Width)
                    useTable = false;
            }

            if (useTable)
            {
                var table = new TableLayout
                {
                    Padding = new LiveChartsCore.Drawing.Padding(5, 3),
                    HorizontalAlignment = horizontal ? Align.Middle : Align.Start,
                    VerticalAlignment = Align.End,
                };
                layout = table;
                for (int idx = 0; idx < items.Length; idx++)
                {
                    var rowItem = items[idx];
                    // The same consecutive blocks are placed here: with 3 per block, item 4 lands
                    // at indices (1, 1) and item 2 at (0, 2).
                    table.AddChild(rowItem,
                        idx / tableRows,
                        idx % tableRows,
                        horizontal ? Align.Middle : Align.Start,
                        Align.End);
                }
            }
            else
            {
                var outer = new StackLayout
                {
                    Padding = new LiveChartsCore.Drawing.Padding(5, 3),
                    HorizontalAlignment = horizontal ? Align.Middle : Align.Start,
                    VerticalAlignment = Align.End,
                    Orientation = isSide
                        ? LiveChartsCore.Drawing.ContainerOrientation.Vertical
                        : LiveChartsCore.Drawing.ContainerOrientation.Horizontal,
                };

                layout = outer;
                // A horizontal stack is capped at the control width with unbounded height, while a
                // vertical one is capped at the control height instead.
                if (outer.Orientation == LiveChartsCore.Drawing.ContainerOrientation.Horizontal)
                {
                    outer.MaxWidth = chart.ControlSize.Width;
                    outer.MaxHeight = double.MaxValue;
                }
                else
                {
                    outer.MaxWidth = double.MaxValue;
                    outer.MaxHeight = chart.ControlSize.Height;
                }
                outer.Children.AddRange(items);
            }

            return layout;
        }

        private IDrawnElement<SkiaSharpDrawingContext> CreateSeriesMarker(ISeries series,
            bool isStroke = false)
        {
            // Marker diameter follows PackedPairHelper.High of the label font: 24, 32 and 48 map
            // to 14, 16 and 18, and any other value maps to 12.
            var size = PackedPairHelper.High(Component.Config.LabelFont) switch
            {
                24 => 14,
                32 => 16,
                48 => 18,
                _ => 12,
            };

            // A dashed, solid-stroked line series with a value series gets an outlined circle that
            // reuses the line's dash effect, coloured from the descriptor and drawn with a
            // round-capped stroke of width 2.
            if (series is LineSeriesView<DateTimePoint, LabelGeometryType, LabelGeometry> lineSeries &&
                lineSeries.Stroke is SolidColorPaint lineStroke &&
                lineStroke.PathEffect is DashEffect lineDash &&
                SeriesHelper.TryGetValueSeries(lineSeries, out var gradient))
            {
                return new CircleGeometry
                {
                    Width = size, Height = size,
                    Stroke = new SolidColorPaint(ColorExtensions.ToSkColor(gradient.Descriptor.Color), 2f)
                    {
                        PathEffect = lineDash,
                        StrokeCap = SKStrokeCap.Round
                    }
                };
            }

            // Gradient-filled columns get a solid filled circle two units smaller than the base
            // size, for example 10 when the size is 12.
            if (series is ColumnSeries<DateTimePoint, RoundedRectangleGeometry, LabelGeometry>
                    { Fill: LinearGradientPaint } barSeries &&
                SeriesHelper.TryGetValueSeries(barSeries, out var barGradient))
                return new CircleGeometry
                {
                    Fill = new SolidColorPaint(ColorExtensions.ToSkColor(barGradient.Descriptor.Color)),
                    Width = size - 2,
                    Height = size - 2
                };

            // Any other series gets no marker.
            return null;
        }
    }
}
