using Avalonia;
using Avalonia.Media.Imaging;
using System.Numerics;

public sealed partial class GradientBar
{
    public static readonly DirectProperty<GradientBar, RgbColor> ColorProperty;

    public static readonly DirectProperty<GradientBar, ColorValue> PositionProperty;

    private RgbColor _color;

    /// <summary>The bar's value (opacity of <see cref="Color"/>), the slider's stored value.</summary>
    private ref float _value => ref storedValue;
}

public partial class ColorPicker
{
    public static readonly DirectProperty<ColorPicker, RetryState> ChannelXProperty;

    public static readonly DirectProperty<ColorPicker, RetryState> ChannelYProperty;

    public static readonly DirectProperty<ColorPicker, float> BrightnessProperty;

    public static readonly DirectProperty<ColorPicker, RgbColor> ColorProperty;

    /// <summary>The third component (the one the two axes leave), which the colour space view beside it sets.</summary>
    public static DirectProperty<ColorPicker, float> ComponentProperty => BrightnessProperty;

    private float _brightness = 0.5f;

    private float _markerX;

    private float _markerY;

    private int _bitmapWidth;

    private int _bitmapHeight;

    private RetryState _cachedChannelX;

    private RetryState _cachedChannelY;

    private float _cachedBrightness;

    private ColorSpaceKind _cachedDirection;

    /// <summary>The picked pair of components, the control's stored value.</summary>
    private ref Vector2 _value => ref storedValue;

    private ColorSpaceKind _direction => Direction;

    private ref WriteableBitmap _bitmap => ref bitmap;
}
