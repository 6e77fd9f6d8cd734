/// <summary>
/// Seven outcomes from Valid at zero to Expired at six, each carrying a Border attribute with Text
/// set.
/// </summary>
public enum TokenKind
{
    [Border(Text = "")]
    Valid = 0,
    [Border(Text = "")]
    Empty = 1,
    [Border(Text = "")]
    TooShort = 2,
    [Border(Text = "")]
    Invalid = 3,
    [Border(Text = "")]
    WrongKind = 4,
    [Border(Text = "")]
    WrongVersion = 5,
    [Border(Text = "")]
    Expired = 6,
}
