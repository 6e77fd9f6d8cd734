using LiveChartsCore.SkiaSharpView.Drawing.Geometries;

/// <summary>
/// Point marker of the line series: drawn from the SVG path the series style sets (star, triangle, circle...).
/// </summary>
public class LabelGeometryType : VariableSVGPathGeometry
{
}
