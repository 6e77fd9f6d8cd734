using System;
using System.Globalization;
using System.Numerics;

/// <summary>
/// A colour with opacity: an RGB value (RgbColor) and an alpha (A), all from 0 to 1.
/// X carries the RGB value packed into one number (red * 65536 + green * 256 + blue, of 8-bit channels),
/// so that a colour and its opacity can be handled as a pair of numbers (X, Y).
/// </summary>
public partial struct ColorValue : IEquatable<ColorValue>
{
    public static readonly ColorValue White = new(RgbColor.White, 1f);

    public static readonly ColorValue Black = new(RgbColor.Black, 1f);

    /// <summary>The default colour of a new item: opaque black.</summary>
    public static ColorValue NewItemColor => Black;

    private readonly RgbColor value;
    private readonly float alpha;

    public ColorValue(RgbColor value, float opacity)
    {
        this.value = value;
        alpha = opacity;
    }

    /// <summary>From a packed RGB value (see X) and an opacity.</summary>
    public ColorValue(float packedRgb, float opacity)
        : this(Unpack((int)packedRgb), opacity)
    {
    }

    public RgbColor Value => value;

    public RgbColor Rgb => value;

    public float Opacity => alpha;

    public float R => value.X;

    public float G => value.Y;

    public float B => value.Z;

    public float A => alpha;

    /// <summary>The RGB value packed into one number.</summary>
    public float X => (ToByte(value.X) << 16) | (ToByte(value.Y) << 8) | ToByte(value.Z);

    /// <summary>The opacity.</summary>
    public float Y => alpha;

    /// <summary>Whether the colour is fully transparent.</summary>
    public bool alir => alpha <= 0f;

    public static implicit operator RgbColor(ColorValue color) => color.value;

    public static implicit operator ColorValue(RgbColor color) => new(color, 1f);

    private static int ToByte(float channel) => (int)MathF.Round(Math.Clamp(channel, 0f, 1f) * 255f);

    private static RgbColor Unpack(int rgb) => new((byte)(rgb >> 16), (byte)(rgb >> 8), (byte)rgb);

    /// <summary>The colour as 32-bit ARGB.</summary>
    public int ToPackedArgb() => (ToByte(alpha) << 24) | (ToByte(value.X) << 16) | (ToByte(value.Y) << 8) | ToByte(value.Z);

    /// <summary>The colour as 32-bit ARGB, as the store keeps it.</summary>
    public int ToArgb() => ToPackedArgb();

    /// <summary>A colour from 32-bit ARGB, as the store keeps it.</summary>
    public static ColorValue FromArgb(int argb) => FromSystemColor(System.Drawing.Color.FromArgb(argb));

    /// <summary>The colour, made opaque when asked.</summary>
    public ColorValue MakeOpaque(bool opaque) => opaque ? new ColorValue(value, 1f) : this;

    /// <summary>This colour moved the given amount (0 to 1) towards the other; the opacity too unless keepOpacity.</summary>
    public ColorValue Mix(ColorValue other, float amount, bool keepOpacity)
    {
        Vector3 mixed = Vector3.Lerp(value.ToVector3(), other.value.ToVector3(), amount);
        return new ColorValue(new RgbColor(mixed), keepOpacity ? alpha : alpha + (other.alpha - alpha) * amount);
    }

    public static ColorValue FromGray(byte gray, byte alpha) => new(new RgbColor(gray, gray, gray), alpha / 255f);

    public static ColorValue FromGrayLevel(byte gray, byte alpha) => FromGray(gray, alpha);

    public static ColorValue FromSystemColor(System.Drawing.Color color) => new(new RgbColor(color.R, color.G, color.B), color.A / 255f);

    public static System.Drawing.Color ToSystemColor(ColorValue color) => System.Drawing.Color.FromArgb(color.ToPackedArgb());

    public static System.Drawing.Color ToDrawingColor(ColorValue color) => ToSystemColor(color);

    public static ColorValue FromDrawingColor(System.Drawing.Color color) => FromSystemColor(color);

    /// <summary>The light tint of a colour that cells of its bucket are filled with.</summary>
    public static System.Drawing.Color ForBucket(ColorValue color) => ToSystemColor(color.Mix(White, 0.17f, true));

    /// <summary>A colour from "#RRGGBB" or "#AARRGGBB" (the # may be left out); black when the text is no colour.</summary>
    public static System.Drawing.Color FromHex(string text)
    {
        ReadOnlySpan<char> hex = (text ?? "").AsSpan().Trim().TrimStart('#');
        if ((hex.Length != 6 && hex.Length != 8) || !uint.TryParse(hex, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out uint argb))
            return System.Drawing.Color.Black;
        return System.Drawing.Color.FromArgb(hex.Length == 6 ? (int)(argb | 0xFF000000) : (int)argb);
    }

    /// <summary>The colour as "#RRGGBB", or "#AARRGGBB" when it is not opaque.</summary>
    public static string ToHex(System.Drawing.Color color)
        => color.A == 255 ? $"#{color.R:X2}{color.G:X2}{color.B:X2}" : $"#{color.A:X2}{color.R:X2}{color.G:X2}{color.B:X2}";

    public static bool AreEqual(ColorValue left, ColorValue right) => left.Equals(right);

    public bool Equals(ColorValue other) => value.Equals(other.value) && alpha == other.alpha;

    public override bool Equals(object obj) => obj is ColorValue other && Equals(other);

    public override int GetHashCode() => HashCode.Combine(value, alpha);

    public static bool operator ==(ColorValue left, ColorValue right) => left.Equals(right);

    public static bool operator !=(ColorValue left, ColorValue right) => !left.Equals(right);

    public override string ToString() => ToHex(ToSystemColor(this));
}
