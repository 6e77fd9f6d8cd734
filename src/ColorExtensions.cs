using SkiaSharp;

/// <summary>
/// Colours of the program as SkiaSharp colours (for the charts); the SkiaSharp side of <see cref="BrushCache"/>.
/// </summary>
public static class ColorExtensions
{
    private static byte ToByte(float value) => (byte)(Math.Clamp(value, 0f, 1f) * byte.MaxValue);

    public static SKColor ToSkColor(ColorValue color) => new SKColor(ToByte(color.R), ToByte(color.G), ToByte(color.B), ToByte(color.A));

    public static SKColor ToSkColor<T>(T color) where T : struct, IVector3 => ToSkColorWithAlpha(color, 1f);

    /// <summary>The colour with the given alpha (0 to 1).</summary>
    public static SKColor ToSkColorWithAlpha<T>(T color, float alpha) where T : struct, IVector3 =>
        new SKColor(ToByte(color.X), ToByte(color.Y), ToByte(color.Z), ToByte(alpha));
}
