/*
 * Each instance shows a value as a 48-size bitmap chosen by a locale entry and adds it to the
 * chart canvas above other drawables. When a SeriesTag is given, the bitmap index is stored in its
 * primary or secondary state. The previous index stored there decides whether and how the bitmap
 * animates in. With transforms enabled and a changed index, it either grows from a point or slides
 * in vertically. The paint is added under the chart's SyncContext lock when one exists. Dispose
 * marks the paint for removal.
 */
using System;
using System.Collections.Generic;
using System.Text;
using LiveChartsCore;
using LiveChartsCore.Drawing;
using LiveChartsCore.Kernel.Sketches;
using LiveChartsCore.SkiaSharpView.Painting;
using SkiaSharp;

internal struct HoverInfo : IDisposable, IEquatable<HoverInfo>
{
    private readonly IChartView _chart;
    private readonly BitmapGeometry _geometry;
    private SolidColorPaint _paint;

    internal HoverInfo(LocaleEntry locale, double value, IChartView chart, LvcPoint point, float size, CartesianChartModel model, SeriesTag tag = null, int slot = 0)
    {
        _chart = chart;
        // The out parameter returns the index of the chosen bitmap, which is compared with the
        // stored state below.
        var image0 = locale.GetSkBitmapByValue(value, out sbyte image0Index, FlagSet.Size48);

        // A value of -1 means no earlier index, matching SeriesTag's defaults. Without a tag it
        // stays -1.
        int prevIndex = -1;
        if (tag != null)
        {
            // Slot 0 records into PrimaryState, and any other slot into SecondaryState.
            if (slot == 0)
            {
                prevIndex = tag.PrimaryState;
                tag.PrimaryState = image0Index;
            }
            else
            {
                prevIndex = tag.SecondaryState;
                tag.SecondaryState = image0Index;
            }
        }
        // Animates only when the model has transforms and the index changed. For example, stored 2
        // and new 2 gives no animation, and having no tag gives -1, which animates unless the new
        // index is also -1.
        var animateScale = model.HasTransform && !(prevIndex == image0Index);

        _geometry = new BitmapGeometry(image0);
        if (animateScale)
        {
            // Growth case: a 1×1 bitmap is centred in the target square and scaled about its
            // middle. For example, size 48 at (100,200) gives X=124, Y=224 and scale 48.
            if (image0Index == 0 || prevIndex == -1)
            {
                //from 0
                Geometry.Width = Geometry.Height = 1;
                Geometry.X = point.X + size * 0.5f;
                Geometry.Y = point.Y + size * 0.5f;
                Geometry.TransformOrigin = new LvcPoint(0.5f, 0.5f);
                Geometry.ScaleTransform = new LvcPoint(size, size);
                Geometry.SetTransition(new Animation(EasingFunctions.Ease, model.Period, 0), "ScaleTransform");
            }
            else
            {
                Geometry.Width = Geometry.Height = size;
                Geometry.X = point.X;
                // Slide case: a rising index starts 2.5 sizes below and a falling one 2.5 sizes
                // above. For example, size 20 with index 1 to 3 gives offset 50, and the translate
                // of -50 cancels it, so the net position is point.Y.
                var offset = ((prevIndex < image0Index) ? 1 : -1) * size * 2.5f;
                Geometry.Y = point.Y + offset;
                Geometry.TranslateTransform = new LvcPoint(0, -offset);
                Geometry.SetTransition(new Animation(EasingFunctions.Ease, model.Period, 0), "TranslateTransform");
            }
        }
        else
        {
            Geometry.Width = Geometry.Height = size;
            Geometry.X = point.X;
            Geometry.Y = point.Y;
        }

        // Z-index 10 is above the -1 that AxisTick uses, so this paint is ordered over those
        // ticks.
        Paint = new SolidColorPaint(SKColors.Transparent) { ZIndex = 10, IsStroke = true };
        Paint.AddGeometryToPaintTask(chart.CoreCanvas, Geometry);

        try
        {
            // Holding the SyncContext lock serialises the add with other code locking that object.
            // Any exception is discarded, and the struct keeps its Paint and geometry either way.
            if (chart.SyncContext != null)
            {
                lock (chart.SyncContext)
                {
                    chart.CoreCanvas.AddDrawableTask(Paint);
                }
            }
            else
            {
                chart.CoreCanvas.AddDrawableTask(Paint);
            }
        }
        catch
        {
        }
    }

    public BitmapGeometry Geometry
    {
        get
        {
            return _geometry;
        }
    }
    public SolidColorPaint Paint
    {
        get
        {
            return _paint;
        }
        private set
        {
            this._paint = value;
        }
    }
    /// <summary>
    /// Same removal rule as AxisTick: it does nothing when Paint is already null, and only clears
    /// this copy's field.
    /// </summary>
    public void Dispose()
    {
        if (Paint == null) return;
        Paint.RemoveOnCompleted = true;
        Paint = null;
    }

    public override string ToString()
    {
        var q = new StringBuilder();
        q.Append(Strings.Lookup(""));
        q.Append(Strings.Lookup(""));
        if (AppendMembers(q))
        {
            q.Append(' ');
        }
        q.Append('}');
        return q.ToString();
    }

    private bool AppendMembers(StringBuilder x)
    {
        x.Append(Strings.Lookup(""));
        x.Append(Geometry);
        x.Append(Strings.Lookup(""));
        x.Append(Paint);
        return true;
    }
    public static bool NotEqual(HoverInfo left, HoverInfo right)
    {
        return !AreEqual(left, right);
    }
    public static bool AreEqual(HoverInfo left, HoverInfo right)
    {
        return left.Equals(right);
    }
    /// <summary>
    /// Uses the same hash scheme as Equals' three fields, so equal values hash equally.
    /// </summary>
    public override int GetHashCode()
    {
        var p = EqualityComparer<IChartView>.Default.GetHashCode(_chart);
        p = p * -1521134295 + EqualityComparer<BitmapGeometry>.Default.GetHashCode(_geometry);
        p = p * -1521134295 + EqualityComparer<SolidColorPaint>.Default.GetHashCode(_paint);
        return p;
    }

    public override bool Equals(object? H)
    {
        return H is HoverInfo && Equals((HoverInfo)H);
    }
    public bool Equals(HoverInfo p)
    {
        return EqualityComparer<IChartView>.Default.Equals(_chart, p._chart) && EqualityComparer<BitmapGeometry>.Default.Equals(_geometry, p._geometry) &&
            EqualityComparer<SolidColorPaint>.Default.Equals(_paint, p._paint);
    }

}
