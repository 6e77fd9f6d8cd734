using System.Runtime.InteropServices;

/// <summary>
/// Defines a structure that stores the range of horizontal axis and vertical axis reflected on 
/// a two-dimension image.
/// </summary>
/// <param name="left">Indicates the left close interval start.</param>
/// <param name="top">Indicates the top close interval start.</param>
/// <param name="right">Indicates the right open interval end.</param>
/// <param name="bottom">Indicates the bottom open interval end.</param>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public readonly struct IntRectangle(int left, int top, int right, int bottom)
    : IExtentSource<int>, IOffsetSource<int>, IBoundedSource<int>, IRange2<int>, IPositionSource<int>, IPair<int>
{
    private readonly int leftEdge = left;
    private readonly int topEdge = top;
    private readonly int rightEdge = right;
    private readonly int bottomEdge = bottom;

    public int Left => leftEdge;

    public int Top => topEdge;

    int IPositionSource<int>.X => leftEdge;

    int IPositionSource<int>.Y => topEdge;

    public int Height => bottomEdge - topEdge;

    public int Width => rightEdge - leftEdge;

    public override int GetHashCode()
        => leftEdge ^ (topEdge << 13 | topEdge >> 19) ^ (Width << 26 | Width >> 6) ^ (Height << 7 | Height >> 25);

    public static System.Drawing.Rectangle ToRectangle(IntRectangle rect) => System.Drawing.Rectangle.FromLTRB(rect.leftEdge, rect.topEdge, rect.rightEdge, rect.bottomEdge);

    public static IntRectangle FromRectangle(System.Drawing.Rectangle rect) => new(rect.Left, rect.Top, rect.Right, rect.Bottom);

    public static BoundsRect<int> ToGeneric(IntRectangle rect) => new(rect.leftEdge, rect.topEdge, rect.Width, rect.Height);

    public static IntRectangle FromGeneric(BoundsRect<int> rect) => new(rect.ajkc, rect.ajkd, rect.ajkj, rect.ajkk);

    public bool Equals(IntRectangle other)
    {
        return leftEdge == other.leftEdge && topEdge == other.topEdge && rightEdge == other.rightEdge && bottomEdge == other.bottomEdge;
    }

    public override bool Equals(object? obj)
        => obj is IntRectangle other && Equals(other);

    public static bool Equality(IntRectangle left, IntRectangle right) => left.Equals(right);

    public static bool Inequality(IntRectangle left, IntRectangle right) => !left.Equals(right);
}
