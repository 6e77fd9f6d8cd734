using QuaraRa.Shared;
using Xunit;

public class MeasurementTests
{
    // Lengths turn into pixels at the screen's DPI (96 unless given) and into each other through it.
    [Fact]
    public void LengthsConvertThroughPixels()
    {
        Assert.Equal(96f, new Measurement(1, AspectMode.inch).ToPixels());
        Assert.Equal(72f, new Measurement(1, AspectMode.inch).ToPoints());
        Assert.Equal(1d, Measurement.ConvertUnit<double, int, float>(72d, AspectMode.pt, AspectMode.inch, default), 10);
        Assert.Equal(0, new Measurement(1, AspectMode.inch).CompareTo(new Measurement(2.54, AspectMode.cm)));
    }

    // Measurements that are equal in different units are one key in a set.
    [Fact]
    public void EqualMeasurementsInOtherUnitsShareAHash()
    {
        var set = new System.Collections.Generic.HashSet<Measurement> { new Measurement(0, AspectMode.inch), new Measurement(1, AspectMode.inch) };
        Assert.Contains(new Measurement(0, AspectMode.cm), set);
        Assert.Contains(new Measurement(2.54, AspectMode.cm), set);
    }

    // A pair asked for the invariant culture writes its channels with '.' whatever decimal separator the provider has.
    [Fact]
    public void PairFormatsInvariantWhenAsked()
    {
        var pair = new DimensionPair(new ColorValue(new RgbColor(0.5f, 0.25f, 1f), 1f));
        var comma = new System.Globalization.NumberFormatInfo { NumberDecimalSeparator = "," };
        Assert.Equal("0.50.251", pair.Format(NumberFormat2.ForKind(ValueKind.Float), DimensionFormatOptions.Invariant, comma));
        Assert.Equal("0,50,251", pair.Format(NumberFormat2.ForKind(ValueKind.Float), DimensionFormatOptions.None, comma));
    }
}
