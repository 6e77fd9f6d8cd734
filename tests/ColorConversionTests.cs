using System;
using System.Numerics;
using QuaraRa;
using Xunit;

public class ColorConversionTests
{
    // The colour pickers keep a colour as the three components of the chosen space (GetComponents) and show
    // it again from them (FromVector): every space gives back the colour it was given.
    [Fact]
    public void EverySpaceRoundTripsTheColour()
    {
        RgbColor[] colours = [new(0.2f, 0.4f, 0.6f), new(1f, 0f, 0f), new(0.9f, 0.85f, 0.1f), RgbColor.Black, RgbColor.White];
        foreach (ColorSpaceKind space in Enum.GetValues<ColorSpaceKind>())
        {
            foreach (RgbColor colour in colours)
            {
                ColorConversion.GetComponents(colour, space, out float first, out float second, out float third);
                RgbColor back = ColorConversion.FromVector(space, new Vector3(first, second, third));
                Assert.True(Vector3.Distance(colour.ToVector3(), back.ToVector3()) < 1e-4f, $"{space}: {colour} came back as {back}");
            }
        }
    }

    // The 2D picker paints a plane of the space: X across, Y upward from the bottom left corner, the third
    // component fixed; Bgr24 pixels take each channel scaled to 0-255.
    [Fact]
    public unsafe void PlaneRunsAcrossAndUpFromItsCorner()
    {
        PixelBuffer[] pixels = new PixelBuffer[4];
        fixed (PixelBuffer* first = pixels)
        {
            var view = new BlockView<PixelBuffer, byte>(first, new Extent<PixelBuffer>(2, 2, 2 * sizeof(PixelBuffer)));
            ColorConversion.ConvertColorTo<PixelBuffer, byte>(ColorSpaceKind.Rgb, view, RetryState.X, RetryState.Y, 0.5f, BoxCorner.BottomLeft);
        }
        PixelBuffer topLeft = pixels[0], bottomLeft = pixels[2], topRight = pixels[1];
        Assert.Equal((0, 255, 128), (topLeft.R, topLeft.G, topLeft.B));
        Assert.Equal((0, 0, 128), (bottomLeft.R, bottomLeft.G, bottomLeft.B));
        Assert.Equal((255, 255, 128), (topRight.R, topRight.G, topRight.B));
    }

    // A view over a region of an image starts at the region's first pixel: its row times the stride plus its column
    // times the bytes per pixel.
    [Fact]
    public unsafe void PointerViewStartsAtTheFirstPixelOfItsRegion()
    {
        byte* pixels = stackalloc byte[3 * 12];
        var view = new PointerView(new ImageData(pixels, 4, 3, 12, 3, PixelLayout.Bgr), new BoundsRect<int>(1, 2, 2, 1));
        Assert.Equal((nint)(pixels + 2 * 12 + 1 * 3), view.Address);
    }

    // Scaling the red channel by a half halves the red of the colour and leaves green and blue.
    [Fact]
    public void ScaleChannelsScalesTheRgbChannels()
    {
        RgbColor scaled = ColorConversion.ScaleChannels(new RgbColor(0.8f, 0.4f, 0.2f), 0.5f);
        Assert.True(Vector3.Distance(new Vector3(0.4f, 0.4f, 0.2f), scaled.ToVector3()) < 1e-4f, scaled.ToString());
    }
}
