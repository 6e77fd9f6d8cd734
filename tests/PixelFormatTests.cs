using Avalonia.Platform;
using Xunit;
using GdiFormat = System.Drawing.Imaging.PixelFormat;

public class PixelFormatTests
{
    // A System.Drawing bitmap is handed to Avalonia (BitmapConverter2) by casting its PixelFormat to RenderOption:
    // the cast picks the Avalonia format and keeps whether the alpha is straight, premultiplied or absent.
    [Fact]
    public void GdiFormatsMapToAvaloniaFormatAndAlpha()
    {
        Assert.Equal(PixelFormats.Bgra8888, PixelFormatHelper.ToPixelFormat((RenderOption)GdiFormat.Format32bppArgb));
        Assert.Equal(AlphaFormat.Unpremul, PixelFormatHelper.GetAlphaFormat((RenderOption)GdiFormat.Format32bppArgb));
        Assert.Equal(AlphaFormat.Premul, PixelFormatHelper.GetAlphaFormat((RenderOption)GdiFormat.Format32bppPArgb));
        Assert.Equal(PixelFormats.Bgr24, PixelFormatHelper.ToPixelFormat((RenderOption)GdiFormat.Format24bppRgb));
        Assert.Equal(AlphaFormat.Opaque, PixelFormatHelper.GetAlphaFormat((RenderOption)GdiFormat.Format24bppRgb));
    }

    // Avalonia's formats go to RenderOption and back unchanged.
    [Fact]
    public void AvaloniaFormatsRoundTrip()
    {
        foreach (PixelFormat format in new[] { PixelFormats.Bgr24, PixelFormats.Rgb24, PixelFormats.Rgba8888, PixelFormats.Rgba64, PixelFormats.Gray16, PixelFormats.Rgb565, PixelFormats.Gray8, PixelFormats.BlackWhite })
            Assert.Equal(format, PixelFormatHelper.ToPixelFormat(PixelFormatHelper.ToPixelFlags(format)));
        Assert.Equal(AlphaFormat.Premul, PixelFormatHelper.GetAlphaFormat(PixelFormatHelper.ToPixelFlags(PixelFormats.Bgra8888, AlphaFormat.Premul)));
    }

    // A region that reaches past the bitmap gives an invalid scoped bitmap, not an exception.
    [Fact]
    public void RegionOutsideTheBitmapIsInvalid()
    {
        using var source = new System.Drawing.Bitmap(10, 10);
        var options = new ImageOptions();
        var scoped = new ScopedBitmap(source, ref options, new System.Drawing.Rectangle(5, 5, 10, 10));
        Assert.False(scoped.IsValid);
    }
}
