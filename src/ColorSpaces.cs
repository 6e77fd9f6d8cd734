/*
 * Converts colours between sRGB and fifteen other colour spaces, each a small struct built around
 * the same four members. ColorSpaceMath supplies the shared pieces: row-built 3×3 matrices, the
 * sRGB transfer curve, and the XYZ bridge that the CIE spaces pass through. Matrix spaces keep a
 * forward matrix and its inverse, both computed once when the type is first used. The polar spaces
 * reuse LchColor's helpers over Lab or Oklab values. No step clamps its result, so out-of-gamut
 * colours carry values below 0 or above 1 through every conversion.
 */
using System;
using System.Numerics;

// The colour spaces ColorConversion converts through. Each holds the three components of its space
// (Values, in the order the space names them), turns them back to RGB (Rgb, and the static Convert
// of IColorTransform that ColorConversion's generic helpers call), and is made from an RGB colour
// (FromColor). RGB channels are sRGB values from 0 to 1; hues of HSV are fractions of a turn as
// in HslColor (HSL), hues of LCh and OkLCh are radians as IPolarColor gives them.

/// <summary>Linear maps and the sRGB transfer curve the colour spaces below share.</summary>
internal static class ColorSpaceMath
{
    /// <summary>A linear map given by the rows of its matrix (result.X = Dot(row1, v), ...).</summary>
    public static Matrix4x4 FromRows(Vector3 row1, Vector3 row2, Vector3 row3)
        => Matrix4x4.Transpose(new Matrix4x4(row1.X, row1.Y, row1.Z, 0f, row2.X, row2.Y, row2.Z, 0f, row3.X, row3.Y, row3.Z, 0f, 0f, 0f, 0f, 1f));

    /// <summary>
    /// Used only at type initialization, so each inverse is computed once and then reused by every
    /// later conversion in that direction.
    /// </summary>
    public static Matrix4x4 Inverse(Matrix4x4 matrix)
    {
        Matrix4x4.Invert(matrix, out Matrix4x4 inverse);
        return inverse;
    }

    /// <summary>
    /// Vector3.Transform multiplies the row vector by the matrix. Because FromRows transposed the
    /// rows into columns, result.X comes out as Dot(row1, v). The fourth row is zero, so no offset
    /// is added.
    /// </summary>
    public static Vector3 Apply(Matrix4x4 matrix, Vector3 value) => Vector3.Transform(value, matrix);

    /// <summary>
    /// Decodes an sRGB channel to linear light. Example: 0.5 gives ((0.5 + 0.055) / 1.055)^2.4 ≈
    /// 0.214. Zero and negative inputs take the straight segment, so Pow never sees a negative
    /// base.
    /// </summary>
    public static float ToLinear(float value)
        => value <= 0.04045f ? value / 12.92f : MathF.Pow((value + 0.055f) / 1.055f, 2.4f);

    /// <summary>
    /// Encodes linear light back to sRGB, the inverse of ToLinear: 0.214 gives 1.055 ·
    /// 0.214^(1/2.4) − 0.055 ≈ 0.5. Negatives again stay on the linear segment.
    /// </summary>
    public static float FromLinear(float value)
        => value <= 0.0031308f ? value * 12.92f : 1.055f * MathF.Pow(value, 1f / 2.4f) - 0.055f;

    public static Vector3 ToLinear(Vector3 rgb) => new(ToLinear(rgb.X), ToLinear(rgb.Y), ToLinear(rgb.Z));

    public static Vector3 FromLinear(Vector3 rgb) => new(FromLinear(rgb.X), FromLinear(rgb.Y), FromLinear(rgb.Z));

    /// <summary>Linear sRGB to CIE XYZ, D65 white.</summary>
    public static readonly Matrix4x4 RgbToXyz = FromRows(
        new Vector3(0.4124564f, 0.3575761f, 0.1804375f),
        new Vector3(0.2126729f, 0.7151522f, 0.0721750f),
        new Vector3(0.0193339f, 0.1191920f, 0.9503041f));

    /// <summary>
    /// Static initializers run in textual order, so RgbToXyz must stay declared above this field
    /// and above White, or they would read an all-zero matrix.
    /// </summary>
    public static readonly Matrix4x4 XyzToRgb = Inverse(RgbToXyz);

    /// <summary>The D65 white point in XYZ.</summary>
    public static readonly Vector3 White = ApplyWhite();

    /// <summary>
    /// Linear white (1,1,1) gives the row sums of RgbToXyz: about (0.95047, 1.0, 1.08883). Every
    /// CIE space here normalises against this value.
    /// </summary>
    private static Vector3 ApplyWhite() => Apply(RgbToXyz, Vector3.One);

    /// <summary>
    /// The curve is decoded before the matrix because the matrix holds only for linear light.
    /// FromXyz undoes the two steps in the opposite order.
    /// </summary>
    public static Vector3 ToXyz(Vector3 rgb) => Apply(RgbToXyz, ToLinear(rgb));

    public static Vector3 FromXyz(Vector3 xyz) => FromLinear(Apply(XyzToRgb, xyz));
}

/// <summary>HSV: hue as a fraction of a turn, saturation and value, each 0 to 1.</summary>
public struct HsvColor : IColorTransform
{
    /// <summary>
    /// Stores the components exactly as given. Hue is wrapped only when converting to RGB, and
    /// saturation and value are not clamped.
    /// </summary>
    public HsvColor(Vector3 values)
    {
        Hue = values.X;
        Saturation = values.Y;
        Value = values.Z;
    }

    public float Hue { get; set; }

    public float Saturation { get; set; }

    public float Value { get; set; }

    public Vector3 Values => new(Hue, Saturation, Value);

    /// <summary>
    /// Recomputed on every read through the static Convert, so property setters take effect
    /// immediately.
    /// </summary>
    public RgbColor Rgb
    {
        get
        {
            Convert(Hue, Saturation, Value, out float r, out float g, out float b);
            return new RgbColor(r, g, b);
        }
    }

    public static HsvColor FromColor<T>(T color) where T : struct, IVector3
    {
        Vector3 rgb = color.ToVector3();
        // The largest channel is the value, and the spread between the largest and smallest
        // channels is the chroma used for both hue and saturation.
        float max = Vector3Extensions.MaxComponent(rgb);
        float delta = max - Vector3Extensions.MinComponent(rgb);
        // Greys have zero spread and no defined hue, so they get hue 0 instead of calling the hue
        // helper with a zero delta.
        float hue = delta > 0f ? QuaraRa.IHueComponent.GetHue(rgb, max, delta) : 0f;
        // Saturation is chroma over value, guarded so black gives 0. Example: (1, 0.5, 0) has max
        // 1 and delta 1, so saturation is 1 and value is 1.
        return new HsvColor(new Vector3(hue, max > 0f ? delta / max : 0f, max));
    }

    public static void Convert(float hue, float saturation, float value, out float red, out float green, out float blue)
    {
        // Chroma is the spread between channels, and value minus chroma is the smallest channel,
        // which the helper adds back.
        float chroma = value * saturation;
        // Subtracting the floor wraps any hue into [0, 1): 1.25 becomes 0.25 and −0.25 becomes
        // 0.75. Multiplying by 6 then gives the sector position from 0 up to 6.
        QuaraRa.IHueComponent.ToRgbFromHue((hue - MathF.Floor(hue)) * 6f, chroma, value - chroma, out Vector3 rgb);
        (red, green, blue) = (rgb.X, rgb.Y, rgb.Z);
    }
}

/// <summary>CMY: cyan, magenta and yellow, each 1 minus its RGB channel.</summary>
public struct CmyColor : IColorTransform
{
    public CmyColor(Vector3 values) => Values = values;

    public Vector3 Values { get; }

    public float Yellow => Values.Z;

    /// <summary>
    /// Each channel is the complement of its ink. Red (1,0,0) is CMY (0,1,1).
    /// </summary>
    public RgbColor Rgb => new(Vector3.One - Values);

    public static CmyColor FromColor<T>(T color) where T : struct, IVector3 => new(Vector3.One - color.ToVector3());

    public static void Convert(float cyan, float magenta, float yellow, out float red, out float green, out float blue)
        => (red, green, blue) = (1f - cyan, 1f - magenta, 1f - yellow);
}

/// <summary>
/// CMYK: cyan, magenta, yellow and the key (black). Its three Values are the CMY amounts the four
/// inks give together (ink plus key where there is no ink), so a key taken out of them comes back.
/// </summary>
public struct CmykColor : IColorTransform
{
    /// <summary>
    /// Takes CMY amounts, not inks plus key. The key is the smallest amount, and the rest is
    /// rescaled. Example: (0.2, 0.5, 0.6) gives K = 0.2 and inks (0, 0.3, 0.4) / 0.8 = (0, 0.375,
    /// 0.5).
    /// </summary>
    public CmykColor(Vector3 values)
    {
        Key = Vector3Extensions.MinComponent(values);
        // At K = 1 (pure black) the division would be by zero, so the inks are set to zero
        // instead.
        Vector3 inks = Key < 1f ? (values - new Vector3(Key)) / (1f - Key) : Vector3.Zero;
        (Cyan, Magenta, Yellow) = (inks.X, inks.Y, inks.Z);
    }

    public float Cyan { get; set; }

    public float Magenta { get; set; }

    public float Yellow { get; set; }

    public float Key { get; set; }

    /// <summary>
    /// Undoes the constructor. Continuing the example, (0, 0.375, 0.5) · 0.8 + 0.2 gives back (0.2,
    /// 0.5, 0.6).
    /// </summary>
    public Vector3 Values => new Vector3(Cyan, Magenta, Yellow) * (1f - Key) + new Vector3(Key);

    /// <summary>
    /// Ink complements darkened by the key: (1, 0.625, 0.5) · 0.8 = (0.8, 0.5, 0.4), which equals 1
    /// minus the CMY amounts.
    /// </summary>
    public RgbColor Rgb => new((Vector3.One - new Vector3(Cyan, Magenta, Yellow)) * (1f - Key));

    public static CmykColor FromColor<T>(T color) where T : struct, IVector3 => new(Vector3.One - color.ToVector3());

    /// <summary>
    /// The three arguments are CMY amounts, split into inks and key by the constructor before being
    /// turned into RGB.
    /// </summary>
    public static void Convert(float cyan, float magenta, float yellow, out float red, out float green, out float blue)
    {
        RgbColor rgb = new CmykColor(new Vector3(cyan, magenta, yellow)).Rgb;
        (red, green, blue) = (rgb.X, rgb.Y, rgb.Z);
    }
}

/// <summary>YIQ (NTSC): luma, in-phase and quadrature.</summary>
public struct YiqColor : IColorTransform
{
    private static readonly Matrix4x4 FromRgb = ColorSpaceMath.FromRows(
        new Vector3(0.299f, 0.587f, 0.114f),
        new Vector3(0.5959f, -0.2746f, -0.3213f),
        new Vector3(0.2115f, -0.5227f, 0.3112f));

    private static readonly Matrix4x4 ToRgb = ColorSpaceMath.Inverse(FromRgb);

    public YiqColor(Vector3 values) => (Luma, InPhase, Quadrature) = (values.X, values.Y, values.Z);

    public float Luma { get; set; }

    public float InPhase { get; set; }

    public float Quadrature { get; set; }

    public Vector3 Values => new(Luma, InPhase, Quadrature);

    /// <summary>
    /// Recomputed from the inverse matrix on each read. No clamping is applied.
    /// </summary>
    public RgbColor Rgb => new(ColorSpaceMath.Apply(ToRgb, Values));

    public static YiqColor FromColor<T>(T color) where T : struct, IVector3 => new(ColorSpaceMath.Apply(FromRgb, color.ToVector3()));

    public static void Convert(float luma, float inPhase, float quadrature, out float red, out float green, out float blue)
    {
        Vector3 rgb = ColorSpaceMath.Apply(ToRgb, new Vector3(luma, inPhase, quadrature));
        (red, green, blue) = (rgb.X, rgb.Y, rgb.Z);
    }
}

/// <summary>YUV (BT.601): luma and the two colour differences U and V.</summary>
public struct YuvColor : IColorTransform
{
    /// <summary>
    /// The U and V rows sum to zero, to float precision, so greys map to (g, ≈0, ≈0).
    /// </summary>
    private static readonly Matrix4x4 FromRgb = ColorSpaceMath.FromRows(
        new Vector3(0.299f, 0.587f, 0.114f),
        new Vector3(-0.14713f, -0.28886f, 0.436f),
        new Vector3(0.615f, -0.51499f, -0.10001f));

    private static readonly Matrix4x4 ToRgb = ColorSpaceMath.Inverse(FromRgb);

    public YuvColor(Vector3 values) => Values = values;

    public Vector3 Values { get; }

    public float Luma => Values.X;

    public RgbColor Rgb => new(ColorSpaceMath.Apply(ToRgb, Values));

    public static YuvColor FromColor<T>(T color) where T : struct, IVector3 => new(ColorSpaceMath.Apply(FromRgb, color.ToVector3()));

    public static void Convert(float luma, float u, float v, out float red, out float green, out float blue)
    {
        Vector3 rgb = ColorSpaceMath.Apply(ToRgb, new Vector3(luma, u, v));
        (red, green, blue) = (rgb.X, rgb.Y, rgb.Z);
    }
}

/// <summary>YCbCr (full range, as JPEG): luma and the blue and red differences centred on 0.5.</summary>
public struct YCbCrColor : IColorTransform
{
    /// <summary>
    /// Same luma row as YIQ and YUV. The Cb and Cr rows each sum to 0 before the offset is added.
    /// </summary>
    private static readonly Matrix4x4 FromRgb = ColorSpaceMath.FromRows(
        new Vector3(0.299f, 0.587f, 0.114f),
        new Vector3(-0.168736f, -0.331264f, 0.5f),
        new Vector3(0.5f, -0.418688f, -0.081312f));

    private static readonly Matrix4x4 ToRgb = ColorSpaceMath.Inverse(FromRgb);

    /// <summary>
    /// Shifts both differences so that greys sit at 0.5. White (1,1,1) becomes (1, 0.5, 0.5).
    /// </summary>
    private static readonly Vector3 Offset = new(0f, 0.5f, 0.5f);

    public YCbCrColor(Vector3 values) => Values = values;

    public Vector3 Values { get; }

    /// <summary>
    /// The offset is removed before the inverse matrix is applied, mirroring FromColor, which adds
    /// it after the forward matrix.
    /// </summary>
    public RgbColor Rgb => new(ColorSpaceMath.Apply(ToRgb, Values - Offset));

    public static YCbCrColor FromColor<T>(T color) where T : struct, IVector3 => new(ColorSpaceMath.Apply(FromRgb, color.ToVector3()) + Offset);

    /// <summary>
    /// Despite their names, the arguments blue and red are the Cb and Cr components, each centred
    /// on 0.5.
    /// </summary>
    public static void Convert(float luma, float blue, float red, out float r, out float g, out float b)
    {
        RgbColor rgb = new YCbCrColor(new Vector3(luma, blue, red)).Rgb;
        (r, g, b) = (rgb.X, rgb.Y, rgb.Z);
    }
}

/// <summary>
/// The principal axes of RGB colours in images (Ohta's I1 I2 I3): intensity (R+G+B)/3, (R-B)/2 and
/// (2G-R-B)/4.
/// </summary>
public struct PcaColor : IColorTransform
{
    /// <summary>
    /// Example: red (1,0,0) maps to (1/3, 0.5, −0.25). Grey keeps only the first component.
    /// </summary>
    internal static readonly Matrix4x4 FromRgb = ColorSpaceMath.FromRows(
        new Vector3(1f / 3f, 1f / 3f, 1f / 3f),
        new Vector3(0.5f, 0f, -0.5f),
        new Vector3(-0.25f, 0.5f, -0.25f));

    internal static readonly Matrix4x4 ToRgb = ColorSpaceMath.Inverse(FromRgb);

    public PcaColor(Vector3 values) => Values = values;

    public Vector3 Values { get; }

    public RgbColor Rgb => new(ColorSpaceMath.Apply(ToRgb, Values));

    public static PcaColor FromColor<T>(T color) where T : struct, IVector3 => new(ColorSpaceMath.Apply(FromRgb, color.ToVector3()));

    public static void Convert(float first, float second, float third, out float red, out float green, out float blue)
    {
        Vector3 rgb = ColorSpaceMath.Apply(ToRgb, new Vector3(first, second, third));
        (red, green, blue) = (rgb.X, rgb.Y, rgb.Z);
    }
}

/// <summary>The axes of <see cref="PcaColor"/> in reverse order: (2G-R-B)/4, (R-B)/2, intensity.</summary>
public struct PcaReverseColor : IColorTransform
{
    public PcaReverseColor(Vector3 values) => Values = values;

    public Vector3 Values { get; }

    /// <summary>
    /// Puts the values back into PcaColor's order and lets PcaColor convert them, so both types
    /// share one matrix.
    /// </summary>
    public RgbColor Rgb => new PcaColor(Reverse(Values)).Rgb;

    private static Vector3 Reverse(Vector3 values) => new(values.Z, values.Y, values.X);

    public static PcaReverseColor FromColor<T>(T color) where T : struct, IVector3 => new(Reverse(PcaColor.FromColor(color).Values));

    /// <summary>
    /// Swaps first and third before delegating. The middle component sits in the same place in both
    /// orders.
    /// </summary>
    public static void Convert(float first, float second, float third, out float red, out float green, out float blue)
        => PcaColor.Convert(third, second, first, out red, out green, out blue);
}

/// <summary>CIE XYZ (D65), with Y the relative luminance from 0 to 1.</summary>
public struct XyzColor : IColorTransform
{
    public XyzColor(Vector3 values) => Values = values;

    public Vector3 Values { get; }

    /// <summary>
    /// White has a luminance of about 1, because the middle row of RgbToXyz sums to 1.
    /// </summary>
    public float Luminance => Values.Y;

    public RgbColor Rgb => new(ColorSpaceMath.FromXyz(Values));

    public static XyzColor FromColor<T>(T color) where T : struct, IVector3 => new(ColorSpaceMath.ToXyz(color.ToVector3()));

    public static void Convert(float x, float y, float z, out float red, out float green, out float blue)
    {
        Vector3 rgb = ColorSpaceMath.FromXyz(new Vector3(x, y, z));
        (red, green, blue) = (rgb.X, rgb.Y, rgb.Z);
    }
}

/// <summary>CIE xyY: the chromaticity x and y, and the luminance Y.</summary>
public struct XylColor : IColorTransform
{
    public XylColor(Vector3 values) => Values = values;

    public Vector3 Values { get; }

    public RgbColor Rgb => new(ColorSpaceMath.FromXyz(ToXyz(Values)));

    /// <summary>
    /// Values are laid out as (x, y, luminance). X = x·Y/y and Z = (1−x−y)·Y/y, and a chromaticity
    /// y of zero or below yields black rather than a division by zero.
    /// </summary>
    private static Vector3 ToXyz(Vector3 xyl)
        => xyl.Y > 0f ? new Vector3(xyl.X * xyl.Z / xyl.Y, xyl.Z, (1f - xyl.X - xyl.Y) * xyl.Z / xyl.Y) : Vector3.Zero;

    public static XylColor FromColor<T>(T color) where T : struct, IVector3
    {
        Vector3 xyz = ColorSpaceMath.ToXyz(color.ToVector3());
        // The sum is zero only for black. Dividing by it is skipped in that case.
        float sum = xyz.X + xyz.Y + xyz.Z;
        // Black has no chromaticity of its own; it takes the white point's.
        Vector3 white = ColorSpaceMath.White;
        float whiteSum = white.X + white.Y + white.Z;
        // Black gets the white point's chromaticity, about (0.3127, 0.3290), with luminance 0.
        // This keeps x and y finite, and converting it back still gives black.
        return sum > 0f ? new(new Vector3(xyz.X / sum, xyz.Y / sum, xyz.Y)) : new(new Vector3(white.X / whiteSum, white.Y / whiteSum, 0f));
    }

    public static void Convert(float x, float y, float luminance, out float red, out float green, out float blue)
    {
        RgbColor rgb = new XylColor(new Vector3(x, y, luminance)).Rgb;
        (red, green, blue) = (rgb.X, rgb.Y, rgb.Z);
    }
}

/// <summary>CIELAB (D65): lightness L from 0 to 100 and the opponent axes a and b.</summary>
public struct LabColor : IColorTransform
{
    /// <summary>
    /// Boundary of the CIE curve's linear segment. Its cube, about 0.008856, is the threshold on
    /// normalised XYZ.
    /// </summary>
    private const float Delta = 6f / 29f;

    public LabColor(Vector3 values) => Values = values;

    public Vector3 Values { get; }

    public float L => Values.X;

    public float A => Values.Y;

    public float B => Values.Z;

    public RgbColor Rgb => new(ColorSpaceMath.FromXyz(ToXyz(Values)));

    /// <summary>
    /// Cube root above the threshold and a straight line below it. At t = δ³ both branches give δ,
    /// so the curve has no jump.
    /// </summary>
    private static float F(float t) => t > Delta * Delta * Delta ? MathF.Cbrt(t) : t / (3f * Delta * Delta) + 4f / 29f;

    /// <summary>
    /// The threshold here is on the f side (δ), so each branch exactly inverts the matching branch
    /// of F.
    /// </summary>
    private static float InverseF(float t) => t > Delta ? t * t * t : 3f * Delta * Delta * (t - 4f / 29f);

    internal static Vector3 FromXyz(Vector3 xyz)
    {
        // Divides component-wise by the white point, so white gives n = (1,1,1), then L = 100 and
        // a = b = 0.
        Vector3 n = xyz / ColorSpaceMath.White;
        float fy = F(n.Y);
        return new Vector3(116f * fy - 16f, 500f * (F(n.X) - fy), 200f * (fy - F(n.Z)));
    }

    internal static Vector3 ToXyz(Vector3 lab)
    {
        float fy = (lab.X + 16f) / 116f;
        // Multiplies back by the white point to undo the normalisation done in FromXyz.
        return new Vector3(InverseF(fy + lab.Y / 500f), InverseF(fy), InverseF(fy - lab.Z / 200f)) * ColorSpaceMath.White;
    }

    public static LabColor FromColor<T>(T color) where T : struct, IVector3 => new(FromXyz(ColorSpaceMath.ToXyz(color.ToVector3())));

    public static void Convert(float l, float a, float b, out float red, out float green, out float blue)
    {
        Vector3 rgb = ColorSpaceMath.FromXyz(ToXyz(new Vector3(l, a, b)));
        (red, green, blue) = (rgb.X, rgb.Y, rgb.Z);
    }
}

/// <summary>CIELUV (D65): lightness from 0 to 100 and the chromatic axes u and v.</summary>
public struct LuvColor : IColorTransform
{
    public LuvColor(Vector3 values) => Values = values;

    public Vector3 Values { get; }

    public float Lightness => Values.X;

    public RgbColor Rgb => new(ColorSpaceMath.FromXyz(ToXyz(Values)));

    private static Vector2 Chromaticity(Vector3 xyz)
    {
        // Shared denominator for u′ and v′. Black makes it zero, and the zero vector is returned.
        float d = xyz.X + 15f * xyz.Y + 3f * xyz.Z;
        return d > 0f ? new Vector2(4f * xyz.X / d, 9f * xyz.Y / d) : Vector2.Zero;
    }

    private static Vector3 FromXyz(Vector3 xyz)
    {
        Vector3 white = ColorSpaceMath.White;
        float y = xyz.Y / white.Y;
        // Cube-root branch above (6/29)³, otherwise the linear factor (29/3)³ ≈ 903.3, so that Y =
        // 1 gives L = 100.
        float l = y > MathF.Pow(6f / 29f, 3f) ? 116f * MathF.Cbrt(y) - 16f : MathF.Pow(29f / 3f, 3f) * y;
        // Black and negative lightness return zeros directly. ToXyz relies on the same rule when
        // it divides by 13L.
        if (l <= 0f)
        {
            return Vector3.Zero;
        }
        // u* and v* are 13·L times the colour's u′v′ offset from white's, so every grey lands on
        // (L, 0, 0).
        Vector2 uv = 13f * l * (Chromaticity(xyz) - Chromaticity(white));
        return new Vector3(l, uv.X, uv.Y);
    }

    private static Vector3 ToXyz(Vector3 luv)
    {
        // Guards the division by 13·L below.
        if (luv.X <= 0f)
        {
            return Vector3.Zero;
        }
        Vector3 white = ColorSpaceMath.White;
        Vector2 uv = new Vector2(luv.Y, luv.Z) / (13f * luv.X) + Chromaticity(white);
        // Inverts the lightness curve. At L = 8 both branches give about 0.008856, so it is
        // continuous.
        float y = white.Y * (luv.X > 8f ? MathF.Pow((luv.X + 16f) / 116f, 3f) : luv.X * MathF.Pow(3f / 29f, 3f));
        // X = Y·9u′/(4v′) and Z = Y·(12 − 3u′ − 20v′)/(4v′), using the u′v′ recovered above.
        return new Vector3(y * 9f * uv.X / (4f * uv.Y), y, y * (12f - 3f * uv.X - 20f * uv.Y) / (4f * uv.Y));
    }

    public static LuvColor FromColor<T>(T color) where T : struct, IVector3 => new(FromXyz(ColorSpaceMath.ToXyz(color.ToVector3())));

    public static void Convert(float l, float u, float v, out float red, out float green, out float blue)
    {
        Vector3 rgb = ColorSpaceMath.FromXyz(ToXyz(new Vector3(l, u, v)));
        (red, green, blue) = (rgb.X, rgb.Y, rgb.Z);
    }
}

/// <summary>LCh: CIELAB in polar form, lightness, chroma and hue in radians.</summary>
public struct LchColor : IColorTransform
{
    public LchColor(Vector3 values) => Values = values;

    public Vector3 Values { get; }

    public RgbColor Rgb => new LabColor(ToLab(Values)).Rgb;

    internal static Vector3 ToLab(Vector3 lch)
    {
        QuaraRa.IPolarColor.ConvertFromPolar(lch, Vector3.One, out Vector3 lab);
        return lab;
    }

    /// <summary>
    /// Lightness passes through unchanged. Only a and b are turned into chroma and hue. OkLchColor
    /// reuses this helper for Oklab values.
    /// </summary>
    internal static Vector3 FromLab(Vector3 lab)
    {
        QuaraRa.IPolarColor.ToPolar(lab.Y, lab.Z, out float chroma, out float hue);
        return new Vector3(lab.X, chroma, hue);
    }

    public static LchColor FromColor<T>(T color) where T : struct, IVector3 => new(FromLab(LabColor.FromColor(color).Values));

    public static void Convert(float l, float c, float h, out float red, out float green, out float blue)
    {
        RgbColor rgb = new LchColor(new Vector3(l, c, h)).Rgb;
        (red, green, blue) = (rgb.X, rgb.Y, rgb.Z);
    }
}

/// <summary>Oklab: perceptual lightness from 0 to 1 and the opponent axes a and b.</summary>
public struct OkLabColor : IColorTransform
{
    /// <summary>
    /// Maps linear sRGB to cone-like LMS responses. Each row sums to about 1, so white gives LMS
    /// (1,1,1).
    /// </summary>
    private static readonly Matrix4x4 RgbToLms = ColorSpaceMath.FromRows(
        new Vector3(0.4122214708f, 0.5363325363f, 0.0514459929f),
        new Vector3(0.2119034982f, 0.6806995451f, 0.1073969566f),
        new Vector3(0.0883024619f, 0.2817188376f, 0.6299787005f));

    /// <summary>
    /// Applied after the cube root. White gives L ≈ 1 with a and b ≈ 0.
    /// </summary>
    private static readonly Matrix4x4 LmsToLab = ColorSpaceMath.FromRows(
        new Vector3(0.2104542553f, 0.7936177850f, -0.0040720468f),
        new Vector3(1.9779984951f, -2.4285922050f, 0.4505937099f),
        new Vector3(0.0259040371f, 0.7827717662f, -0.8086757660f));

    private static readonly Matrix4x4 LmsToRgb = ColorSpaceMath.Inverse(RgbToLms);

    private static readonly Matrix4x4 LabToLms = ColorSpaceMath.Inverse(LmsToLab);

    public OkLabColor(Vector3 values) => Values = values;

    public Vector3 Values { get; }

    public RgbColor Rgb => new(ToRgb(Values));

    /// <summary>
    /// Runs FromRgb's steps backwards: matrix to LMS′, a component-wise cube that undoes the cube
    /// root, matrix to linear RGB, then the sRGB curve.
    /// </summary>
    internal static Vector3 ToRgb(Vector3 lab)
    {
        Vector3 lms = ColorSpaceMath.Apply(LabToLms, lab);
        return ColorSpaceMath.FromLinear(ColorSpaceMath.Apply(LmsToRgb, lms * lms * lms));
    }

    internal static Vector3 FromRgb(Vector3 rgb)
    {
        Vector3 lms = ColorSpaceMath.Apply(RgbToLms, ColorSpaceMath.ToLinear(rgb));
        // MathF.Cbrt keeps the sign of negative LMS values from out-of-gamut input, where Pow
        // would return NaN.
        return ColorSpaceMath.Apply(LmsToLab, new Vector3(MathF.Cbrt(lms.X), MathF.Cbrt(lms.Y), MathF.Cbrt(lms.Z)));
    }

    public static OkLabColor FromColor<T>(T color) where T : struct, IVector3 => new(FromRgb(color.ToVector3()));

    public static void Convert(float l, float a, float b, out float red, out float green, out float blue)
    {
        Vector3 rgb = ToRgb(new Vector3(l, a, b));
        (red, green, blue) = (rgb.X, rgb.Y, rgb.Z);
    }
}

/// <summary>OkLCh: Oklab in polar form, lightness, chroma and hue in radians.</summary>
public struct OkLchColor : IColorTransform
{
    public OkLchColor(Vector3 values) => Values = values;

    public Vector3 Values { get; }

    /// <summary>
    /// Goes through the same polar helper as LCh, but the result is read as Oklab, so lightness
    /// runs from 0 to 1 instead of 0 to 100.
    /// </summary>
    public RgbColor Rgb => new OkLabColor(LchColor.ToLab(Values)).Rgb;

    public static OkLchColor FromColor<T>(T color) where T : struct, IVector3 => new(LchColor.FromLab(OkLabColor.FromColor(color).Values));

    public static void Convert(float l, float c, float h, out float red, out float green, out float blue)
    {
        RgbColor rgb = new OkLchColor(new Vector3(l, c, h)).Rgb;
        (red, green, blue) = (rgb.X, rgb.Y, rgb.Z);
    }
}
