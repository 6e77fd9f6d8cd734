/// <summary>
/// The four corner values of a rectangle (the corner radii of DrawingHelpers.CreateRoundedPath), clockwise from the top left.
/// </summary>
public readonly struct CornerValues<T>(T topLeft, T topRight, T bottomRight, T bottomLeft)
{
    public void Deconstruct(out T topLeft2, out T topRight2, out T bottomRight2, out T bottomLeft2)
        => (topLeft2, topRight2, bottomRight2, bottomLeft2) = (topLeft, topRight, bottomRight, bottomLeft);
}
