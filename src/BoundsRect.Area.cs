using System.Numerics;

public readonly partial struct BoundsRect<T>
{
    /// <summary>Width times height.</summary>
    public T Area => Width * Height;

    /// <summary>The part that lies in both rectangles; where they do not meet, an empty rectangle at the nearest corner.</summary>
    public BoundsRect<T> Intersect(BoundsRect<T> other)
    {
        T left = T.Max(Left, other.Left);
        T top = T.Max(Top, other.Top);
        return FromTuple((left, top, T.Max(left, T.Min(Right, other.Right)), T.Max(top, T.Min(Bottom, other.Bottom))));
    }
}
