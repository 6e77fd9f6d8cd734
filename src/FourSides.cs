/*
 * Immutable left, top, right and bottom values of one numeric type, compared side by side.
 */
using System.Numerics;

/// <summary>
/// Four side values (left, top, right, bottom), as margins or paddings.
/// </summary>
public readonly struct FourSides<TNumber>(TNumber left, TNumber top, TNumber right, TNumber bottom) : IEquatable<FourSides<TNumber>>
    where TNumber : struct, INumber<TNumber>, IMinMaxValue<TNumber>
{
    public TNumber Left { get; } = left;

    public TNumber Top { get; } = top;

    public TNumber Right { get; } = right;

    public TNumber Bottom { get; } = bottom;

    /// <summary>
    /// The default struct: each side is default(TNumber), which is zero for the built-in number
    /// types.
    /// </summary>
    public static FourSides<TNumber> Zero() => default;

    public bool Equals(FourSides<TNumber> other) => Left == other.Left && Top == other.Top && Right == other.Right && Bottom == other.Bottom;

    public override bool Equals(object obj) => obj is FourSides<TNumber> other && Equals(other);

    /// <summary>
    /// Hashes the same four sides that Equals compares, so equal values hash alike.
    /// </summary>
    public override int GetHashCode() => HashCode.Combine(Left, Top, Right, Bottom);
}
