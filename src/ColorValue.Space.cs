using System;
using System.Numerics;
using System.Text;

public partial struct ColorValue : IVector3, IBuilderChecker
{
    float IVector3.X => value.X;

    float IVector3.Y => value.Y;

    float IVector3.Z => value.Z;

    public Vector3 ToVector3() => value.ToVector3();

    /// <summary>A colour from another colour (ColorValue keeps its opacity unless one is given).</summary>
    public static ColorValue CreateValue<T>(T color, float? alpha = null) where T : IVector3
        => new(new RgbColor(color.X, color.Y, color.Z), alpha ?? (color is ColorValue colorValue ? colorValue.alpha : 1f));

    /// <summary>The RGB channels written with the given number format, then the opacity when the colour is not opaque.</summary>
    public string Format(NumberFormat2 format, IFormatProvider provider)
        => alpha >= 1f ? value.Format(format, provider) : string.Concat(value.Format(format, provider), format.FormatValue(alpha, null, provider));

    public bool CanAppend(StringBuilder builder)
    {
        builder.Append(ToString());
        return true;
    }
}
