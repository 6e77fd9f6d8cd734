public enum TokenKind
{
    [Border(Text = "")]
    Token0 = 0,
    [Border(Text = "")]
    Token1 = 1,
    [Border(Text = "")]
    Token2 = 2,
    [Border(Text = "")]
    Token3 = 3,
    [Border(Text = "")]
    Token4 = 4,
    [Border(Text = "")]
    Token5 = 5,
    [Border(Text = "")]
    Token6 = 6,
}
