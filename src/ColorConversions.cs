using System.Drawing;
using System.Runtime.CompilerServices;

/// <summary>Provides <see cref="System.Drawing"/> colour conversion methods.</summary>
public static class ColorConversions
{
    #region Colour conversions
    /// <summary>Converts the value of <paramref name="vector"/> to an equivalent <see cref="Color"/>.</summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static Color ToColor<T0>(T0 vector, float alpha = 1f)
        where T0 : IVector3 => Color.FromArgb(
            (int)(byte)(alpha * byte.MaxValue),
            (int)(byte)(vector.X * byte.MaxValue),
            (int)(byte)(vector.Y * byte.MaxValue),
            (int)(byte)(vector.Z * byte.MaxValue));

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static RgbColor ToRgb(Color color)
        => new(color.R, color.G, color.B);
    #endregion // Colour conversions
} // ColorConversions
