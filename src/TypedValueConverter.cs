using System.Globalization;

/// <summary>
/// Converter of bound values to <typeparamref name="T0"/> (its <see cref="Avalonia.Data.Converters.IValueConverter"/> part is in BioConverter.cs).
/// </summary>
public partial interface ITypedValueConverter<out T0>
{
    T0 Convert(object? value, object? parameter, CultureInfo culture);

    /// <summary>The value given when the binding's target cannot take a <typeparamref name="T0"/>: no change of the target.</summary>
    object? ConvertFallback(object? value) => Avalonia.Data.BindingOperations.DoNothing;

    /// <summary>Back conversion is one way only: the source is left as it is.</summary>
    object? ConvertBackFallback(object? value) => Avalonia.Data.BindingOperations.DoNothing;
}

/// <summary>
/// Converter from <typeparamref name="T0"/> values to <typeparamref name="T1"/>; other values take its fallback.
/// </summary>
public partial interface IFilteredConverter<in T0, out T1>
{
    T1 Convert(T0 value, object? parameter, CultureInfo culture);
}
