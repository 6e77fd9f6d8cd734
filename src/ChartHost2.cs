/*
 * Holds an immutable pair of coordinates of any INumber type, with value equality, tuple
 * conversions and offsetting. Snap and its two aliases move a point down to the corner of its grid
 * cell through Floor, which rounds toward negative infinity for both integer and floating types. A
 * zero step returns the point unchanged.
 */
using System.Numerics;

/// <summary>
/// A point of two coordinates (screen, chart or cell position).
/// </summary>
public readonly struct ChartHost2<T>(T x, T y) : IEquatable<ChartHost2<T>>
    where T : struct, INumber<T>
{
    public T X { get; } = x;

    public T Y { get; } = y;

    public T ajjs => X;

    public T ajjt => Y;

    /// <summary>The origin (0, 0).</summary>
    public static ChartHost2<T> Zero() => default;

    /// <summary>
    /// CreateTruncating converts the int coordinates, so a T narrower than int truncates them
    /// instead of failing.
    /// </summary>
    public static ChartHost2<T> FromPoint(System.Drawing.Point point) => new(T.CreateTruncating(point.X), T.CreateTruncating(point.Y));

    public static ChartHost2<T> FromDrawingPoint(System.Drawing.Point point) => FromPoint(point);

    /// <summary>The cell of a grid of <paramref name="step"/> units that holds <paramref name="point"/>, given by its upper left corner.</summary>
    public static ChartHost2<T> Snap(ChartHost2<T> point, T step) =>
        T.IsZero(step) ? point : new(Floor(point.X, step), Floor(point.Y, step));

    public static ChartHost2<T> Inflate(ChartHost2<T> point, T step) => Snap(point, step);

    public static ChartHost2<T> SnapToGrid(ChartHost2<T> point, T step) => Snap(point, step);

    private static T Floor(T value, T step)
    {
        // For integer T the division truncates toward zero, so a negative value off the grid needs
        // the extra step down. For example, -7 with step 5 gives -1, then -2, so the result is
        // -10.
        T cell = value / step;
        if (!T.IsInteger(cell))
        {
            // A fractional quotient is floored through double: -7.0 / 5 = -1.4, which floors to -2
            // and gives -10.
            cell = T.CreateTruncating(double.Floor(double.CreateTruncating(cell)));
        }
        else if (T.IsNegative(value) && !T.IsZero(value % step))
        {
            cell -= T.One;
        }
        return cell * step;
    }

    public bool Equals(ChartHost2<T> other) => X == other.X && Y == other.Y;

    public override bool Equals(object obj) => obj is ChartHost2<T> other && Equals(other);

    public override int GetHashCode() => HashCode.Combine(X, Y);

    public override string ToString() => $"{X}, {Y}";

    public static bool operator ==(ChartHost2<T> left, ChartHost2<T> right) => left.Equals(right);

    public static bool operator !=(ChartHost2<T> left, ChartHost2<T> right) => !left.Equals(right);

    public static explicit operator ChartHost2<T>((T X, T Y) value) => new(value.X, value.Y);

    public static explicit operator (T X, T Y)(ChartHost2<T> value) => (value.X, value.Y);

    /// <summary>The point moved by <paramref name="dx"/>, <paramref name="dy"/>.</summary>
    public ChartHost2<T> Offset(T dx, T dy) => new(X + dx, Y + dy);
}
