/// <summary>
/// Направление: движения, сортировки, знака или изменения значения.
/// </summary>
public enum KeyGlyph
{
    None,
    Forward,
    Backward,
    Back = Backward,
    Before,
    After,
    Ascending,
    Descending,
    Positive,
    Negative,
    Neutral,
    Up,
    Down,
    Increase,
    Decrease,
    Normal,
    Standard,
    Locked,
    Unlocked,
    Type,
}
