using Avalonia;
using Avalonia.Data.Core;
using Avalonia.Styling;

/// <summary>
/// Properties that compiled bindings and markup extensions of the styles go through.
/// </summary>
public static class BindingPaths
{
    private static readonly ClrPropertyInfo setterValue =
        new ClrPropertyInfo(nameof(Setter.Value), static o => ((Setter)o).Value, static (o, v) => ((Setter)o).Value = v, typeof(object));

    private static readonly ClrPropertyInfo boundsHeight =
        new ClrPropertyInfo(nameof(Rect.Height), static o => ((Rect)o).Height, null, typeof(double));

    private static readonly ClrPropertyInfo extentColor =
        new ClrPropertyInfo("Color", static o => o, null, typeof(object));

    /// <summary>The <see cref="Setter.Value"/> property: target of a resource extension in a setter.</summary>
    public static IPropertyInfo SetterValue() => setterValue;

    /// <summary>Height of a <see cref="Rect"/> (of a control's bounds).</summary>
    public static IPropertyInfo BoundsHeight() => boundsHeight;

    /// <summary>The colour an optional extent holds (the value itself once unboxed).</summary>
    public static IPropertyInfo ExtentColor() => extentColor;
}
