using Avalonia.Media.Immutable;
using System.Runtime.CompilerServices;

public static class BrushCache
{
    /// <inheritdoc cref="ToColor"/>
    private static ImmutableSolidColorBrush CreateSharpColorBrush(ColorValue color)
        => new(Avalonia.Media.Color.FromRgb((byte)(color.R * 255), (byte)(color.G * 255), (byte)(color.B * 255)), color.A);

    /// <summary>
    /// 通过使用颜色值，可返回具有 alpha 通道设置的 <see cref="Avalonia.Media.Color"/> 结构。
    /// </summary>
    /// <param name="e">颜色值</param>
    /// <param name="alpha">alpha 值（0 到 1）。</param>
    /// <returns>由 alpha 组件（0 到 1）和指定颜色构成的颜色。</returns>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static Avalonia.Media.Color ToColor(ColorValue e, float? alpha = null)
        => Avalonia.Media.Color.FromArgb((byte)((alpha ?? e.A) * byte.MaxValue), (byte)(e.R * byte.MaxValue), (byte)(e.G * byte.MaxValue), (byte)(e.B * byte.MaxValue));

    /// <summary>
    /// 通过使用颜色值，返回具有 alpha 通道设置的 <see cref="ImmutableSolidColorBrush"/> 实例（可选择返回新建的实例）。
    /// </summary>
    /// <inheritdoc cref="ToColor"/>
    /// <param name="asImmutable">返回新建的实例，而不是缓存的实例。</param>
    /// <returns>指定颜色的画笔。</returns>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static ImmutableSolidColorBrush GetBrush(ColorValue color, float? alpha = null, bool asImmutable = false)
        => asImmutable ? CreateSharpColorBrush(alpha.HasValue ? VectorExtensions.WithY(color, alpha.Value) : color) : AvaloniaColors[alpha.HasValue ? VectorExtensions.WithY(color, alpha.Value) : color];

    /// <summary>
    /// 通过使用颜色来源，返回具有 alpha 通道设置的 <see cref="Avalonia.Media.Color"/> 结构。
    /// </summary>
    /// <param name="e">颜色来源</param>
    /// <param name="alpha">alpha 值（0 到 1）。</param>
    /// <typeparam name="TEnum">颜色来源的类型</typeparam>
    /// <returns>由 alpha 组件（0 到 1）和指定颜色构成的颜色。</returns>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static Avalonia.Media.Color ToColorWithAlpha<TEnum>(TEnum e, float alpha = 1) where TEnum : IVector3
        => Avalonia.Media.Color.FromArgb((byte)(alpha * byte.MaxValue), (byte)(e.X * byte.MaxValue), (byte)(e.Y * byte.MaxValue), (byte)(e.Z * byte.MaxValue));

    /// <summary>
    /// 通过使用颜色来源，返回具有 alpha 通道设置的 <see cref="ImmutableSolidColorBrush"/> 实例（可选择返回新建的实例）。
    /// </summary>
    /// <inheritdoc cref="ToColorWithAlpha{TEnum}(TEnum, float)"/>
    /// <param name="asImmutable">返回新建的实例，而不是缓存的实例。</param>
    /// <returns>指定颜色的画笔。</returns>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static ImmutableSolidColorBrush GetBrushFromSource<TEnum>(TEnum color, float alpha = 1, bool asImmutable = false) where TEnum : IVector3
        => asImmutable ? CreateSharpColorBrush(ColorValue.CreateValue(color, alpha)) : AvaloniaColors[ColorValue.CreateValue(color, alpha)];

    /// <summary>
    /// 获取一个<see cref="ImmutableSolidColorBrush"/>画笔的实例（基于<see cref="ColorValue"/>）。此类画笔不可变。
    /// </summary>
    public static readonly StandardDictionary<ColorValue, ImmutableSolidColorBrush> AvaloniaColors = new(color => CreateSharpColorBrush(color), null, false);
}
