/*
 * Holds the shared uniform margin sizes and maps between a nine-position BoxGlyph and a control's
 * pair of vertical and horizontal alignments, in both directions. It also turns a four-sided
 * generic number into an Avalonia Thickness. ApplyAlignmentPreset writes both alignments inside
 * one BeginInit/EndInit bracket, and GetAlignmentPreset reads them back. Applying a preset and
 * then reading it returns the same preset for each of the nine named values.
 */
using Avalonia;
using Avalonia.Layout;
using System.Runtime.CompilerServices;

public static class AlignmentHelper
{
    /// <summary>
    /// The five standard thicknesses are uniform on all four sides and step by 2 from 1 to 9;
    /// AppThemeResources picks one of them per spacing setting.
    /// </summary>
    public static readonly Thickness StandardThicknessSmall = new(1d);
    public static readonly Thickness StandardThicknessMediumSmall = new(3d);
    public static readonly Thickness StandardThicknessMedium = new(5d);
    public static readonly Thickness StandardThicknessMediumLarge = new(7d);
    public static readonly Thickness StandardThicknessLarge = new(9d);

    /// <summary>
    /// 为可布局控件调用<see cref="Avalonia.StyledElement.BeginInit()"/>，并将排列方式设置为指定的方位。
    /// </summary>
    /// <param name="target"></param>
    /// <param name="value">排列方位</param>
    public static void ApplyAlignmentPreset(this Layoutable target, BoxGlyph value)
    {
        // BeginInit and EndInit wrap both alignment writes, so the control sees the vertical and
        // horizontal change as one initialisation batch rather than two separate updates.
        target.BeginInit();

        (target.VerticalAlignment, target.HorizontalAlignment) = value switch
        {
            BoxGlyph.UpperLeft => (VerticalAlignment.Top, HorizontalAlignment.Left),
            BoxGlyph.UpperCenter => (VerticalAlignment.Top, HorizontalAlignment.Center),
            BoxGlyph.UpperRight => (VerticalAlignment.Top, HorizontalAlignment.Right),
            BoxGlyph.MiddleLeft => (VerticalAlignment.Center, HorizontalAlignment.Left),
            BoxGlyph.MiddleCenter => (VerticalAlignment.Center, HorizontalAlignment.Center),
            BoxGlyph.MiddleRight => (VerticalAlignment.Center, HorizontalAlignment.Right),
            BoxGlyph.LowerLeft => (VerticalAlignment.Bottom, HorizontalAlignment.Left),
            BoxGlyph.LowerCenter => (VerticalAlignment.Bottom, HorizontalAlignment.Center),
            BoxGlyph.LowerRight => (VerticalAlignment.Bottom, HorizontalAlignment.Right),
            _ => (VerticalAlignment.Top, HorizontalAlignment.Left)
        };

        // EndInit must pair with the BeginInit above; leaving it out would keep the control in its
        // initialising state.
        target.EndInit();
    }

    /// <summary>
    /// 获取一个可布局控件的<see cref="Layoutable.VerticalAlignment"/>和<see cref="Layoutable.HorizontalAlignment"/>共同指定的排列为9种方位的值。
    /// </summary>
    /// <param name="target"></param>
    /// <returns></returns>
    public static BoxGlyph? GetAlignmentPreset(this Layoutable target)
    {
        // Reading both properties into a tuple lets the nested switch pick the vertical row first
        // and then the horizontal column.
        var (v, h) = (target.VerticalAlignment, target.HorizontalAlignment);
        // Stretch on either axis has no preset, so it yields null; for example Top with Stretch
        // returns null, not UpperLeft.
        return v switch
        {
            VerticalAlignment.Top => h switch
            {
                HorizontalAlignment.Left => BoxGlyph.UpperLeft,
                HorizontalAlignment.Center => BoxGlyph.UpperCenter,
                HorizontalAlignment.Right => BoxGlyph.UpperRight,
                _ => null
            },
            VerticalAlignment.Center => h switch
            {
                HorizontalAlignment.Left => BoxGlyph.MiddleLeft,
                HorizontalAlignment.Center => BoxGlyph.MiddleCenter,
                HorizontalAlignment.Right => BoxGlyph.MiddleRight,
                _ => null
            },
            VerticalAlignment.Bottom => h switch
            {
                HorizontalAlignment.Left => BoxGlyph.LowerLeft,
                HorizontalAlignment.Center => BoxGlyph.LowerCenter,
                HorizontalAlignment.Right => BoxGlyph.LowerRight,
                _ => null
            },
            _ => null
        };
    }

    /// <summary>
    /// 获取一个<see cref="Thickness"/> 值。
    /// </summary>
    /// <param name="target">值。</param>
    /// <param name="round">舍入取值。</param>
    /// <typeparam name="TNumber">数值的类型。</typeparam>
    /// <returns></returns>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static Thickness ToThickness<TNumber>(this FourSides<TNumber> target, Orbit round = Orbit.AwayFromZero) where TNumber : struct, System.Numerics.INumber<TNumber>, System.Numerics.IMinMaxValue<TNumber>
        => new(
            MathUtil.ConvertTo<TNumber, double>(target.Left, round),
            MathUtil.ConvertTo<TNumber, double>(target.Top, round),
            MathUtil.ConvertTo<TNumber, double>(target.Right, round),
            MathUtil.ConvertTo<TNumber, double>(target.Bottom, round));
}
