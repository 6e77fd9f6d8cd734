/*
 * Builds an Avalonia bitmap from a System.Drawing bitmap. It locks the whole image read-only and
 * hands the scan pointer, stride, pixel format, size and DPI to the Avalonia constructor. A null
 * input returns null.
 */
using System.Drawing.Imaging;

public static class BitmapConverter2
{
    public static Avalonia.Media.Imaging.Bitmap ToAvaloniaBitmap(this System.Drawing.Bitmap bitmap)
    {
        if (bitmap == null)
            return null;
        var bmpdata = bitmap.LockBits(ImageOperations.GetDrawRectangle(bitmap, 0, 0), ImageLockMode.ReadOnly,
          bitmap.PixelFormat);
        var format = (RenderOption)bitmap.PixelFormat;
        var b = new Avalonia.Media.Imaging.Bitmap(PixelFormatHelper.ToPixelFormat(format, null),
          PixelFormatHelper.GetAlphaFormat(format), bmpdata.Scan0,
          ResolutionHelpers.ToPixelSize(PointConverter.ToSize(bitmap.Size)),
          new Avalonia.Vector(bitmap.HorizontalResolution,
            bitmap.VerticalResolution), bmpdata.Stride);
        // The lock is released only after the Avalonia bitmap has been built, because Scan0 is
        // valid only while the bits are locked.
        bitmap.UnlockBits(bmpdata);
        return b;
    }
}
