/*
 * Slider-derived color picker that draws a color strip behind its thumb and maps three components
 * to and from an RGB color. LumaAxis picks the permutation of firstComponent, secondComponent and
 * thirdComponent that forms the vector handed to ColorConversion. The Color setter applies the
 * inverse permutation, so a color written in is read back from the same fields. Components exposes
 * the second and third values as a pair, swapped when SwapAxes is set. RenderBackground gets its
 * image from GetBitmap, which repaints pixels only when the size, axis, components or PreviewHSL
 * differ from the values it cached.
 */
using QuaraRa;
using System.ComponentModel;
using System.Numerics;
using System.Runtime.CompilerServices;
using System.Text.Json.Serialization;
using Avalonia;
using Avalonia.Data;
using Avalonia.Media;
using Avalonia.Media.Imaging;
using Avalonia.Platform;
using QuaraRa;

public sealed partial class ColorSpaceView : Slider
{
    public static readonly DirectProperty<ColorSpaceView, RetryState> LumaAxisProperty;
    public static readonly DirectProperty<ColorSpaceView, float> SecondComponentProperty;
    public static readonly DirectProperty<ColorSpaceView, float> ThirdComponentProperty;
    public static readonly DirectProperty<ColorSpaceView, Vector2> ComponentsProperty;
    public static readonly DirectProperty<ColorSpaceView, bool> SwapAxesProperty;
    public static readonly DirectProperty<ColorSpaceView, RgbColor> ColorProperty;

    private RetryState lumaAxis;
    private float secondComponent;
    private float thirdComponent;
    private bool swapAxes;

    /// <summary>
    /// Size and inputs the current PixelsBitmap was painted with; GetBitmap compares against them
    /// to decide whether to repaint.
    /// </summary>
    private int pb_w;
    private int pb_h;
    private RetryState cachedLumaAxis;
    private float cachedSecond;
    private float cachedThird;
    private ColorSpaceKind hsl;

    static ColorSpaceView()
    {
        // The second and third components register as "C2" and "C3", while their JSON names are
        // the full property names.
        LumaAxisProperty = AvaloniaProperty.RegisterDirect<ColorSpaceView, RetryState>(nameof(LumaAxis), o => o.LumaAxis, (o, v) => o.LumaAxis = v, RetryState.HWC, BindingMode.TwoWay);
        SecondComponentProperty = AvaloniaProperty.RegisterDirect<ColorSpaceView, float>("C2", o => o.SecondComponent, (o, v) => o.SecondComponent = v, 0.5f, BindingMode.TwoWay);
        ThirdComponentProperty = AvaloniaProperty.RegisterDirect<ColorSpaceView, float>("C3", o => o.ThirdComponent, (o, v) => o.ThirdComponent = v, 0.5f, BindingMode.TwoWay);
        ComponentsProperty = AvaloniaProperty.RegisterDirect<ColorSpaceView, Vector2>(nameof(Components), o => o.Components, (o, v) => o.Components = v, new Vector2(0.5f, 0.5f), BindingMode.TwoWay);
        SwapAxesProperty = AvaloniaProperty.RegisterDirect<ColorSpaceView, bool>(nameof(SwapAxes), o => o.SwapAxes, (o, v) => o.SwapAxes = v, false, BindingMode.OneWay);
        // Color reuses the Fill property of InteractiveControl through AddOwner instead of
        // registering a new property.
        ColorProperty = InteractiveControl.FillProperty.AddOwner<ColorSpaceView>(o => o.Color, (o, v) => o.Color = v, RgbColor.Default, BindingMode.TwoWay);

        // Changes to these properties through the property system schedule a redraw.
        AffectsRender<ColorSpaceView>(SecondComponentProperty, ThirdComponentProperty, ColorProperty, ValueControl<float>.ValueProperty);
    }

    /// <summary>
    /// Matches the 0.5 defaults registered for both components, so a fresh instance agrees with the
    /// property metadata.
    /// </summary>
    public ColorSpaceView()
    {
        secondComponent = 0.5f;
        thirdComponent = 0.5f;
    }

    [DefaultValue(RetryState.HWC)]
    [JsonPropertyName(nameof(LumaAxis))]
    public RetryState LumaAxis
    {
        get => lumaAxis;
        // Stores the value directly and calls InvalidateStyle(false); unlike SwapAxes it does not
        // go through SetAndRaise.
        set
        {
            lumaAxis = value;
            InvalidateStyle(false);
        }
    }

    [DefaultValue(0.5f)]
    [JsonPropertyName(nameof(SecondComponent))]
    public float SecondComponent
    {
        get => secondComponent;
        set
        {
            secondComponent = value;
            InvalidateStyle(false);
        }
    }

    [DefaultValue(0.5f)]
    [JsonPropertyName(nameof(ThirdComponent))]
    public float ThirdComponent
    {
        get => thirdComponent;
        set
        {
            thirdComponent = value;
            InvalidateStyle(false);
        }
    }

    [JsonPropertyName(nameof(Components))]
    public Vector2 Components
    {
        // With SwapAxes set, X carries the third component and Y the second; second 0.2 and third
        // 0.8 read as (0.8, 0.2).
        get => SwapAxes ? new(thirdComponent, secondComponent) : new(secondComponent, thirdComponent);
        set => SetComponents(value);
    }

    [JsonPropertyName(nameof(SwapAxes))]
    public bool SwapAxes
    {
        get => swapAxes;
        set => SetAndRaise(SwapAxesProperty, ref swapAxes, value);
    }

    /// <summary>
    /// Uses the same swap rule as the Components getter, so writing back what the getter returned
    /// leaves both fields unchanged; forse is passed on to InvalidateStyle.
    /// </summary>
    public void SetComponents(Vector2 c2c3, bool forse = false)
    {
        secondComponent = SwapAxes ? c2c3.Y : c2c3.X;
        thirdComponent = SwapAxes ? c2c3.X : c2c3.Y;
        InvalidateStyle(forse);
    }

    public override Vector3 ColorVector
    {
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        get
        {
            var vector3 = default(Vector3);
            // The axis value decides where firstComponent sits: HWC keeps it first, CHW moves it
            // to the middle and CWH moves it to the end.
            switch (lumaAxis)
            {
                case RetryState.HWC:
                    vector3 = new(firstComponent, secondComponent, thirdComponent);
                    break;
                case RetryState.CHW:
                    vector3 = new(secondComponent, firstComponent, thirdComponent);
                    break;
                case RetryState.CWH:
                    vector3 = new(secondComponent, thirdComponent, firstComponent);
                    break;
                // Any other enum value is passed to ErrorReporter.ThrowInvalidEnumValue.
                default: ErrorReporter.ThrowInvalidEnumValue(lumaAxis); break;
            }
            return vector3;
        }
    }

    [JsonPropertyName(nameof(Color))]
    public override RgbColor Color
    {
        get => ColorConversion.FromVector(Direction, ColorVector);
        set
        {
            // The current color is computed first, so an assignment that RgbColor.Differ judges
            // equal returns without touching the components or raising a change.
            var color = ColorConversion.FromVector(Direction, ColorVector);
            if (!RgbColor.Differ(color, value))
            {
                return;
            }

            // The order here inverts the ColorVector permutation: for CWH, (v, h, s) fills first,
            // second and third, and ColorVector then rebuilds (second, third, first) = (h, s, v).
            ColorConversion.GetComponents(value, Direction, out var h, out var s, out var v);
            (float, float, float) components = default;
            switch (lumaAxis)
            {
                case RetryState.HWC:
                    components = (h, s, v);
                    break;
                case RetryState.CHW:
                    components = (s, h, v);
                    break;
                case RetryState.CWH:
                    components = (v, h, s);
                    break;
                default: ErrorReporter.ThrowInvalidEnumValue(lumaAxis); break;
            }
            (firstComponent, secondComponent, thirdComponent) = components;
            // The change is raised with the pre-assignment color as the old value, then style is
            // invalidated with force set.
            RaisePropertyChanged(ColorProperty, color, value);
            InvalidateStyle(true);
        }
    }

    protected override float MaxPickableComponentValue => 1;

    /// <summary>
    /// Returns PixelsBitmap untouched when nothing that affects its pixels changed; otherwise it
    /// reallocates only on a size change and repaints in place.
    /// </summary>
    private WriteableBitmap GetBitmap(int width, int height)
    {
        // Рисуем H или C картинку только, когда параметры изменились:
        if (PixelsBitmap is not null
            && width == pb_w
            && height == pb_h
            && lumaAxis == cachedLumaAxis
            && secondComponent == cachedSecond
            && thirdComponent == cachedThird
            && PreviewHSL == hsl)
        {
            return PixelsBitmap;
        }

        // Новые размеры — новый битмап.
        if (PixelsBitmap is null || width != pb_w || height != pb_h)
        {
            // The old bitmap is disposed before it is replaced; a same-size repaint reuses the
            // existing buffer.
            PixelsBitmap?.Dispose();
            PixelsBitmap = new WriteableBitmap(
                new PixelSize(width, height),
                DefaultVector,
                PixelFormats.Bgr24);
        }
        pb_w = width;
        pb_h = height;

        // Cache keys are updated before painting, so the next call with the same inputs returns
        // early.
        cachedLumaAxis = lumaAxis;
        cachedSecond = secondComponent;
        cachedThird = thirdComponent;
        hsl = PreviewHSL;

        // The framebuffer stays locked for the using scope while ConvertColor writes Bgr24 pixels
        // from PreviewHSL, the axis, both fixed components and alpha.
        using var buf = PixelFormatHelper.CreateFramebuffer<PixelBuffer, byte>(PixelsBitmap, false);
        ColorConversion.ConvertColor<PixelBuffer, byte>(PreviewHSL, ((BufferAccess<PixelBuffer, byte>)buf).Buffer, lumaAxis, secondComponent, thirdComponent, alpha, BoxCorner.BottomRight);
        return PixelsBitmap;
    }

    protected override void RenderBackground(DrawingContext context, Rect? rect = default)
    {
        // The default orientation uses a 256×60 bitmap and the other uses 60×256, so the long side
        // has 256 pixels in both cases.
        var bitmap = GetBitmap(Orientation == default ? 256 : 60, Orientation == default ? 60 : 256);
        var mRect = ResolutionHelpers.ToDoubleRect(ThumbBounds);

        // Нарисовать картинку:
        if (!rect.HasValue)
        {
            // Without a clip rectangle, the whole bitmap is stretched into the thumb bounds.
            context.DrawImage(bitmap, ResolutionHelpers.FromDoubleRect(mRect));
            return;
        }

        // With a clip rectangle, only the part that overlaps the thumb bounds is drawn.
        var mrc = ResolutionHelpers.ToDoubleRect(rect.Value).Intersect(mRect);

        var (wb, hb) = ((double)bitmap.PixelSize.Width, bitmap.PixelSize.Height);
        var (ww, wh) = (mRect.Width, mRect.Height);

        // The source rectangle is the clipped area scaled by the bitmap-to-bounds ratio: a
        // 256-pixel bitmap in 128-unit bounds gives a ratio of 2, so a clip 10 units wide reads 20
        // bitmap pixels.
        var mrd = new BoundsRect<double>(mRect.Left + wb / ww * mrc.Left, mRect.Top + hb / wh * mrc.Top, wb / ww * mrc.Width, hb / wh * mrc.Height);
        // The destination is the clipped area itself, unscaled.
        var drc = new BoundsRect<double>(mrc.Left, mrc.Top, mrc.Width, mrc.Height);

        context.DrawImage(bitmap, ResolutionHelpers.FromDoubleRect(mrd), ResolutionHelpers.FromDoubleRect(drc));
    }
}
