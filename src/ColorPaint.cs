using LiveChartsCore.SkiaSharpView.Painting;
using SkiaSharp;

/// <summary>
/// Solid colour paint of the chart series, whose colour the series styles change in place.
/// </summary>
public class ColorPaint : SolidColorPaint
{
    public ColorPaint(SKColor color)
        : base(color)
    {
    }

    public ColorPaint(SKColor color, float strokeThickness)
        : base(color, strokeThickness)
    {
    }

    /// <summary>The colour the series styles tint the paint with (the paint's colour).</summary>
    public SKColor TintColor { get => Color; set => Color = value; }
}
