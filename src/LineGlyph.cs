public enum LineGlyph : byte
{
    [Border("", "", '├', default)]
    TeeRight = 0,
    [Border("", "", '┼', default)]
    Center = 1, // the glyphs draw the alignments (├ left, ┼ center, ┤ right, ║ justify)
    [Border("", "", '┤', default)]
    Right = 2,
    [Border("", "", '║', default)]
    Justify = 3,
}
