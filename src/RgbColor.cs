using System;
using System.Numerics;

/// <summary>
/// An RGB colour with red, green and blue as floats from 0 to 1 (X, Y and Z).
/// </summary>
public partial struct RgbColor : IEquatable<RgbColor>
{
    public static readonly RgbColor Black = new(0f, 0f, 0f);

    public static readonly RgbColor White = new(1f, 1f, 1f);

    public static readonly RgbColor Default = Black;

    public RgbColor(float red, float green, float blue)
    {
        vector = new Vector3(red, green, blue);
    }

    public RgbColor(Vector3 values) : this(values.X, values.Y, values.Z)
    {
    }

    /// <summary>From 8-bit channels.</summary>
    public RgbColor(byte red, byte green, byte blue) : this(red / 255f, green / 255f, blue / 255f)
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
    public RgbColor Invert() => new(1f - X, 1f - Y, 1f - Z);

    public RgbColor ToRgb() => this;

    /// <summary>Weights of red, green and blue in the luma of a colour.</summary>
    public static class Defaults
    {
        public static readonly Vector3 LumaWeights = new(0.2126f, 0.7152f, 0.0722f);
    }

    private static int ToByte(float value) => (int)MathF.Round(Math.Clamp(value, 0f, 1f) * 255f);

    public static System.Drawing.Color ToColor(RgbColor color) => System.Drawing.Color.FromArgb(ToByte(color.X), ToByte(color.Y), ToByte(color.Z));

    public static System.Drawing.Color ToSystemColor(RgbColor color) => ToColor(color);

    public static System.Drawing.Color ToDrawingColor(RgbColor color) => ToColor(color);

    public static RgbColor FromColor(System.Drawing.Color color) => new(color.R, color.G, color.B);

    /// <summary>Whether the two colours differ in any channel.</summary>
    public static bool Differ(RgbColor left, RgbColor right) => !left.Equals(right);

    public static bool NotEqual(RgbColor left, RgbColor right) => !left.Equals(right);

    public bool Equals(RgbColor other) => X == other.X && Y == other.Y && Z == other.Z;

    public override bool Equals(object obj) => obj is RgbColor other && Equals(other);

    public override int GetHashCode() => HashCode.Combine(X, Y, Z);

    public static bool operator ==(RgbColor left, RgbColor right) => left.Equals(right);

    public static bool operator !=(RgbColor left, RgbColor right) => !left.Equals(right);

    public override string ToString() => $"#{ToByte(X):X2}{ToByte(Y):X2}{ToByte(Z):X2}";
}
