/// <summary>
/// Одно из двух значений: левое или правое.
/// </summary>
public readonly struct Either<TLeft, TRight>
{
    /// <summary>
    /// Private, so values come only through FromLeft or FromRight.
    /// </summary>
    private Either(TLeft left, TRight right, bool isLeft)
    {
        Left = left;
        Right = right;
        IsLeft = isLeft;
    }

    public static Either<TLeft, TRight> FromLeft(TLeft value) => new(value, default, true);

    /// <summary>
    /// The unused side holds its default value, so read IsLeft before reading Left or Right.
    /// </summary>
    public static Either<TLeft, TRight> FromRight(TRight value) => new(default, value, false);

    public bool IsLeft { get; }

    public TLeft Left { get; }

    public TRight Right { get; }
}
