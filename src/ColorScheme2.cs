using System;
using System.Numerics;

/// <summary>
/// An RGB colour with red, green and blue as floats from 0 to 1 (X, Y and Z).
/// </summary>
public partial struct ColorScheme2 : IEquatable<ColorScheme2>
{
    public static readonly ColorScheme2 Black = new(0f, 0f, 0f);

    public static readonly ColorScheme2 White = new(1f, 1f, 1f);

    public static readonly ColorScheme2 Default = Black;

    public ColorScheme2(float red, float green, float blue)
    {
        vector = new Vector3(red, green, blue);
    }

    public ColorScheme2(Vector3 values) : this(values.X, values.Y, values.Z)
    {
    }

    /// <summary>From 8-bit channels.</summary>
    public ColorScheme2(byte red, byte green, byte blue) : this(red / 255f, green / 255f, blue / 255f)
    {
    }

    private Vector3 vector;

    public float X { get => vector.X; set => vector.X = value; }

    public float Y { get => vector.Y; set => vector.Y = value; }

    public float Z { get => vector.Z; set => vector.Z = value; }

    public Vector3 ToVector3() => new(X, Y, Z);

    /// <summary>The colour packed red, green, blue and alpha from the highest byte down; alpha is opaque.</summary>
    public uint Rgba => (uint)ToByte(X) << 24 | (uint)ToByte(Y) << 16 | (uint)ToByte(Z) << 8 | 0xFFu;

    /// <summary>The colour with each channel mirrored (1 minus the channel).</summary>
    public ColorScheme2 Invert() => new(1f - X, 1f - Y, 1f - Z);

    public ColorScheme2 ToRgb() => this;

    /// <summary>Weights of red, green and blue in the luma of a colour.</summary>
    public static class Defaults
    {
        public static readonly Vector3 LumaWeights = new(0.2126f, 0.7152f, 0.0722f);
    }

    private static int ToByte(float value) => (int)MathF.Round(Math.Clamp(value, 0f, 1f) * 255f);

    public static System.Drawing.Color ToColor(ColorScheme2 color) => System.Drawing.Color.FromArgb(ToByte(color.X), ToByte(color.Y), ToByte(color.Z));

    public static System.Drawing.Color ToSystemColor(ColorScheme2 color) => ToColor(color);

    public static System.Drawing.Color xii(ColorScheme2 color) => ToColor(color);

    public static ColorScheme2 FromColor(System.Drawing.Color color) => new(color.R, color.G, color.B);

    /// <summary>Whether the two colours differ in any channel.</summary>
    public static bool Differ(ColorScheme2 left, ColorScheme2 right) => !left.Equals(right);

    public static bool NotEqual(ColorScheme2 left, ColorScheme2 right) => !left.Equals(right);

    public bool Equals(ColorScheme2 other) => X == other.X && Y == other.Y && Z == other.Z;

    public override bool Equals(object obj) => obj is ColorScheme2 other && Equals(other);

    public override int GetHashCode() => HashCode.Combine(X, Y, Z);

    public static bool operator ==(ColorScheme2 left, ColorScheme2 right) => left.Equals(right);

    public static bool operator !=(ColorScheme2 left, ColorScheme2 right) => !left.Equals(right);

    public override string ToString() => $"#{ToByte(X):X2}{ToByte(Y):X2}{ToByte(Z):X2}";
}
