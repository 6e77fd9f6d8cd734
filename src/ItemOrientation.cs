/// <summary>
/// Orientation of the items of a combo box.
/// </summary>
public enum ItemOrientation
{
    Default,
    Horizontal,
    Vertical,
}
