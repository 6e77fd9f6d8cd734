using System;

public partial struct RgbColor : IVector3
{
    private static MeasureSet whitePoint;

    /// <summary>The space an RGB colour is measured in: RGB, with three channels from 0 to 1.</summary>
    public static MeasureSet GetDefaultWhitePoint()
        => whitePoint ??= new MeasureSet(ColorSpaceKind.Rgb, new Measure2(default), new Measure2(default), new Measure2(default));

    /// <summary>The channels written one after another with the given number format.</summary>
    public string Format(NumberFormat2 format, IFormatProvider provider)
        => string.Concat(format.FormatValue(X, null, provider), format.FormatValue(Y, null, provider), format.FormatValue(Z, null, provider));
}
