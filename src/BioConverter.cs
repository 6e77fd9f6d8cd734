/*
 * Turns color values into immutable solid brushes for Avalonia bindings, and supplies the typed
 * converter steps those bindings pass through. A binding call first reaches ITypedValueConverter,
 * which checks the requested target type, then IFilteredConverter, which casts the input to the
 * expected type before the typed Convert runs. SolidBrushConverter2 switches on RgbColor or
 * ColorValue, applies an optional ColorAdjustment passed as the binding parameter, and hands the
 * result to BrushCache; any other input gets a fully transparent brush. FuncConverter wraps a
 * delegate as the typed step.
 */
using QuaraRa;
using Avalonia.Data.Converters;
using Avalonia.Media;
using Avalonia.Media.Immutable;
using System;
using QuaraRa;

public sealed class SolidBrushConverter2 : ConverterBase2, ITypedValueConverter<ImmutableSolidColorBrush>
{
    /// <summary>
    /// Fallback brush with opacity 0, returned for any input that is neither RgbColor nor
    /// ColorValue.
    /// </summary>
    private static readonly ImmutableSolidColorBrush Transparent = new ImmutableSolidColorBrush(Colors.Transparent, 0);

    /// <summary>
    /// The shared instance is built with isOpacity set, so an adjusted ColorValue input loses its
    /// own opacity.
    /// </summary>
    public static SolidBrushConverter2 Instance { get; } = new(true);

    public SolidBrushConverter2(bool isOpacity = false)
    {
        this.isOpacity = isOpacity;
    }


    public ImmutableSolidColorBrush? Convert(RgbColor value, object? parameter, System.Globalization.CultureInfo culture)
    {
        if (parameter is ColorAdjustment status)
        {
            value = ColorConversion.ApplyAdjustment(value, status);
        }

        // RgbColor input is always requested at opacity 1f; isOpacity is not consulted on this
        // path.
        return BrushCache.GetBrushFromSource(value, 1f, false);
    }
    public ImmutableSolidColorBrush? Convert(ColorValue value, object? parameter, System.Globalization.CultureInfo culture)
    {
        if(parameter is ColorAdjustment status)
        {
            // When isOpacity is true the adjusted color is forced to opacity 1; otherwise the
            // input's opacity is kept. Values with no adjustment keep their opacity either way.
            value = new ColorValue(ColorConversion.ApplyAdjustment(value.Value, status), isOpacity ? 1 : value.Opacity);
        }

        return BrushCache.GetBrush(value, null, false);
    }
    public ImmutableSolidColorBrush Convert(object? value, object? parameter, System.Globalization.CultureInfo culture)
    {
        return value switch
        {
            RgbColor scheme => Convert(scheme, parameter, culture),
            ColorValue color => Convert(color, parameter, culture),
            _ => Transparent
        };
    }

    public object ConvertFallback(object? value)
    {
        return Transparent;
    }

    private readonly bool isOpacity=false;
}


public abstract class ConverterBase2 : DefaultBase
{
    protected ConverterBase2()
    {
    }
}


public sealed class FuncConverter<T0, T1> : ConverterBase2, IFilteredConverter<T0, T1>
{
    public FuncConverter(Func<T0, object?, System.Globalization.CultureInfo, T1> func)
    {
        this.func = func;
    }
    public T1 Convert(T0 value, object? parameter, System.Globalization.CultureInfo culture)
    {
        return func.Invoke(value, parameter, culture);
    }

    private readonly Func<T0, object?, System.Globalization.CultureInfo, T1> func;
}


public partial interface IFilteredConverter<in T0, out T1> : ITypedValueConverter<T1>
{
    /// <summary>
    /// Null input yields default(T1); a non-null value of the wrong type throws
    /// NotSupportedException.
    /// </summary>
    T1 ConvertFallback(object? value)
    {
        if (value != null)
            throw new NotSupportedException();
        return default!;
    }

    object? NoBindingResult(object? value)
    {
        // DoNothing tells the Avalonia binding to leave the target value unchanged.
        return Avalonia.Data.BindingOperations.DoNothing;
    }

    T1 ITypedValueConverter<T1>.Convert(object? value, object? parameter, System.Globalization.CultureInfo culture)
    {
        if (value is not T0 cast) return ConvertFallback(value);
        return Convert(cast, parameter, culture);
    }
}

public partial interface ITypedValueConverter<out T0> : IValueConverter
{
    object? IValueConverter.Convert(object? value, Type targetType, object? parameter, System.Globalization.CultureInfo culture)
    {
        // The result type must fit the requested target. For example, with T0
        // ImmutableSolidColorBrush a target of IBrush or object passes, while a target of string
        // goes to ConvertFallback.
        if (!targetType.IsAssignableFrom(typeof(T0))) return ConvertFallback(value);
        else return Convert(value, parameter, culture);


    }
    object? IValueConverter.ConvertBack(object? value, Type targetType, object? parameter, System.Globalization.CultureInfo culture)
    {
        // Conversion back is never attempted; every ConvertBack call is routed to
        // ConvertBackFallback.
        return ConvertBackFallback(value);
    }

    object? NoBindingValue(object? value)
    {
        return Avalonia.Data.BindingOperations.DoNothing;
    }
}
