using System.Drawing;
using Xunit;

public class ColorTests
{
    // A cycle's colour is kept as hex text and shown as a System.Drawing colour: the round trip keeps it.
    [Fact]
    public void HexTextRoundTripsTheColour()
    {
        Color colour = Color.FromArgb(255, 18, 52, 86);
        Assert.Equal("#123456", ColorValue.ToHex(colour));
        Assert.Equal(colour.ToArgb(), ColorValue.FromHex(ColorValue.ToHex(colour)).ToArgb());
        Color translucent = Color.FromArgb(128, 1, 2, 3);
        Assert.Equal(translucent.ToArgb(), ColorValue.FromHex(ColorValue.ToHex(translucent)).ToArgb());
    }

    // Text that is no colour gives black instead of throwing.
    [Fact]
    public void BadHexGivesBlack()
    {
        Assert.Equal(Color.Black.ToArgb(), ColorValue.FromHex("#12345").ToArgb());
        Assert.Equal(Color.Black.ToArgb(), ColorValue.FromHex("zzzzzz").ToArgb());
    }

    // RGB colours go to System.Drawing and back unchanged; a colour rebuilt from its (X, Y) pair keeps RGB and opacity.
    [Fact]
    public void ColourConversionsRoundTrip()
    {
        Color colour = Color.FromArgb(200, 100, 50);
        Assert.Equal(colour.ToArgb(), RgbColor.ToColor(RgbColor.FromColor(colour)).ToArgb());
        ColorValue value = new ColorValue(RgbColor.FromColor(colour), 0.5f);
        Assert.Equal(value, new ColorValue(value.X, value.Y));
    }
}
