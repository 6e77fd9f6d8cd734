/*
 * Holds a colour as hue, chroma and luminance and converts it both ways with RGB. FromColor reads
 * red, green and blue from X, Y and Z, takes luminance as the mean of the largest and smallest
 * part, and derives chroma and hue from their spread. Rgb goes back through the helper values p
 * and q, calling Channel at the hue and a third of a turn either side.
 */
using System.Numerics;

/// <summary>
/// A colour in HSL form: hue as a fraction of a turn, chroma (HSL saturation) and luminance (HSL lightness), each 0 to 1.
/// </summary>
public struct HslColor : IColorTransform
{
    /// <summary>
    /// Brightness stays 0 here; only FromColor sets it.
    /// </summary>
    public HslColor(Vector3 values)
    {
        Hue = values.X;
        Chroma = values.Y;
        Luminance = values.Z;
    }

    public float Hue { get; set; }

    public float Chroma { get; set; }

    public float Luminance { get; set; }

    /// <summary>The chroma under its HSL name.</summary>
    public float Saturation => Chroma;

    /// <summary>The luminance under its HSL name.</summary>
    public float Lightness => Luminance;

    /// <summary>The largest of the red, green and blue parts (HSV value).</summary>
    public float Brightness { get; private set; }

    public Vector3 Values => new Vector3(Hue, Chroma, Luminance);

    public RgbColor Rgb
    {
        get
        {
            // q is the top of each channel's ramp and p the bottom. For example, luminance 0.5 and
            // chroma 1 give q = 1 and p = 0, so hue 0 yields red 1, green 0 and blue 0.
            float q = Luminance < 0.5f ? Luminance * (1f + Chroma) : Luminance + Chroma - Luminance * Chroma;
            float p = 2f * Luminance - q;
            return new RgbColor(Channel(p, q, Hue + 1f / 3f), Channel(p, q, Hue), Channel(p, q, Hue - 1f / 3f));
        }
    }

    private static float Channel(float p, float q, float t)
    {
        // Wraps t into [0, 1), so -1/3 becomes 2/3.
        t -= MathF.Floor(t);
        if (t < 1f / 6f)
        {
            return p + (q - p) * 6f * t;
        }
        if (t < 0.5f)
        {
            return q;
        }
        if (t < 2f / 3f)
        {
            return p + (q - p) * (2f / 3f - t) * 6f;
        }
        return p;
    }

    public static HslColor FromColor<T>(T color) where T : struct, IVector3
    {
        float r = color.X, g = color.Y, b = color.Z;
        float max = MathF.Max(r, MathF.Max(g, b)), min = MathF.Min(r, MathF.Min(g, b));
        float delta = max - min;
        var result = new HslColor { Luminance = (max + min) / 2f, Brightness = max };
        // A grey, with all parts equal, keeps hue and chroma at 0.
        if (delta > 0f)
        {
            result.Chroma = result.Luminance < 0.5f ? delta / (max + min) : delta / (2f - max - min);
            // Counts hue in sixths of a turn from whichever part is largest. Pure green (0, 1, 0)
            // gives 2, which becomes 1/3 after dividing by 6. A negative result, when red is
            // largest and blue exceeds green, wraps by adding 1.
            float hue = max == r ? (g - b) / delta : max == g ? 2f + (b - r) / delta : 4f + (r - g) / delta;
            hue /= 6f;
            result.Hue = hue < 0f ? hue + 1f : hue;
        }
        return result;
    }

    public static HslColor From(RgbColor color) => FromColor(color);

    public static void Convert(float hue, float chroma, float luminance, out float red, out float green, out float blue)
    {
        RgbColor rgb = new HslColor(new Vector3(hue, chroma, luminance)).Rgb;
        (red, green, blue) = (rgb.X, rgb.Y, rgb.Z);
    }
}
