using System.Collections.Generic;
using LiveChartsCore;
using LiveChartsCore.Drawing;
using LineGeometry = LiveChartsCore.SkiaSharpView.Drawing.Geometries.LineGeometry;

public class LineSeriesView<T0, T1, T2> : CoreLineSeries<T0, T1, T2, LineGeometryType, LineGeometry>
where T1 : BoundedDrawnGeometry, new()
where T2 : BaseLabelGeometry, new()
{
    /// <summary>
    /// Initializes a new instance of the <see cref="LineSeriesView{T0,T1,T2}"/> class.
    /// </summary>
    public LineSeriesView()
        : base(null, false)
    {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="LineSeriesView{T0,T1,T2}"/> class.
    /// </summary>
    public LineSeriesView(IReadOnlyCollection<T0> values)
        : base(values, false)
    {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="LineSeriesView{T0,T1,T2}"/> class.
    /// </summary>
    public LineSeriesView(T0[] values)
        : base(values, false)
    {
    }
}
