using System;
using System.Numerics;

/// <summary>
/// Arithmetic of areas and sizes: fitting an area to an image, the larger, smaller and scaled size,
/// placing a size in an area, and moving margins by an offset.
/// </summary>
public static class Arithmetic
{
    /// <summary>
    /// The area <paramref name="roi"/> (all of <paramref name="source"/> when null) fitted to the source's
    /// width and height.
    /// </summary>
    /// <param name="exact">True: an area that does not lie wholly on the source throws instead.</param>
    public static BoundsRect<T> Clip<TSource, T>(TSource source, BoundsRect<T>? roi, bool exact, ClipOptions.Mode mode)
        where TSource : IRange2<T>
        where T : struct, INumber<T>
    {
        BoundsRect<T> area = roi ?? new BoundsRect<T>(T.Zero, T.Zero, source.Width, source.Height);
        T left = T.Clamp(area.Left, T.Zero, source.Width);
        T top = T.Clamp(area.Top, T.Zero, source.Height);
        T right = T.Clamp(area.Right, left, source.Width);
        T bottom = T.Clamp(area.Bottom, top, source.Height);
        BoundsRect<T> clipped = BoundsRect<T>.FromTuple((left, top, right, bottom));
        if (exact && (clipped.X != area.X || clipped.Y != area.Y || clipped.Width != area.Width || clipped.Height != area.Height))
        {
            throw new ArgumentOutOfRangeException(nameof(roi));
        }
        return clipped;
    }

    /// <summary>The smaller width and the smaller height of the two sizes.</summary>
    public static Dimensions<T> MinSize<T>(Dimensions<T> size, Dimensions<T> limit) where T : struct, INumber<T>
        => new(T.Min(size.Width, limit.Width), T.Min(size.Height, limit.Height));

    /// <summary>The larger width and the larger height of the two sizes (a size kept at least at a minimum).</summary>
    public static Dimensions<T> MaxSize<T>(Dimensions<T> size, Dimensions<T> minimum) where T : struct, INumber<T>
        => new(T.Max(size.Width, minimum.Width), T.Max(size.Height, minimum.Height));

    /// <summary>The size with width and height multiplied by <paramref name="factor"/> (truncated).</summary>
    public static Dimensions<T> ScaleSize<T, TFactor>(Dimensions<T> size, TFactor factor)
        where T : struct, INumber<T>
        where TFactor : INumber<TFactor>
        => new(T.CreateTruncating(TFactor.CreateTruncating(size.Width) * factor), T.CreateTruncating(TFactor.CreateTruncating(size.Height) * factor));

    /// <summary>
    /// An area of <paramref name="size"/> in <paramref name="area"/>: centred on it when
    /// <paramref name="center"/> is true, else at its top left corner.
    /// </summary>
    public static BoundsRect<T> Place<T>(BoundsRect<T> area, Dimensions<T> size, bool center) where T : struct, INumber<T>
    {
        if (!center)
        {
            return new BoundsRect<T>(area.TopLeft, size);
        }
        T two = T.One + T.One;
        return new BoundsRect<T>(area.X + (area.Width - size.Width) / two, area.Y + (area.Height - size.Height) / two, size.Width, size.Height);
    }

    /// <summary>
    /// Margins that move a box aligned as <paramref name="placement"/> by (<paramref name="x"/>,
    /// <paramref name="y"/>): a box held at its left (top) edge takes the offset on its left (top) margin,
    /// one held at its right (bottom) edge takes it off its right (bottom) margin, a centred one on both.
    /// </summary>
    public static FourSides<TNumber> ApplyOffset<TSides, TNumber>(FourSides<TNumber> sides, TNumber x, TNumber y, BoxGlyph placement)
        where TSides : struct
        where TNumber : struct, INumber<TNumber>, IMinMaxValue<TNumber>
    {
        (bool near, bool far) horizontal = placement switch
        {
            BoxGlyph.UpperRight or BoxGlyph.MiddleRight or BoxGlyph.LowerRight => (false, true),
            BoxGlyph.UpperCenter or BoxGlyph.MiddleCenter or BoxGlyph.LowerCenter => (true, true),
            _ => (true, false),
        };
        (bool near, bool far) vertical = placement switch
        {
            BoxGlyph.LowerLeft or BoxGlyph.LowerCenter or BoxGlyph.LowerRight => (false, true),
            BoxGlyph.MiddleLeft or BoxGlyph.MiddleCenter or BoxGlyph.MiddleRight => (true, true),
            _ => (true, false),
        };
        return new FourSides<TNumber>(
            horizontal.near ? sides.Left + x : sides.Left,
            vertical.near ? sides.Top + y : sides.Top,
            horizontal.far ? sides.Right - x : sides.Right,
            vertical.far ? sides.Bottom - y : sides.Bottom);
    }
}
