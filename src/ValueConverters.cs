/*
 * Value converters for bindings: a null check that yields true for non-null input, and two colour
 * converters that accept RgbColor or ColorValue and produce an Avalonia Color or an immutable
 * solid brush. The object overloads dispatch on the runtime type. Any other input, null included,
 * gets a fully transparent result, and GetFallbackValue returns the same.
 */
using System;
using System.Globalization;
using Avalonia.Data.Converters;
using Avalonia.Media;
using Avalonia.Media.Immutable;

#region 泛型转换器

/// <summary>
/// 空值转布尔值（true = 非空）
/// </summary>
/// <typeparam name="T">源类型</typeparam>
public class NullCheckConverter<T> : ConverterBase2, IFilteredConverter<T, bool>
{
    /// <summary>
    /// For a non-nullable value type T this is always true; for reference types only null gives
    /// false.
    /// </summary>
    public bool Convert(T value, object parameter, CultureInfo culture) => value != null;
}

/// <summary>
/// 空值转布尔值（true = 非空）
/// </summary>
public class NotNullConverter : NullCheckConverter<object>
{
    /// <summary>
    /// One shared instance, since the converter holds no state.
    /// </summary>
    public static NotNullConverter Instance { get; } = new NotNullConverter();
}

#endregion

#region 颜色转换器

/// <summary>
/// ThemeColor 转 Color
/// </summary>
public sealed class ColorConverter : ConverterBase2, ITypedValueConverter<Avalonia.Media.Color>
{
    internal static readonly ColorConverter Shared = new ColorConverter();

    /// <summary>
    /// RgbColor is given full opacity, alpha factor 1.
    /// </summary>
    public Avalonia.Media.Color Convert(RgbColor value, object parameter, CultureInfo culture) => BrushCache.ToColorWithAlpha(value, 1f);
    public Avalonia.Media.Color Convert(ColorValue value, object parameter, CultureInfo culture) => BrushCache.ToColor(value);

    /// <summary>
    /// 智能转换：自动检测 ThemeColor/HCColor
    /// </summary>
    public Avalonia.Media.Color Convert(object value, object parameter, CultureInfo culture)
        => value switch
        {
            RgbColor ThemeColor => Convert(ThemeColor, parameter, culture),
            ColorValue HCColor => Convert(HCColor, parameter, culture),
            _ => Transparent
        };

    public object GetFallbackValue(object value) => Transparent;

    /// <summary>
    /// All four channels zero, so this is black at alpha 0 and shows nothing.
    /// </summary>
    internal static readonly Avalonia.Media.Color Transparent = new Avalonia.Media.Color((byte)0, (byte)0, (byte)0, (byte)0);
}

/// <summary>
/// ThemeColor 转 SolidColorBrush
/// </summary>
public sealed class SolidBrushConverter : ConverterBase2, ITypedValueConverter<ImmutableSolidColorBrush>
{
    public static SolidBrushConverter Instance { get; } = new SolidBrushConverter();

    /// <summary>
    /// Built at opacity 1, matching ColorConverter's handling of RgbColor.
    /// </summary>
    public ImmutableSolidColorBrush Convert(RgbColor value, object parameter, CultureInfo culture)
        => BrushCache.GetBrushFromSource<RgbColor>(value, 1f);

    public ImmutableSolidColorBrush Convert(ColorValue value, object parameter, CultureInfo culture)
        => BrushCache.GetBrush(value);

    /// <summary>
    /// 智能转换：自动检测 ThemeColor/HCColor
    /// </summary>
    public ImmutableSolidColorBrush Convert(object value, object parameter, CultureInfo culture)
        => value switch
        {
            RgbColor ThemeColor => Convert(ThemeColor, parameter, culture),
            ColorValue HCColor => Convert(HCColor, parameter, culture),
            _ => TransparentBrush
        };

    public object GetFallbackValue(object value) => TransparentBrush;

    /// <summary>
    /// Zero opacity on top of a zero-alpha colour, so the fallback brush paints nothing.
    /// </summary>
    private static readonly ImmutableSolidColorBrush TransparentBrush = new ImmutableSolidColorBrush(ColorConverter.Transparent, 0d);
}
#endregion
