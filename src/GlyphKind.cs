/// <summary>
/// Byte values 0 to 6, where 0 to 4 each carry a Border attribute with one character and False (5)
/// and True (6) carry none.
/// </summary>
public enum GlyphKind : byte
{
    [Border("", "", '-', default)]
    Dash = 0,
    [Border("", "", 'O', default)]
    LetterO = 1,
    [Border("", "", 'P', default)]
    LetterP = 2,
    [Border("", "", 'A', default)]
    LetterA = 3,
    [Border("", "", 'R', default)]
    LetterR = 4,
    False = 5,
    True = 6,
}
