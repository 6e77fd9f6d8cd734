using Avalonia.Media.Imaging;

public sealed partial class ColorSpaceView
{
    /// <summary>The component along the slider, the slider's stored value.</summary>
    private ref float firstComponent => ref storedValue;

    private ref WriteableBitmap PixelsBitmap => ref bitmap;

    /// <summary>The colour space the picture is drawn in.</summary>
    private ColorSpaceKind PreviewHSL => Direction;

    /// <summary>The direction the picture runs in.</summary>
    private ResizeCursor alpha => Orientation;
}
