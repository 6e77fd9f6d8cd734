using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Numerics;
using System.Runtime.CompilerServices;
using Image = System.Drawing.Image;

#pragma warning disable CA1416
/// <summary>Provides some <see cref="System.Drawing"/> extension methods.</summary>
public static class ImageOperations
{
    /// <summary>Stores the lazily-initialised <see cref="ImageAttributes"/> for <see cref="InvertAttributes"/>.</summary>
    private static ImageAttributes? invertAttributes; // Cache the image attributes used by some extension methods

    /// <summary>Returns a new <see cref="Image"/> instance with its pixel colours inverted.</summary>
    /// <param name="image">The <see cref="Image"/> to copy and invert.</param>
    /// <param name="options">Options for the copy of <paramref name="image"/>.</param>
    /// <param name="settings">Settings for how graphical output is drawn.</param>
    /// <param name="mode">Flags passed on when creating the copy of <paramref name="image"/>.</param>
    /// <returns>A bitmap copy of <paramref name="image"/> with its colours inverted; otherwise, <paramref name="image"/> when it is null or no copy was made.</returns>
    public static Image? InvertImage(this Image? image, ImageOptions options = default, GraphicsSettings settings = default, Mode2 mode = Mode2.Default)
    {
        if (image is null) return image; // Nothing to invert
        ScopedBitmap copy = options.CreateContextFromImage(image, mode); // Copy our source into a new image so we can edit the data
        try
        {
            if (copy.TryGetBitmap(out Bitmap? bitmap) == false) return image; // No copy was made, so return the source as it is
            GraphicsScope scope = settings.BeginDrawing(bitmap, out Graphics graphics);
            try
            {
                graphics.DrawImage(image, GetDrawRectangle(image), 0, 0, image.Width, image.Height, GraphicsUnit.Pixel, InvertAttributes);
                return bitmap; // Return the now-inverted copy
            }
            finally { scope.FlushAndDispose(); }
        }
        finally { copy.Release(); } // Dispose the image if created by us
    } // InvertImage(image, options, settings, mode)

    /// <summary>Returns the lazily-initialised <see cref="ImageAttributes"/> instance with all the RGB pixel values inverted.</summary>
    public static ImageAttributes InvertAttributes
        => invertAttributes ?? (invertAttributes = CreateInvertAttributes());

    /// <summary>Returns a new <see cref="ImageAttributes"/> with all the RGB pixel values inverted.</summary>
    private static ImageAttributes CreateInvertAttributes()
    {
        ImageAttributes attributes = new();
        ColorMatrix matrix = new(new float[][]
        {
            new float[] { -1.0f,  0.0f,  0.0f,  0.0f,  0.0f }, // Red
            new float[] {  0.0f, -1.0f,  0.0f,  0.0f,  0.0f }, // Green
            new float[] {  0.0f,  0.0f, -1.0f,  0.0f,  0.0f }, // Blue
            new float[] {  0.0f,  0.0f,  0.0f,  1.0f,  0.0f }, // Alpha
            new float[] {  1.0f,  1.0f,  1.0f,  0.0f,  1.0f }, // Offset
        });
        attributes.SetColorMatrix(matrix);
        return attributes;
    } // CreateInvertAttributes()

    /// <summary>Resizes <paramref name="image"/>.</summary>
    /// <param name="image">The image to resize.</param>
    /// <param name="size">The size to be used against <paramref name="image"/> when calling the primary overload.</param>
    /// <returns><paramref name="image"/> when it is null or no copy was made; otherwise, a resized copy of <paramref name="image"/>.</returns>
    public static Image? ResizeToSize(this Image? image, Size size, GraphicsSettings settings = default, ImageOptions options = default, Mode2 mode = Mode2.Default)
        => image.ResizeImage(size.Width, size.Height, settings, options, mode);
    /// <summary>Resizes <paramref name="image"/>.</summary>
    /// <param name="image">The image to resize.</param>
    /// <param name="width">The width of the resized image.</param>
    /// <param name="height">The height of the resized image.</param>
    /// <returns><paramref name="image"/> when it is null or no copy was made; otherwise, a resized copy of <paramref name="image"/>.</returns>
    public static Image? ResizeImage(this Image? image, int width, int height, GraphicsSettings settings = default, ImageOptions options = default, Mode2 mode = Mode2.Default)
    {
        if (image is null) return image; // Can't resize a null image...
        ScopedBitmap copy = options.CreateContext(width, height, image, mode); // Copy our source into a new image so we can resize it
        try
        {
            if (!copy.TryGetBitmap(out Bitmap? bitmap)) return image; // No copy was made, so return the source as it is
            settings.InterpolationModeSetting ??= InterpolationMode.Bilinear;
            GraphicsScope scope = settings.BeginDrawing(bitmap, out Graphics graphics);
            try
            {
                graphics.CompositingMode = CompositingMode.SourceCopy;
                graphics.DrawImage(image, new Rectangle(0, 0, width, height));
                return bitmap; // Return the now-resized copy
            }
            finally { scope.FlushAndDispose(); }
        }
        finally { copy.Release(); } // Dispose the image if created by us
    } // ResizeImage(image, width, height, settings, options, mode)

    /// <summary>Resizes <paramref name="image"/> into a bitmap.</summary>
    /// <param name="image">The image to resize.</param>
    /// <param name="width">The maximum width of the resized image.</param>
    /// <param name="height">The maximum height of the resized image.</param>
    /// <returns>null when <paramref name="image"/> is null; <paramref name="image"/> as a bitmap when no copy was made; otherwise, a resized copy of <paramref name="image"/>.</returns>
    public static Bitmap? ResizeToBitmap(this Image? image, int width, int height, GraphicsSettings settings = default, ImageOptions options = default, Mode2 mode = Mode2.Default)
    {
        if (image is null) return null; // Can't resize a null image...
        Size size = PointConverter.ScaleToFit(image.Size, MathUtil.ClampInt(image.Width, 1, width), MathUtil.ClampInt(image.Height, 1, height), 1, 1);
        ScopedBitmap copy = options.CreateContext(size.Width, size.Height, image, mode); // Copy our source into a new image so we can resize it
        try
        {
            if (!copy.TryGetBitmap(out Bitmap? bitmap)) return image as Bitmap; // No copy was made, so return the source as it is
            settings.BackgroundColor ??= Color.Transparent;
            settings.InterpolationModeSetting ??= InterpolationMode.Bilinear;
            settings.SmoothingModeSetting ??= SmoothingMode.None;
            settings.PixelOffsetModeSetting ??= PixelOffsetMode.Half;
            settings.CompositingQualitySetting ??= CompositingQuality.HighQuality;
            GraphicsScope scope = settings.BeginDrawing(bitmap, out Graphics graphics);
            try
            {
                graphics.DrawImage(image, PointConverter.RectangleAt(size, 0, 0), GetDrawRectangle(image), GraphicsUnit.Pixel);
                return bitmap; // Return the now-resized copy
            }
            finally { scope.FlushAndDispose(); }
        }
        finally { copy.Release(); } // Dispose the image if created by us
    } // ResizeToBitmap(image, width, height, settings, options, mode)

    /// <summary>Returns a <see cref="Rectangle"/> based on <paramref name="image"/>, located at (<paramref name="x"/>,<paramref name="y"/>).</summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static Rectangle GetDrawRectangle(Image? image, int x = 0, int y = 0)
        => image is null ? Rectangle.Empty : new(x, y, image.Width, image.Height);
    /// <summary>Locks <paramref name="bitmap"/> for pixel data processing.</summary>
    /// <typeparam name="T0">Any pixel type implementing <see cref="IPixelConverter{T0, T1}"/>.</typeparam>
    /// <typeparam name="T1">A number type suitable for pixel processing.</typeparam>
    /// <param name="bitmap">The image to process using the returned <see cref="LockedBitmap2{T0, T1}"/> instance.</param>
    /// <param name="bounds">An optional source rectangle for processing the pixels of <paramref name="bitmap"/>.</param>
    /// <param name="lockMode">The access mode for the locked pixel data.</param>
    /// <param name="flag">Passed on to the new instance.</param>
    public static LockedBitmap2<T0, T1> LockBitmap<T0, T1>(Bitmap bitmap, Rectangle? bounds = default, ImageLockMode lockMode = ImageLockMode.ReadWrite, bool flag = false)
        where T0 : struct, IPixelConverter<T0, T1>, IChannelBounds<T1>
        where T1 : struct, INumber<T1>, IMinMaxValue<T1>
        => new(bitmap, bounds, lockMode, flag);

    #region Copy image

    /// <summary>Returns a new <see cref="Bitmap"/> instance based on <paramref name="bitmap"/>, using the specified <paramref name="options"/>
    /// and <paramref name="bounds"/> bounding rectangle.</summary>
    /// <param name="bitmap">The image to copy.</param>
    /// <param name="options">Parameters that act as options during copy operations.</param>
    /// <param name="bounds">Optional bounding rectangle to copy from this image.<br/>
    /// When unspecified, the full bounds of <paramref name="bitmap"/> are used instead.</param>
    /// <param name="mode">Flags passed on when creating the copy.</param>
    public static Bitmap? CopyBitmap(this Bitmap? bitmap, ImageOptions options = default, Rectangle? bounds = default, Mode2 mode = Mode2.All)
    {
        if (bitmap is null) return default;
        if (bounds.HasValue) options.IsClipped = options.IsPadded = true;
        ScopedBitmap context = new(bitmap, ref options, bounds, mode, bitmap.PixelFormat);
        try { return context.TryGetBitmap(out Bitmap? copy) ? copy : throw new NullReferenceException(); }
        finally { context.Release(); }
    }
    #endregion // Copy image
} // ImageOperations
