public enum LineGlyph : byte
{
    [Border("", "", '├', default)]
    TeeRight = 0,
    [Border("", "", '┼', default)]
    Cross = 1,
    [Border("", "", '┤', default)]
    TeeLeft = 2,
    [Border("", "", '║', default)]
    DoubleVertical = 3,
}
