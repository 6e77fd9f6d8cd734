/*
 * Supplies the shared behaviour for pointer- and keyboard-driven color controls: focus, pointer
 * capture, drag tracking, a fixed paint order and a disabled or focus overlay. Subclasses fill in
 * the abstract hooks that map a pointer to a thumb position, a thumb position to a value, and a
 * value back to a thumb position. ValueControl<T0> adds the bindable Value. A pointer drag runs
 * TryUpdateFromPointer, then UpdateValueFromThumb, then RaiseValueChanged. Setting Value from code
 * goes the other way, through InvalidateStyle(true), which resyncs the thumb from the stored value
 * before repainting.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.Primitives;
using Avalonia.Data;
using Avalonia.Input;
using Avalonia.Media;
using Avalonia.Media.Imaging;
using Avalonia.Media.Immutable;
using System;
using System.ComponentModel;
using System.Text.Json.Serialization;
using static System.Math;

public abstract partial class InteractiveControl : SizedControlBase, IDisposable
{
    /// <summary>
    /// The cursor is only replaced when a type is given. The 0.01 step is what SmallChange returns.
    /// Focusable and IsTabStop let the control take keyboard input. Aliased edges keep the 1-pixel
    /// outlines and lines crisp.
    /// </summary>
    protected InteractiveControl(StandardCursorType? cursorType = null)
    {
        smallChange = 0.01f;
        if (cursorType != null)
            Cursor = new(cursorType.Value);

        Focusable = IsTabStop = true;
        Avalonia.Media.RenderOptions.SetEdgeMode(this, EdgeMode.Aliased);
        Avalonia.Media.RenderOptions.SetBitmapInterpolationMode(this, BitmapInterpolationMode.HighQuality);
    }

    /// <summary>
    /// Registers the direct properties with two-way default binding and builds the single dashed
    /// focus pen shared by every instance.
    /// </summary>
    static InteractiveControl()
    {
        DirectionProperty = AvaloniaProperty.RegisterDirect<InteractiveControl, ColorSpaceKind>("", control =>
        {
            return control.Direction;
        }, (control, value) =>
        {
            control.Direction = value;
        }, unsetValue: default, defaultBindingMode: BindingMode.TwoWay);

        FillProperty = AvaloniaProperty.RegisterDirect<InteractiveControl, RgbColor>("", control =>
        {
            return control.Fill;
        }, (control, value) =>
        {
            control.Fill = value;
        }, unsetValue: RgbColor.Default, defaultBindingMode: BindingMode.TwoWay);

        FocusPen = new ImmutablePen(Brushes.Black, 1, new ImmutableDashStyle(Sequences.RepeatInfinite(1d), 1), PenLineCap.Flat, PenLineJoin.Miter, 10);
    }

    [JsonPropertyName("")]
    [DefaultValue(default(ColorSpaceKind))]
    public ColorSpaceKind Direction
    {
        get => direction;
        set
        {
            // Repaints without resyncing the thumb, because the thumb position depends only on the
            // value and the size.
            SetAndRaise(DirectionProperty, ref direction, value);
            InvalidateStyle(false);
        }
    }

    public float SmallChange
        => smallChange;

    public HslColor Hsl
        => HslColor.From(Fill);

    /// <summary>
    /// The thumb is resynced even while LifecycleGuard reports Loading, so the first real paint
    /// shows the right position; only the repaint is skipped during loading.
    /// </summary>
    protected void InvalidateStyle(bool syncPosition = false)
    {
        if (syncPosition)
            SyncVisualPosition();

        if (LifecycleGuard.Has(this, ControlStateStore.Loading))
            return;

        InvalidateVisual();
    }

    protected override void OnSizeChanged(SizeChangedEventArgs e)
    {
        // Thumb positions are in pixels relative to the bounds, so a resize must recompute them
        // from the stored value before layout continues.
        SyncVisualPosition();
        base.OnSizeChanged(e);
    }

    /// <summary>
    /// The track outline is drawn after the thumb so it stays on top. A focused control gets only
    /// the focus rectangle, never the gray disabled wash.
    /// </summary>
    public override void Render(DrawingContext context)
    {
        RenderBackground(context, null);
        RenderThumb(context, true, null, null);
        RenderTrack(context);

        if (IsFocused)
            RenderFocus(context);
        else if (!IsEffectivelyEnabled)
            RenderDisabled(context);
    }

    protected virtual void RenderFocus(DrawingContext context)
    {
        context.DrawRectangle(FocusPen, FocusRect, 0);
    }

    protected virtual void RenderDisabled(DrawingContext context)
    {
        // A half-transparent gray laid over the whole control dims it.
        var brush = new SolidColorBrush(Avalonia.Media.Color.FromArgb(128, 128, 128, 128));
        context.FillRectangle(brush, new Rect(0, 0, Width, Height), 0);
    }

    protected override void OnPointerPressed(PointerPressedEventArgs p)
    {
        base.OnPointerPressed(p);
        // Focus and capture happen for any button. Capture keeps move and release events coming
        // when the pointer leaves the bounds, but only the left button starts a drag.
        Focus(NavigationMethod.Unspecified);
        p.Pointer.Capture(this);

        if (p.GetCurrentPoint(null).Properties.IsLeftButtonPressed)
        {
            isDragging = true;
            UpdateFromPointer(p);
        }
    }

    protected override void OnPointerMoved(PointerEventArgs p)
    {
        base.OnPointerMoved(p);

        if (isDragging)
            UpdateFromPointer(p);
    }

    protected override void OnPointerReleased(PointerReleasedEventArgs e)
    {
        base.OnPointerReleased(e);

        if (isDragging)
        {
            // The flag is cleared first; the release point is still applied as the final position
            // of the drag.
            isDragging = false;
            UpdateFromPointer(e);
        }
    }

    public void Dispose()
    {
        // Only the bitmap is released, and only when one was created.
        bitmap?.Dispose();
    }
}
public abstract partial class ValueControl<T0> : InteractiveControl, IValueBinding<T0>, IValueAccess<T0>, IEquatableValue<T0>
{
    protected ValueControl(StandardCursorType? cursorType = null) : base(cursorType)
    {
    }

    static ValueControl()
    {
        // A static constructor runs once per closed generic type, so each T0 gets its own
        // ValueProperty registration.
        ValueProperty = AvaloniaProperty.RegisterDirect<ValueControl<T0>, T0>("", control =>
        {
            return control.Value;
        }, (control, value) =>
        {
            control.Value = value;
        }, unsetValue: default, defaultBindingMode: BindingMode.TwoWay);
    }
    
    [JsonPropertyName("")]
    public T0 Value
    {
        get => storedValue;
        set
        {
            // The repaint and thumb resync happen only when SetAndRaise reports the value actually
            // changed.
            if (SetAndRaise(ValueProperty, ref storedValue, value))
                InvalidateStyle(true);
        }
    }

    /// <summary>
    /// Writes the field without raising a property change, so callers must follow it with
    /// RaiseValueChanged. Returning the value lets callers assign and notify in one expression.
    /// </summary>
    protected T0 AssignValue(T0 newValue)
    {
        storedValue = newValue;
        InvalidateStyle(true);
        return newValue;
    }

    public event EventHandler<EventArgs> ValueChanged;

    protected virtual void RaiseValueChanged(T0 newValue, T0 oldValue = default, EventArgs args = null)
    {
        // Fill is reported with a default old value, so bindings on Fill refresh on every value
        // change. A null args argument becomes EventArgs.Empty for ValueChanged.
        RaisePropertyChanged(ValueProperty, oldValue, newValue);
        RaisePropertyChanged(FillProperty, default, Fill);
        ValueChanged?.Invoke(this, args ?? EventArgs.Empty);
    }

    protected override void UpdateFromPointer(PointerEventArgs e)
    {
        // Nothing happens unless the thumb moved by at least one pixel. InvalidateVisual is used
        // instead of InvalidateStyle(true) so the pointer-set thumb is not snapped back from a
        // rounded value.
        if (TryUpdateFromPointer(e))
        {
            InvalidateVisual();
            var newValue = UpdateValueFromThumb(out var oldValue);
            RaiseValueChanged(newValue, oldValue, null);
        }
    }
}
