/*
 * Holds shared, read-only drawing defaults: a linear animation, label padding of 2 on two opposite
 * sides, a black label paint, a black paint at alpha 30 of 255, and two offset ratios.
 */
using LiveChartsCore;
using LiveChartsCore.Drawing;
using LiveChartsCore.SkiaSharpView.Painting;
using SkiaSharp;

public static class AnimationTypes
{
    internal static readonly Animation DefaultAnimation = new Animation(EasingFunctions.Lineal, 200L, 0);

    internal static readonly Padding LabelPadding = new Padding(0d, 2d, 0d, 2d);

    internal static readonly SolidColorPaint DefaultLabelPaint = new SolidColorPaint(SKColors.Black) { FontFamily = Strings.Lookup("") };

    internal static readonly SolidColorPaint TranslucentPaint = new SolidColorPaint { Color = SKColors.Black.WithAlpha(30) };

    internal const float LowOffsetRatio = 0.1f;

    internal const float HighOffsetRatio = 0.3f;
}
