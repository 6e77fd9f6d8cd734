using Avalonia;
using Avalonia.Input;
using Avalonia.Media;
using Avalonia.Media.Imaging;
using Avalonia.Media.Immutable;
using System.Numerics;

/// <summary>
/// Fields and the drawing and pointer steps that <see cref="InteractiveControl"/>'s Render and pointer handlers call
/// and the colour controls (Slider, GradientBar, ColorSpaceView, ColorPicker) override.
/// </summary>
public abstract partial class InteractiveControl
{
    public static readonly DirectProperty<InteractiveControl, ColorSpaceKind> DirectionProperty;

    public static readonly DirectProperty<InteractiveControl, RgbColor> FillProperty;

    protected static readonly ImmutablePen FocusPen;

    private protected float smallChange;

    private protected ColorSpaceKind direction;

    private protected bool isDragging;

    private protected WriteableBitmap bitmap;

    /// <summary>The colour the control shows or picks, in RGB.</summary>
    public abstract RgbColor Color { get; set; }

    /// <summary>The colour as <see cref="FillProperty"/> gives it.</summary>
    public RgbColor Fill
    {
        get => Color;
        set => Color = value;
    }

    /// <summary>The colour's three components in the control's colour space (<see cref="Direction"/>).</summary>
    public abstract Vector3 ColorVector { get; }

    /// <summary>Lightness of the colour, which decides the contrast of the thumb's lines.</summary>
    protected float Brightness => Hsl.Lightness;

    /// <summary>The rectangle drawn around the control when it has the focus.</summary>
    protected abstract Rect FocusRect { get; }

    /// <summary>Draws the control's picture, all of it or the part in <paramref name="rect"/>.</summary>
    protected abstract void RenderBackground(DrawingContext context, Rect? rect = null);

    /// <summary>Draws the thumb or marker at its position (or at the given one); without <paramref name="fullRender"/> only when it moved.</summary>
    protected abstract void RenderThumb(DrawingContext context, bool fullRender, int? position = null, int? extra = null);

    protected abstract void RenderTrack(DrawingContext context);

    /// <summary>Places the thumb or marker where the current value puts it.</summary>
    protected abstract void SyncVisualPosition();

    protected abstract void UpdateFromPointer(PointerEventArgs e);
}

public abstract partial class ValueControl<T0>
{
    public static readonly DirectProperty<ValueControl<T0>, T0> ValueProperty;

    private protected T0 storedValue;

    /// <summary>Moves the thumb or marker to the pointer; false when it stays where it was.</summary>
    protected abstract bool TryUpdateFromPointer(PointerEventArgs e);

    /// <summary>Stores the value the thumb or marker stands for and returns it, with the value before.</summary>
    protected abstract T0 UpdateValueFromThumb(out T0 oldValue);
}

public abstract partial class Slider
{
    private ResizeCursor orientation;

    private protected double thumbPosition;

    protected abstract float MaxPickableComponentValue { get; }
}
