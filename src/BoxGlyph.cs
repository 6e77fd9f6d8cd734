/// <summary>
/// Placement of a box (adorner, label, icon) against its target: a corner, an edge or the centre.
/// </summary>
public enum BoxGlyph
{
    Center,
    UpperLeft,
    UpperCenter,
    UpperRight,
    MiddleLeft,
    MiddleCenter,
    MiddleRight,
    LowerLeft,
    LowerCenter,
    LowerRight,
    TopEdgeAlignedRight,
    RightEdgeAlignedBottom,
    Circle,
}
