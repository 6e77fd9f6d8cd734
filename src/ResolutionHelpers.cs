#pragma warning disable CA1416 // 验证平台兼容性

using Avalonia;
using Avalonia.Media;
using System;

/// <summary>
/// 坐标与尺寸类型转换扩展
/// </summary>
public static class ResolutionHelpers
{
    // ========== Bounds 扩展 ==========

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
    public static BoundsRect<Double> ToDoubleRect(Rect rect) => new(rect.X, rect.Y, rect.Width, rect.Height);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
    public static Rect FromDoubleRect(BoundsRect<Double> bounds) => new(bounds.X, bounds.Y, bounds.Width, bounds.Height);

    /// <summary>
    /// Integer width and height pass straight through, so a 800 by 600 size becomes PixelSize(800,
    /// 600).
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
    public static PixelSize ToPixelSize(Dimensions<Int32> size) => new(size.Width, size.Height);

    /// <summary>
    /// Integer coordinates copy unchanged: PixelPoint(3, 7) gives a point with X 3 and Y 7.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
    public static ChartHost2<Int32> ToIntPoint(PixelPoint point) => new(point.X, point.Y);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
    public static PixelPoint FromIntPoint(ChartHost2<Int32> point) => new(point.X, point.Y);
}
