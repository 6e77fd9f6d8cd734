/*
 * Declares the Avalonia properties of a content control that hosts a picture, with plain backing
 * fields and no other instance logic. Several properties register under names that differ from
 * their fields, such as "PictureBitmap" and "ImageSource". IsReady and ImageSource have no setter,
 * so bindings can only read them. Stretch and StretchDirection are shared with Image through
 * AddOwner.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.Primitives;
using Avalonia.Data;
using Avalonia.Media;
using Avalonia.Media.Imaging;

/// <summary>
/// Контрол для размещения картинки.
/// </summary>
public class ImageView : ContentControl
{
    public static readonly StyledProperty<SharedRef<Bitmap>?> BitmapProperty;
    /// <summary>
    /// The new modifier hides the inherited TagProperty; this one registers as "Picture".
    /// </summary>
    public static new readonly StyledProperty<object?> TagProperty;
    public static readonly DirectProperty<ImageView, bool> IsPlayingProperty;
    public static readonly DirectProperty<ImageView, bool> IsReadyProperty;
    public static readonly DirectProperty<ImageView, IImage?> SourceProperty2;
    public static readonly StyledProperty<Stretch> StretchProperty2;
    public static readonly StyledProperty<StretchDirection> StretchDirectionProperty2;

    private bool isPlaying;
    private bool isReady;
    private IImage? source;

    static ImageView()
    {
        BitmapProperty = AvaloniaProperty.Register<ImageView, SharedRef<Bitmap>?>(
            "PictureBitmap", default, false, BindingMode.OneWay);
        TagProperty = AvaloniaProperty.Register<ImageView, object?>(
            "Picture", default, false, BindingMode.OneWay);
        IsPlayingProperty = AvaloniaProperty.RegisterDirect<ImageView, bool>(
            "IsRenderPicture", d => d.isPlaying, (d, v) => d.isPlaying = v, false, BindingMode.OneWay);
        IsReadyProperty = AvaloniaProperty.RegisterDirect<ImageView, bool>(
            "IsStretch", d => d.isReady, null, false, BindingMode.OneWay);
        SourceProperty2 = AvaloniaProperty.RegisterDirect<ImageView, IImage?>(
            "ImageSource", d => d.source, null, null, BindingMode.OneWay);

        StretchProperty2 = Image.StretchProperty.AddOwner<ImageView>();
        StretchDirectionProperty2 = Image.StretchDirectionProperty.AddOwner<ImageView>();

        // A change to the source, the stretch settings or the corner radius redraws the control,
        // and the first three also trigger a new measure pass.
        AffectsRender<ImageView>(SourceProperty2, StretchProperty2, StretchDirectionProperty2, TemplatedControl.CornerRadiusProperty);
        AffectsMeasure<ImageView>(SourceProperty2, StretchProperty2, StretchDirectionProperty2);
    }
}
