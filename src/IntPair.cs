/// <summary>
/// Represents a pair of integer coordinates.
/// </summary>
public readonly struct IntPair(int x, int y) : IPositionSource<int>, IBoundedSource<int>
{
    private readonly int horizontal = x;
    private readonly int vertical = y;

    /// <summary>
    /// The coordinates are exposed only through the interface, so callers need an
    /// IPositionSource&lt;int&gt; reference.
    /// </summary>
    int IPositionSource<int>.X => horizontal;

    int IPositionSource<int>.Y => vertical;

    public static System.Drawing.Point ToPoint(IntPair pair) => new System.Drawing.Point(pair.horizontal, pair.vertical);

    public static IntPair FromPoint(System.Drawing.Point point) =>
        new(point.X, point.Y);

    public static ChartHost2<int> ToGeneric(IntPair pair) => new(pair.horizontal, pair.vertical);

    /// <summary>
    /// Reads ajjs as the first coordinate and ajjt as the second.
    /// </summary>
    public static IntPair FromGeneric(ChartHost2<int> value) => new(value.ajjs, value.ajjt);

    public bool Equals(IntPair other)
    {
        return horizontal == other.horizontal && vertical == other.vertical;
    }

    public override bool Equals(object? obj)
        => obj is IntPair other && Equals(other);

    /// <summary>
    /// Mixes y, shifted left 13 and right 19, into x; for example, x = 1 and y = 1 give 1 ^ 8192 =
    /// 8193.
    /// </summary>
    public override int GetHashCode() => horizontal ^ (vertical << 13 | vertical >> 19);

    /// <summary>
    /// These are named static methods, not operators, and both compare the two coordinates through
    /// Equals.
    /// </summary>
    public static bool Equality(IntPair left, IntPair right) => left.Equals(right);

    public static bool Inequality(IntPair left, IntPair right) => !left.Equals(right);
}
