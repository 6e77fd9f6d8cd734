using System.Numerics;

/// <summary>
/// Прямоугольник: левый верхний угол (<see cref="X"/>, <see cref="Y"/>) и размеры.
/// </summary>
public readonly partial struct BoundsRect<T> where T : struct, INumber<T>
{
    public BoundsRect(T x, T y, T width, T height)
    {
        X = x;
        Y = y;
        Width = width;
        Height = height;
    }

    public BoundsRect(ChartHost2<T> origin, Dimensions<T> size) : this(origin.X, origin.Y, size.Width, size.Height)
    {
    }

    /// <summary>
    /// Прямоугольник по границам (левая, верхняя, правая, нижняя).
    /// </summary>
    public static BoundsRect<T> FromTuple((T Left, T Top, T Right, T Bottom) edges)
        => new(edges.Left, edges.Top, edges.Right - edges.Left, edges.Bottom - edges.Top);

    public T X { get; }

    public T Y { get; }

    public T Width { get; }

    public T Height { get; }

    public T Left => X;

    public T Top => Y;

    public T Right => X + Width;

    public T Bottom => Y + Height;

    public ChartHost2<T> TopLeft => new(X, Y);

    public ChartHost2<T> Center => new(X + Width / (T.One + T.One), Y + Height / (T.One + T.One));

    public Dimensions<T> Size => new(Width, Height);

    /// <inheritdoc cref="TopLeft"/>
    public ChartHost2<T> ajka => TopLeft;

    /// <inheritdoc cref="Size"/>
    public Dimensions<T> ajkb => Size;

    /// <inheritdoc cref="Left"/>
    public T ajkc => Left;

    /// <inheritdoc cref="Top"/>
    public T ajkd => Top;

    /// <inheritdoc cref="Right"/>
    public T ajkj => Right;

    /// <inheritdoc cref="Bottom"/>
    public T ajkk => Bottom;

    /// <inheritdoc cref="Center"/>
    public ChartHost2<T> ajko => Center;
}
