/*
 * Builds an SKPath from cubic Bézier segments. The open step starts the path at the first
 * segment's start point. With CloseToPivot it starts at the pivot and draws a line up to that
 * point. The close step drops to the pivot under the last end point and closes the path.
 * NotClosed, and any other closing method, leaves the path open.
 */
using LiveChartsCore.Drawing;
using LiveChartsCore.SkiaSharpView.Drawing;
using SkiaSharp;
using LiveChartsCore.Drawing.Segments;
using LiveChartsCore.SkiaSharpView.Drawing.Geometries;

public class LineGeometryType : VectorGeometry<CubicBezierSegment>
{
    protected override void OnDrawSegment(SkiaSharpDrawingContext context, SKPath path, CubicBezierSegment segment1)
    {
        // Xi,Yi and Xm,Ym are the two control points and Xj,Yj is the end point, matching
        // SKPath.CubicTo's argument order.
        path.CubicTo(segment1.Xi, segment1.Yi, segment1.Xm, segment1.Ym, segment1.Xj, segment1.Yj);
    }

    protected override void OnOpen(SkiaSharpDrawingContext c, SKPath c1, CubicBezierSegment segment1)
    {
        if (ClosingMethod == VectorClosingMethod.NotClosed)
        {
            c1.MoveTo(segment1.Xi, segment1.Yi);
        }
        else if (ClosingMethod == VectorClosingMethod.CloseToPivot)
        {
            c1.MoveTo(segment1.Xi, Pivot);
            c1.LineTo(segment1.Xi, segment1.Yi);
        }
    }

    protected override void OnClose(SkiaSharpDrawingContext p, SKPath c, CubicBezierSegment s)
    {
        if (ClosingMethod == VectorClosingMethod.NotClosed)
        {
        }
        else if (ClosingMethod == VectorClosingMethod.CloseToPivot)
        {
            c.LineTo(s.Xj, Pivot);
            c.Close();
        }
    }

}
