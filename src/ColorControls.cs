/*
 * Two colour controls. GradientBar is a slider whose stored value is the opacity of a fixed RGB
 * colour, and Position ties that colour and opacity together into one value. ColorPicker stores
 * two components of a colour space in its Vector2 value and the third in Brightness. ChannelX and
 * ChannelY say which components the axes carry, ColorVector puts the three back in order, and
 * Color converts through the Direction space. Marker pixels and 0-to-1 values are converted both
 * ways with a 2-pixel inset, and the background bitmap is rebuilt only when its inputs change.
 */
using QuaraRa;
using System;
using QuaraRa;

public sealed partial class GradientBar : Slider
{
    static GradientBar()
    {
        // AddOwner reuses the Fill property registered on InteractiveControl, so Fill and Color
        // are the same Avalonia property on this control.
        ColorProperty = InteractiveControl.FillProperty.AddOwner<GradientBar>(b => b.Color, (b, e) => b.Color = e, RgbColor.Default, Avalonia.Data.BindingMode.TwoWay);

        // define direct property

        PositionProperty = Avalonia.AvaloniaProperty.RegisterDirect<GradientBar, ColorValue>(Strings.Lookup(""), b => b.Position, (b, e) => b.Position = e, ColorValue.Default, Avalonia.Data.BindingMode.TwoWay);

        Avalonia.Visual.AffectsRender<GradientBar>(PositionProperty, ColorProperty, ValueControl<float>.ValueProperty);
    }

    public GradientBar()
    {
    }

    public override System.Numerics.Vector3 ColorVector => _color.ToVector3();

    [System.Text.Json.Serialization.JsonPropertyName("")]
    public override RgbColor Color
    {
        get => _color;
        set
        {
            // SetAndRaise returns true only when the stored colour actually changed, so the style
            // is not invalidated for repeated equal values.
            if (SetAndRaise(ColorProperty, ref _color, value))
            {
                InvalidateStyle(false);
            }
        }
    }

    [System.Text.Json.Serialization.JsonPropertyName("")]
    public ColorValue Position
    {
        get => new ColorValue(_color, _value);
        set
        {
            // The old position is captured first because both backing fields are overwritten
            // before PositionProperty is raised.
            ColorValue c = new(_color, _value);
            // The non-short-circuit | makes both setters run. With || a colour change would skip
            // storing the new opacity.
            if (SetAndRaise(ColorProperty, ref _color, value.Value) | SetAndRaise(ValueControl<float>.ValueProperty, ref _value, value.Opacity))
            {
                InvalidateStyle(false);
                // Position has no backing field of its own, so its change notification is raised
                // by hand from the captured old value.
                RaisePropertyChanged(PositionProperty, c, value);
            }
        }
    }

    protected override float MaxPickableComponentValue => Value;

    protected override void RenderBackground(Avalonia.Media.DrawingContext c, Avalonia.Rect? e = null)
    {
        Avalonia.Rect o = ThumbBounds;

        if (ResolutionHelpers.ToDoubleRect(o).Area < 1)
        {
            return; // can't render in 0 width / height
        }

        Avalonia.Media.RenderOptions.SetBitmapInterpolationMode(this, Avalonia.Media.Imaging.BitmapInterpolationMode.None);
        Avalonia.Media.RenderOptions.SetBitmapBlendingMode(this, Avalonia.Media.Imaging.BitmapBlendingMode.SourceOver);

        // The tiled image is drawn under the gradient so that it shows through the transparent
        // end.
        c.FillRectangle(ImageResources.TiledImageBrush, o);

        Avalonia.Media.Color p = BrushCache.ToColorWithAlpha(_color, 1f);
        Avalonia.Media.Color y = BrushCache.ToColorWithAlpha(_color, 0f);

        // p is opaque and y transparent. Vertically the gradient runs from opaque at the top to
        // transparent at the bottom. Horizontally the swap puts transparent on the left and opaque
        // on the right.
        if (Orientation == ResizeCursor.Horizontal)
        {
            // invert
            (p, y) = (y, p);
        }

        var db = new Avalonia.Media.LinearGradientBrush
        {
            GradientStops = new Avalonia.Media.GradientStops
            {
                new(p, 0),
                new(y, 1)
            },
            StartPoint = new(0, 0, Avalonia.RelativeUnit.Relative),
            EndPoint = Orientation == ResizeCursor.Horizontal ? new(1, 0, Avalonia.RelativeUnit.Relative) : new(0, 1, Avalonia.RelativeUnit.Relative)
        };

        c.FillRectangle(db, o);
    }
}

public partial class ColorPicker : ValueControl<System.Numerics.Vector2>
{
    static ColorPicker()
    {
        // define direct properties
        ChannelXProperty = Avalonia.AvaloniaProperty.RegisterDirect<ColorPicker, RetryState>("CX", c => c.ChannelX, (c, e) => c.ChannelX = e, RetryState.X, Avalonia.Data.BindingMode.TwoWay);
        ChannelYProperty = Avalonia.AvaloniaProperty.RegisterDirect<ColorPicker, RetryState>("CY", c => c.ChannelY, (c, e) => c.ChannelY = e, RetryState.Y, Avalonia.Data.BindingMode.TwoWay);
        BrightnessProperty = Avalonia.AvaloniaProperty.RegisterDirect<ColorPicker, float>("C3", c => c.Brightness, (c, e) => c.Brightness = e, 0.5f, Avalonia.Data.BindingMode.TwoWay);
        ColorProperty = InteractiveControl.FillProperty.AddOwner<ColorPicker>(
            c => c.Color, (c, e) => c.Color = e, RgbColor.Default,
            Avalonia.Data.BindingMode.TwoWay);

        Avalonia.Visual.AffectsRender<ColorPicker>(ChannelXProperty, ChannelYProperty, BrightnessProperty, ColorProperty, ValueControl<System.Numerics.Vector2>.ValueProperty);
    }

    public RetryState ChannelX { get; private set; }

    public RetryState ChannelY { get; private set; }

    [System.ComponentModel.DefaultValue(0.5f)]
    [System.Text.Json.Serialization.JsonPropertyName("")]
    public float Brightness
    {
        get => _brightness;
        set
        {
            if (SetAndRaise(BrightnessProperty, ref _brightness, value))
            {
                // Color is derived from ColorVector, which includes the brightness, so a
                // brightness change is also reported as a colour change. The old colour is not
                // tracked, so default stands in for it.
                RaisePropertyChanged(ColorProperty, default, Color);
                InvalidateStyle(false);
            }
        }
    }

    public override System.Numerics.Vector3 ColorVector
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        get
        {
            System.Numerics.Vector3 c = default;

            // For example, with ChannelX = Z, ChannelY = X, value (0.2, 0.7) and brightness 0.5,
            // the result is (0.7, 0.5, 0.2). Equal channels fall to the default case, which
            // reports them and leaves the vector zero.
            switch ((ChannelX, ChannelY))
            {
                case (RetryState.X, RetryState.Y): c = new(_value.X, _value.Y, _brightness); break;
                case (RetryState.X, RetryState.Z): c = new(_value.X, _brightness, _value.Y); break;
                case (RetryState.Y, RetryState.X): c = new(_value.Y, _value.X, _brightness); break;
                case (RetryState.Y, RetryState.Z): c = new(_brightness, _value.X, _value.Y); break;
                case (RetryState.Z, RetryState.X): c = new(_value.Y, _brightness, _value.X); break;
                case (RetryState.Z, RetryState.Y): c = new(_brightness, _value.Y, _value.X); break;
                default: ErrorReporter.ReportInvalidValue((ChannelX, ChannelY)); break;
            }

            return c;
        }
    }

    [System.Text.Json.Serialization.JsonPropertyName("")]
    public override RgbColor Color
    {
        get => ColorConversion.FromVector(Direction, ColorVector);
        set
        {
            var c = ColorConversion.FromVector(Direction, ColorVector);
            if (RgbColor.NotEqual(c, value))
            {
                // This is the inverse of ColorVector: e, o and p are the space's first, second and
                // third components. For (Y, Z) the value becomes (o, p) and brightness becomes e,
                // which ColorVector turns back into (e, o, p).
                ColorConversion.GetComponents(value, Direction, out float e, out float o, out float p);

                // These refs write straight into the stored vector, so the value changes without
                // going through AssignValue or raising ValueProperty.
                ref float y = ref _value.X;
                ref float z = ref _value.Y;

                System.ValueTuple<float, float, float> @as = default;

                switch ((ChannelX, ChannelY))
                {
                    case (RetryState.X, RetryState.Y): @as = (e, o, p); break;
                    case (RetryState.X, RetryState.Z): @as = (e, p, o); break;
                    case (RetryState.Y, RetryState.X): @as = (o, e, p); break;
                    case (RetryState.Y, RetryState.Z): @as = (o, p, e); break;
                    case (RetryState.Z, RetryState.X): @as = (p, e, o); break;
                    case (RetryState.Z, RetryState.Y): @as = (p, o, e); break;
                    default: ErrorReporter.ReportInvalidValue((ChannelX, ChannelY)); break;
                }

                y = @as.Item1;
                z = @as.Item2;
                _brightness = @as.Item3;

                RaisePropertyChanged(ColorProperty, c, value);
                InvalidateStyle(true);
            }
        }
    }

    /// <summary>
    /// The focus rectangle is inset 3 pixels on every side of the control.
    /// </summary>
    protected override Avalonia.Rect FocusRect => new Avalonia.Rect(3, 3, BoundsWidth - 6, BoundsHeight - 6);

    private Avalonia.Media.Imaging.WriteableBitmap EnsureBitmap(int c, int e)
    {
        // The cached bitmap is reused only when size, both channels, brightness and colour space
        // all match what it was last drawn with.
        if (_bitmap != null && c == _bitmapWidth && e == _bitmapHeight && ChannelX == _cachedChannelX && ChannelY == _cachedChannelY && _brightness == _cachedBrightness && _direction == _cachedDirection)
        {
            return _bitmap;
        }

        // A new bitmap is allocated only for a new size. Other changes repaint the pixels of the
        // existing one, and the old bitmap is disposed before it is replaced.
        if (_bitmap == null || c != _bitmapWidth || e != _bitmapHeight)
        {
            _bitmap?.Dispose();
            _bitmap = new Avalonia.Media.Imaging.WriteableBitmap(new Avalonia.PixelSize(c, e), DefaultVector, Avalonia.Platform.PixelFormats.Bgr24);
        }

        _bitmapWidth = c;
        _bitmapHeight = e;
        _cachedChannelX = ChannelX;
        _cachedChannelY = ChannelY;
        _cachedBrightness = _brightness;
        _cachedDirection = _direction;

        using var p = PixelFormatHelper.CreateFramebuffer<PixelBuffer, byte>(_bitmap, false);
        // The pixels hold the plane of the two axis channels at the current brightness, converted
        // from the Direction space.
        ColorConversion.ConvertColorTo<PixelBuffer, byte>(_direction, p.Pixels, ChannelX, ChannelY, _brightness, BoxCorner.BottomLeft);

        return _bitmap;
    }

    protected override void RenderBackground(Avalonia.Media.DrawingContext c, Avalonia.Rect? e = null)
    {
        // The 256 by 256 bitmap is stretched over the control minus a 1-pixel border.
        Avalonia.Media.Imaging.WriteableBitmap o = EnsureBitmap(256, 256);
        Avalonia.Rect p = new(1, 1, BoundsWidth - 2, BoundsHeight - 2);

        if (e == null)
        {
            c.DrawImage(o, p);
        }
        else
        {
            // For a partial redraw, the dirty area is clipped to the image area and scaled into
            // bitmap pixels. For example, with bounds 130 wide, p is 128 wide and z is 2, so a
            // dirty strip at x 11 and 10 wide reads source x 20 and 20 wide.
            var y = ResolutionHelpers.ToDoubleRect(e.Value).Intersect(ResolutionHelpers.ToDoubleRect(p));
            double z = o.Size.Width / p.Width;
            double @as = o.Size.Height / p.Height;

            BoundsRect<double> by = new(
                z * (y.X - p.X),
                @as * (y.Y - p.Y),
                z * y.Width,
                @as * y.Height);

            BoundsRect<double> db = new(y.X, y.Y, y.Width, y.Height);

            c.DrawImage(o, ResolutionHelpers.FromDoubleRect(by), ResolutionHelpers.FromDoubleRect(db));
        }
    }

    protected override void RenderThumb(Avalonia.Media.DrawingContext context, bool fullRedraw, int? c = null, int? e = null)
    {
        // Marker coordinates are clamped to 0 through size minus 4, the same range that pointer
        // input and UpdateValueFromThumb use.
        float o = MathUtil.Clamp(c ?? _markerX, 0, (float)BoundsWidth - 4);
        float p = MathUtil.Clamp(e ?? _markerY, 0, (float)BoundsHeight - 4);

        // Nothing is drawn when the marker has not moved, unless a full redraw was asked for.
        if (_markerY == p && _markerX == o && !fullRedraw)
        {
            return;
        }

        if (!fullRedraw)
        {
            // The background around the previous marker is repainted before the marker moves, so
            // the old ring is erased.
            this.RenderBackground(context, new Avalonia.Rect(MathUtil.Max(_markerX - 6, 0), MathUtil.Max(_markerY - 6, 0), 10, 10));
        }

        _markerX = o;
        _markerY = p;

        // The ring takes a colour that contrasts with the current colour, so it stays visible on
        // any part of the plane.
        var y = BrushCache.GetBrushFromSource(ColorConversion.ContrastingTextColor(Color), 1f, false);

        using (context.PushClip(new Avalonia.Rect(1, 1, BoundsWidth - 1, BoundsHeight - 1)))
        {
            context.DrawEllipse(null, new Avalonia.Media.Immutable.ImmutablePen(y, 1), new Avalonia.Rect(o - 5, p - 5, 10, 10));
        }

        if (!fullRedraw)
        {
            // The border is redrawn because the patched background can paint over it.
            this.RenderTrack(context);
        }
    }

    protected override void RenderTrack(Avalonia.Media.DrawingContext p) =>
        p.DrawRectangle(null, new Avalonia.Media.Immutable.ImmutablePen(Avalonia.Media.Brushes.Black, 1), new Avalonia.Rect(1, 1, BoundsWidth - 4 + 2, BoundsHeight - 4 + 2));

    protected override void OnSizeChanged(Avalonia.Controls.SizeChangedEventArgs args)
    {
        base.OnSizeChanged(args);
        // On resize, the marker pixels are recomputed from the unchanged 0-to-1 value.
        this.SyncVisualPosition();
    }

    protected override bool TryUpdateFromPointer(Avalonia.Input.PointerEventArgs args)
    {
        Avalonia.Point c = args.GetPosition(this);

        // The pointer is shifted by the 2-pixel inset and clamped. The method returns true only
        // when the marker actually moved.
        float e = (float)MathUtil.ClampDouble(c.X - 2, 0, BoundsWidth - 4);
        float o = (float)MathUtil.ClampDouble(c.Y - 2, 0, BoundsHeight - 4);

        if (e != _markerX || o != _markerY)
        {
            _markerX = e;
            _markerY = o;
            return true;
        }

        return false;
    }

    protected override void OnKeyDown(Avalonia.Input.KeyEventArgs c)
    {
        if (IsEffectivelyEnabled)
        {
            // Arrow keys step by SmallChange within 0 to 1, and Up raises Y because Y grows
            // upward. Other keys give default, whose flag is false.
            System.ValueTuple<System.Numerics.Vector2, bool> @as = c.Key switch
            {
                Avalonia.Input.Key.Left => (new System.Numerics.Vector2(MathUtil.Max(_value.X - SmallChange, 0), _value.Y), true),
                Avalonia.Input.Key.Right => (new System.Numerics.Vector2(MathUtil.Min(_value.X + SmallChange, 1), _value.Y), true),
                Avalonia.Input.Key.Up => (new System.Numerics.Vector2(_value.X, MathUtil.Min(_value.Y + SmallChange, 1)), true),
                Avalonia.Input.Key.Down => (new System.Numerics.Vector2(_value.X, MathUtil.Max(_value.Y - SmallChange, 0)), true),
                _ => default
            };

            var e = @as.Item1;

            // The value is assigned and the key marked handled only when it really changed; the
            // base handler runs in every case.
            if (@as.Item2 && _value != e)
            {
                var o = _value;
                AssignValue(e);
                this.RaiseValueChanged(e, o, null);
                c.Handled = true;
            }
        }

        base.OnKeyDown(c);
    }

    protected override void OnPointerWheelChanged(Avalonia.Input.PointerWheelEventArgs args)
    {
        base.OnPointerWheelChanged(args);

        if (IsEffectivelyEnabled)
        {
            float @as = SmallChange;

            // Wheel up adds SmallChange and wheel down subtracts it. Shift moves X, otherwise Y
            // moves. For example, with a step of 0.05 and Y at 0.98, wheel up clamps 1.03 to 1.
            int c = args.Delta.Y < 0 ? -1 : 1;
            bool e = args.KeyModifiers.HasFlag(Avalonia.Input.KeyModifiers.Shift);
            float o = MathUtil.Clamp(@as * c + (e ? _value.X : _value.Y), 0, 1);

            var p = _value;
            var y = AssignValue(e ? new(o, _value.Y) : new(_value.X, o));
            this.RaiseValueChanged(y, p, null);
        }
    }

    protected override System.Numerics.Vector2 UpdateValueFromThumb(out System.Numerics.Vector2 c)
    {
        c = _value;

        // Pixels become fractions of the usable size, with Y flipped so that the top is 1. For
        // example, with bounds of 104 by 104, a marker at (25, 25) gives (0.25, 0.75).
        return _value = System.Numerics.Vector2.Clamp(new(
            _markerX / ((float)BoundsWidth - 4),
            1 - _markerY / ((float)BoundsHeight - 4)),
            System.Numerics.Vector2.Zero,
            System.Numerics.Vector2.One);
    }

    protected override void SyncVisualPosition()
    {
        // This is the inverse of UpdateValueFromThumb, rounded to whole pixels. For example, on a
        // usable width of 100, a value X of 0.25 gives pixel 25.
        float c = (float)System.Math.Round((BoundsWidth - 4) * _value.X);
        float e = (float)System.Math.Round((BoundsHeight - 4) * (1 - _value.Y));
        _markerX = c;
        _markerY = e;
    }
}
