using System;
using System.Collections.Generic;
using System.Linq;
using LiveChartsCore.SkiaSharpView.Avalonia;

internal abstract partial class ChartExporter
{
    private static readonly TimeSpan MinStep;
    private static readonly TimeSpan MaxStep;
    protected static readonly LiveChartsCore.Drawing.Animation BounceAnimation;
    protected static readonly LiveChartsCore.Drawing.Animation PulseAnimation;
    protected static readonly LiveChartsCore.Drawing.LvcPoint LabelOffset;
    private static System.Windows.Forms.SaveFileDialog _saveDialog;

    /// <summary>The chart of the hosted <see cref="ChartView2"/>.</summary>
    private readonly CartesianChart chartControl;
    private readonly CartesianChart _chart;
    private readonly Avalonia.Input.InputElement focusElement;
    private readonly List<AxisTick> _markers = new List<AxisTick>();
    private readonly ChangeState _overlayState = new ChangeState();
    private readonly ChangeState _sourceCountState = new ChangeState();
    private readonly PointerThrottle pointerThrottle = new PointerThrottle();
    private object pendingZoom;
    private object lastPressedSender;
    private Avalonia.Input.PointerPressedEventArgs lastPressedArgs;
    private object rightClickSender;
    private Avalonia.Input.PointerPressedEventArgs rightClickArgs;
    private readonly CartesianChart chart;
    private bool paintsFrozen;
    private bool notificationPending;
    private int notificationCount;
    private DateTimePoint hoveredPoint;
    private System.Drawing.Printing.PrintDocument _doc;
    private string _fileName;

    /// <summary>Whether the series are drawn as lines (several owners) rather than columns (one owner).</summary>
    protected bool IsLineChart { get; set; } = true;

    /// <summary>Whether the series are mapped afresh (passed on to <see cref="CartesianChartModel.MapSeries"/>).</summary>
    protected bool SeriesSource { get; set; }

    /// <summary>Set when more page sections exist than the chart shows.</summary>
    protected bool SectionOverflowFlag { get; set; }

    protected bool IsCompact => Session.IsCompact;

    /// <summary>The chart control, under the name the axis styling reads it.</summary>
    protected CartesianChart Chart => chartControl;

    protected ChartExporter(SeriesCollection collection, System.Drawing.Size? size = null)
        : base(collection, Grade2.Frames, size)
    {
        ChartView2 view = ((IValueSource2<ChartView2>)Controls.OfType<ControlHost2<ChartView2>>().First()).Value;
        focusElement = view;
        chartControl = view.chart;
        _chart = view.chart;
        chart = view.chart;
    }

    /// <summary>Prints the chart as a picture fitted into the page's margins.</summary>
    private void Pd_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
    {
        using SkiaSharp.SKImage image = RenderImage();
        if (image == null)
            return;
        using SkiaSharp.SKData data = image.Encode(SkiaSharp.SKEncodedImageFormat.Png, 100);
        using System.IO.Stream stream = data.AsStream();
        using System.Drawing.Image picture = System.Drawing.Image.FromStream(stream);
        System.Drawing.Rectangle bounds = e.MarginBounds;
        double scale = Math.Min((double)bounds.Width / picture.Width, (double)bounds.Height / picture.Height);
        e.Graphics.DrawImage(picture, bounds.X, bounds.Y, (float)(picture.Width * scale), (float)(picture.Height * scale));
    }

    /// <summary>Remembers the values it was last given and tells whether new ones differ.</summary>
    private sealed class ChangeState
    {
        private object[] last;

        public bool HasChanged(params object[] values)
        {
            bool changed = last == null || !last.SequenceEqual(values);
            last = values;
            return changed;
        }
    }

    /// <summary>Lets a pointer move through at most once per time slot, and only when it moved.</summary>
    private sealed class PointerThrottle
    {
        private double lastX = double.NaN;
        private long lastSlot = -1;

        public bool TryUpdate(double x, long slot)
        {
            if (slot == lastSlot || x == lastX)
                return false;
            lastX = x;
            lastSlot = slot;
            return true;
        }
    }
}
