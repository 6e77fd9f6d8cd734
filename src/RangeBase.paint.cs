/*
 * Declares the bindable state of a templated range control. The static constructor registers one
 * direct property per auto-property, and each uses one-way default binding. Every setter goes
 * through SetAndRaise on the C# field keyword's backing store, so change notification and the
 * registered property stay tied together. Render and measure invalidation is declared once for the
 * class, not in each setter.
 */
using System;
using Avalonia;
using Avalonia.Data;
using Avalonia.Media;
using System.Text.Json.Serialization;

public partial class RangeBase : BoundedTemplatedControl, IValueBinding<ColorValue>, IValueAccess<ColorValue>, IEquatableValue<ColorValue>
{
    public RangeBase()
    {
    }

    static RangeBase()
    {
        // The getter and setter lambdas route the property system straight to the CLR properties
        // below, so the two stay in step.
        PlacementProperty = AvaloniaProperty.RegisterDirect<RangeBase, ColorSpaceKind>("", control =>
        {
            return control.Placement;
        }, (control, value) =>
        {
            control.Placement = value;
        }, unsetValue: default, defaultBindingMode: BindingMode.OneWay);

        IsCheckedProperty2 = AvaloniaProperty.RegisterDirect<RangeBase, bool>("", control =>
        {
            return control.IsChecked;
        }, (control, value) =>
        {
            control.IsChecked = value;
        }, unsetValue: default, defaultBindingMode: BindingMode.OneWay);

        IsPressedProperty = AvaloniaProperty.RegisterDirect<RangeBase, bool>("", control =>
        {
            return control.IsPressed;
        }, (control, value) =>
        {
            control.IsPressed = value;
        }, unsetValue: default, defaultBindingMode: BindingMode.OneWay);

        IsOpenProperty = AvaloniaProperty.RegisterDirect<RangeBase, bool>("", control =>
        {
            return control.IsOpen;
        }, (control, value) =>
        {
            control.IsOpen = value;
        }, unsetValue: default, defaultBindingMode: BindingMode.OneWay);

        // Extent is nullable, so its unset value is null rather than a default ColorValue.
        ExtentProperty = AvaloniaProperty.RegisterDirect<RangeBase, ColorValue?>("", control =>
        {
            return control.Extent;
        }, (control, value) =>
        {
            control.Extent = value;
        }, unsetValue: default, defaultBindingMode: BindingMode.OneWay);

        OffsetProperty = AvaloniaProperty.RegisterDirect<RangeBase, RgbColor>("", control =>
        {
            return control.Offset;
        }, (control, value) =>
        {
            control.Offset = value;
        }, unsetValue: default, defaultBindingMode: BindingMode.OneWay);

        AmountProperty = AvaloniaProperty.RegisterDirect<RangeBase, ColorValue>("", control =>
        {
            return control.Amount;
        }, (control, value) =>
        {
            control.Amount = value;
        }, unsetValue: default, defaultBindingMode: BindingMode.OneWay);

        // IsOpen is absent from this list and the next, so a change to it alone neither repaints
        // nor remeasures.
        Visual.AffectsRender<RangeBase>(PlacementProperty, IsCheckedProperty2, IsPressedProperty, ExtentProperty, OffsetProperty, AmountProperty);
        // Only the two flags are declared to change the desired size; the other properties only
        // need a repaint.
        Avalonia.Layout.Layoutable.AffectsMeasure<RangeBase>(IsCheckedProperty2, IsPressedProperty);
    }

    [JsonPropertyName("")]
    public ColorSpaceKind Placement { get; set => SetAndRaise(PlacementProperty, ref field, value); }

    [JsonPropertyName("")]
    public bool IsChecked { get; set => SetAndRaise(IsCheckedProperty2, ref field, value); }

    [JsonPropertyName("")]
    public bool IsPressed { get; set => SetAndRaise(IsPressedProperty, ref field, value); }

    [JsonPropertyName("")]
    public bool IsOpen { get; set => SetAndRaise(IsOpenProperty, ref field, value); }

    [JsonPropertyName("")]
    public ColorValue? Extent { get; set => SetAndRaise(ExtentProperty, ref field, value); }

    [JsonPropertyName("")]
    public RgbColor Offset { get; set => SetAndRaise(OffsetProperty, ref field, value); }

    [JsonPropertyName("")]
    public ColorValue Amount { get; set => SetAndRaise(AmountProperty, ref field, value); }

    public event EventHandler<EventArgs> Changed;
}
