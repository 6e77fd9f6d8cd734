/*
 * Draws date markers over the chart and exports the chart to files and printers. Exports go
 * through CreateChart, which builds an off-screen SKCartesianChart from the live one and hooks it
 * to HandleChartViewChanged. DetachChart undoes that hook once the image or PDF page is drawn.
 * Saving picks PDF or an encoded image format from the file extension. The class also handles
 * wheel zoom, which records a history entry before it reloads.
 */
using System;
using System.Collections.Generic;
using System.IO;
using LiveChartsCore.Kernel.Sketches;
using LiveChartsCore.SkiaSharpView;
using LiveChartsCore.SkiaSharpView.SKCharts;
using SkiaSharp;

internal abstract partial class ChartExporter : HostedControlView<ChartView2>, IAxisPresenter, IChartHoverHandler
{
    private void UpdateOverlays(ICartesianChartView? chart = null)
    {
        var c = chart ?? _chart;

        // Markers are kept, and later disposed, only for this view's own chart. For any other
        // chart they are built but not stored.
        List<AxisTick>? state = ReferenceEquals(_chart, c) ? _markers : null;
        var nextId = ComputedColumns;

        // The rebuild is skipped when none of the overlay keys changed, unless the line style is
        // Double and the source or target counts changed. Both checks store the values they are
        // given, and the count check only runs under Double.
        if (!_overlayState.HasChanged(Session.Config.ShowMarkers, Session.Window, nextId, c, c.LegendPosition,
                Session.Config.PointStyle, Session.Config.LabelFont))
            if (Session.Config.LineStyle != Transform.Double ||
                !_sourceCountState.HasChanged(Session.Sources.Count, Session.Targets.Count))
                return;

        // Old markers are disposed before the early return, so turning markers off also removes
        // the drawn ones.
        state?.ForEach(marker => marker.Dispose());
        state?.Clear();
        if (!Session.Config.ShowMarkers || nextId < 1) return;

        var e = c.ScaleDataToPixels(new(Session.Anchor.Start.Ticks, 0), 0, 0);
        var s = c.ScaleDataToPixels(new(Session.Anchor.End.Ticks, 0), 0, 0);
        // The ratio is ticks per pixel across the anchor span, with at least 1 pixel so it never
        // divides by zero. Ten days (8.64e12 ticks) over 864 pixels gives 1e10.
        var t = Session.Anchor.Duration.Ticks / ComparisonHelpers.Max((long)(s.X - e.X), 1L);
        var spacing = t * (DensityFactor / 2);
        // Each marker index moves left by DensityFactor / nextId pixels. With 20 and 4 columns
        // that is 5 pixels per index, and a single column moves by none.
        var modeStep = nextId > 1 ? (double)DensityFactor / nextId : 0d;

        var labelsTop = 5f;
        // Labels start 5 units down, plus the measured legend height when the legend sits on top.
        if (c.LegendPosition == LiveChartsCore.Measure.LegendPosition.Top && c.Legend != null)
        {
            var legendCore = c.CoreChart;
            if (legendCore != null)
            {
                var legendSize = c.Legend.Measure(legendCore);
                labelsTop += legendSize.Height;
            }
        }

        var evt = EnumerableExtensions.SelectIndexed(Session.Anchor.EnumerateByCount(nextId),
            new ValueProvider<DateTime, AxisTick>((index, markerDate) =>
            {
                // The pixel shift is matched by a date shift of xOffset·t ticks, so the marker's
                // date still corresponds to where it is drawn after x.X is moved.
                var xOffset = (int)(modeStep * index);
                var lineTick = spacing - xOffset * t;

                var markerTick = new DateTime(markerDate.Ticks + lineTick, DateTimeKind.Utc);
                var x = c.ScaleDataToPixels(new(markerTick.Ticks, 0), 0, 0);
                x.X -= xOffset;
                x.Y = labelsTop;

                return new AxisTick(markerTick, c, x, Session.Config.LabelFont);
            }), 0);

        // The sequence is lazy, and either AddRange or ForceEnumerate runs it so every AxisTick is
        // built.
        if (state != null)
            state.AddRange(evt);
        else
            CoreUtilities.ForceEnumerate(evt);
    }

    protected System.Windows.Forms.SaveFileDialog SaveDialog
    {
        get
        {
            // The dialog is shared by all instances, and its title and file name are set again
            // from this one each time it is read.
            _saveDialog.Title = Strings.Lookup("") + StateText;
            _saveDialog.FileName = _fileName;
            return _saveDialog;
        }
    }

    internal override bool CanSave => true;

    internal override void SaveCurrent()
    {
        var sfd = FileDialogHelper.ShowSaveDialog(SaveDialog, "", Environment.SpecialFolder.MyDocuments, null, "");
        // A null result means the dialog was cancelled and nothing is written.
        if (sfd == null)
            return;
        var ext = sfd.Extension.ToLowerInvariant();
        if (ext == ".pdf")
        {
            try
            {
                var exportChart = CreateChart(AppSettings2.AppSettings.ViewsChartImagePercentScaleFactor, null);
                if (exportChart == null)
                    return;

                using var fs = sfd.Open(FileMode.Create, FileAccess.ReadWrite, FileShare.Read, FileOptions.None);
                using var doc = SKDocument.CreatePdf(fs);
                // The PDF has a single page that is exactly the export chart's size.
                var canvas = doc.BeginPage(exportChart.Width, exportChart.Height);
                exportChart.DrawOnCanvas(canvas, null, false);
                doc.EndPage();
                DetachChart(exportChart);
            }
            catch (Exception ex)
            {
                ReportError(ex);
            }
            return;
        }

        // Extensions not matched here all encode as Jpeg.
        var format = ext == ".png" ? SKEncodedImageFormat.Png
            : ext == Strings.Lookup("") ? SKEncodedImageFormat.Gif
            : ext == Strings.Lookup("") ? SKEncodedImageFormat.Bmp
            : ext == Strings.Lookup("") ? SKEncodedImageFormat.Webp
            : SKEncodedImageFormat.Jpeg;

        // The stream returned after writing is disposed at the end of this method.
        using var _ = EncodeToStream(
            () => sfd.Open(FileMode.Create, FileAccess.ReadWrite, FileShare.Read, FileOptions.None),
            format, AppSettings2.AppSettings.ViewsChartImagePercentScaleFactor, null);
    }

    internal override bool SupportsPreview => true;

    internal override bool HasOptionalAction => true;

    internal override bool SupportsPrinting => true;

    public override System.Drawing.Printing.PrintDocument PrintableDocument
    {
        get
        {
            // Each read disposes the previous document after unhooking its handler, and returns a
            // fresh one. Failures during setup still return the document.
            if (_doc != null)
                try
                {
                    _doc.PrintPage -= Pd_PrintPage;
                }
                catch
                {
                }
                finally
                {
                    _doc.Dispose();
                    _doc = null;
                }

            _doc = new System.Drawing.Printing.PrintDocument();

            try
            {
                SetPageOrientation(_doc, ResizeCursor.Default);
                _doc.PrintPage += Pd_PrintPage;
            }
            catch
            {
            }

            return _doc;
        }
    }

    /// <summary>
    /// Saves the image of the chart to a stream.
    /// </summary>
    /// <param name="streamAction"> A function that will provide a stream that will be used
    /// to save the image.</param>
    /// <param name="format">The output image format.</param>
    /// <param name="scale">1 is the screen resolution, greater than one will
    /// increase the quality of the stream.</param>
    protected Stream? EncodeToStream(Func<Stream> streamAction, SKEncodedImageFormat format,
        double scale = 1.5d, Dimensions<int>? size = null)
    {
        using var @image = RenderImage(scale, size);
        if (@image is null) return null;
        // Bmp is encoded at quality 100 and every other format at 80.
        using var data = @image.Encode(format, format == SKEncodedImageFormat.Bmp ? 100 : 80);
        if (data is null) return null;
        // The stream is opened only after encoding succeeds, so a failed render creates no file.
        // The caller owns the returned stream.
        var outputStream = streamAction();
        data.SaveTo(outputStream);
        return outputStream;
    }

    /// <summary>
    /// Gets a skia image with the current content.
    /// </summary>
    /// <param name="scale">The scale.</param>
    protected SKImage? RenderImage(double scale = 1.5, Dimensions<int>? size = null)
    {
        var chart = CreateChart(scale, size);
        if (chart is null)
            return null;
        var image = chart.GetImage();
        DetachChart(chart);
        return image;
    }

    /// <summary>
    /// Gets a SKCartesianChart representing this chart.
    /// </summary>
    /// <param name="scale">The scale.</param>
    protected SKCartesianChart? CreateChart(double scale = 1.5d, Dimensions<int>? size = null)
    {
        // An explicit size overrides the scaled bounds. Bounds of 400×300 at scale 1.5 give
        // 600×450.
        var chart = _chart is not null
            ? new SKCartesianChart((ICartesianChartView)_chart)
            {
                Width = size?.Width ?? (int) (_chart.Bounds.Width * scale),
                Height = size?.Height ?? (int) (_chart.Bounds.Height * scale),
            }
            : null;

        if (chart is null)
            return null;

        // A custom legend is drawn unless the line style is None.
        if (Session.Config.LineStyle != Transform.None) chart.Legend = new CustomLegend(Session);

        chart.AutoUpdateEnabled = true;
        chart.UpdateStarted += HandleChartViewChanged;

        return chart;
    }

    protected void DetachChart(SKCartesianChart chart)
    {
        chart.AutoUpdateEnabled = false;
        chart.UpdateStarted -= HandleChartViewChanged;
    }

    protected void ZoomAt(int ticks, bool ctrl = false)
    {
        var viewport = Session.Window;
        var next = viewport.ApplyMouseWheel(ticks, ctrl);

        // If the new range cannot be renewed, the zoom is dropped before the history or window
        // change.
        if (!ProductCatalog.ProductDefinitions.TryRenew(next.Range, out _, Priority.Normal, default(AccessOptions)))
            return;

        // The history entry covers all (ProcessPhase.All) only when Ctrl is held and the Ctrl-zoom
        // setting is on. In every other case it is single.
        var navIsSingle = !ctrl || !AppSettings2.AppSettings.NavigationMouseWheelZoomWithCtrl;
        Session.Builder.AddEntry(next.Range, next.Step, ViewKind,
            navIsSingle ? ProcessPhase.Single : ProcessPhase.All, false);
        Session.Window = next;
        Reload(false, false);
    }

    /// <summary>
    /// Clears the axis crosshair.
    /// </summary>
    /// <param name="axis"></param>
    private void OnAxisCrosshairCleared(Axis axis)
    {
        axis.ClearCrosshair(ChartCore);
    }

    /// <summary>
    /// Clears the axis crosshair.
    /// </summary>
    /// <param name="axis"></param>
    private void OnAxisCrosshairReset(Axis axis)
    {
        axis.ClearCrosshair(ChartCore);
    }

    internal static double DistanceFromHundred(double e)
    {
        // The result is 100 − e: 80 gives 20, 130 gives -30, and NaN matches neither comparison
        // and gives 0.
        return e switch
        {
            < 100 => Math.Abs(1d) * (100 - e),// incremento
            > 100 => -(Math.Abs(1d) * (e - 100)),//decremento
            _ => 0,
        };
    }
}
