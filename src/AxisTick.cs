/*
 * Each instance places one of 25 preloaded bitmaps on a chart canvas at a given point. The bitmap
 * array is chosen by the FlagSet size and the element by the slot that LocalMoment derives from
 * the date. The static arrays are loaded lazily on the first construction and then shared by every
 * instance. The constructor wraps the bitmap in a geometry, attaches it to a transparent stroke
 * paint and adds that paint to the canvas. Dispose marks the paint for removal. Equality and
 * hashing use the chart, geometry and paint fields.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using LiveChartsCore.Drawing;
using LiveChartsCore.Kernel.Sketches;
using LiveChartsCore.SkiaSharpView.Painting;
using SkiaSharp;

internal struct AxisTick : IDisposable, IEquatable<AxisTick>
{
    /// <summary>
    /// One array per FlagSet size, each stays null until EnsureBitmaps fills it.
    /// </summary>
    private static SKBitmap[] _size16Bitmaps;
    private static SKBitmap[] _size24Bitmaps;
    private static SKBitmap[] _size32Bitmaps;
    private static SKBitmap[] _size48Bitmaps;


    /// <summary>
    /// Each array is loaded only while it is still null, so later constructions reuse the arrays
    /// already loaded.
    /// </summary>
    private static void EnsureBitmaps()
    {
        if (_size16Bitmaps == null) _size16Bitmaps = LoadBitmaps(FlagSet.Size16);
        if (_size24Bitmaps == null) _size24Bitmaps = LoadBitmaps(FlagSet.Size24);
        if (_size32Bitmaps == null) _size32Bitmaps = LoadBitmaps(FlagSet.Size32);
        if (_size48Bitmaps == null) _size48Bitmaps = LoadBitmaps(FlagSet.Size48);
    }

    private static SKBitmap[] LoadBitmaps(FlagSet kind)
    {
        // Pairs each index 0 to 24 with its bitmap and orders by that index, so array position N
        // holds the bitmap GetBitmap returned for N; each is converted with premultiplied alpha.
        return Enumerable.Range(0, 25).Select(index => (index, BitmapLoader.GetBitmap(index, kind)))
            .OrderBy(H => H.Item1).Select(H => BitmapConverter.ToSkBitmap(H.Item2, ImageAlphaMode.Premultiplied, true)).ToArray();

    }
    private readonly IChartView _chart;
    private readonly BitmapGeometry _geometry;
    private SolidColorPaint _paint;

    public AxisTick(DateTime date, IChartView chart, LvcPointD point, FlagSet kind)
    {
        // Must run before the arrays are indexed below, or the first instance would index a null
        // array.
        EnsureBitmaps();


        _chart = chart;
        // Slot selects the array element and must lie in 0 to 24, or the indexing throws
        // IndexOutOfRangeException.
        var index = new LocalMoment(date);
        // Any kind other than Size16, Size24 or Size32 falls through to the 48 set.
        var image0 = ((kind switch
        {
            FlagSet.Size16 => _size16Bitmaps,
            FlagSet.Size24 => _size24Bitmaps,
            FlagSet.Size32 => _size32Bitmaps,
            _ => _size48Bitmaps
        })[index.Slot]);
        _geometry = new BitmapGeometry(image0);
        // The geometry takes the bitmap's own pixel size, so no scaling is applied.
        _geometry.Width = image0.Width;
        _geometry.Height = image0.Height;
        _geometry.X = (float)point.X;
        _geometry.Y = (float)point.Y;

        // The geometry is attached to the paint first, and then the paint is added to the canvas.
        // Z-index -1 puts it beneath paints with higher z-indexes.
        Paint = new SolidColorPaint(SKColors.Transparent) { ZIndex = -1, IsStroke = true };
        Paint.AddGeometryToPaintTask(chart.CoreCanvas, Geometry);


        chart.CoreCanvas.AddDrawableTask(Paint);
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
    /// Sets RemoveOnCompleted and clears the reference, so a second call on the same value does
    /// nothing. Because this is a struct, only the copy that Dispose runs on has its Paint cleared.
    /// </summary>
    public void Dispose()
    {
        if (Paint != null)
        {
            Paint.RemoveOnCompleted = true;
            Paint = null;
        }
    }

    public override string ToString()
    {
        var dm = new StringBuilder();
        dm.Append(Strings.Lookup(""));
        dm.Append(Strings.Lookup(""));
        if (AppendMembers(dm))
        {
            dm.Append(' ');
        }
        dm.Append('}');
        return dm.ToString();
    }

    private bool AppendMembers(StringBuilder q)
    {
        q.Append(Strings.Lookup(""));
        q.Append(Geometry);
        q.Append(Strings.Lookup(""));
        q.Append((object)Paint);
        return true;
    }

    public static bool NotEqual(AxisTick c, AxisTick e)
    {
        return !AreEqual(c, e);
    }
    public static bool AreEqual(AxisTick c, AxisTick e)
    {
        return c.Equals(e);
    }

    /// <summary>
    /// Combines the three field hashes with the multiplier -1521134295. Arithmetic wraps in the
    /// default unchecked context, and a null field hashes to 0.
    /// </summary>
    public override int GetHashCode()
    {
        var k = EqualityComparer<IChartView>.Default.GetHashCode(_chart);
        k = k * -1521134295 + EqualityComparer<BitmapGeometry>.Default.GetHashCode(_geometry);
        k = k * -1521134295 + EqualityComparer<SolidColorPaint>.Default.GetHashCode(_paint);
        return k;
    }

    public override bool Equals(object? c)
    {
        return c is AxisTick && Equals((AxisTick)c);
    }

    /// <summary>
    /// Compares the same three fields as GetHashCode, each with its type's default comparer, so
    /// equal values also hash equally.
    /// </summary>
    public bool Equals(AxisTick c)
    {
        return EqualityComparer<IChartView>.Default.Equals(_chart, c._chart) && EqualityComparer<BitmapGeometry>.Default.Equals(_geometry, c._geometry) &&
            EqualityComparer<SolidColorPaint>.Default.Equals(_paint, c._paint);
    }
}
