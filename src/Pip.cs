/// <summary>
/// Byte values 0 to 3, each shared by many names: zero is Pip0, Pip0b, None, No and Middle; one
/// includes Start, First and FirstLetter; two includes End and Second; and three is Both and Only.
/// The Pip-named members other than Pip1e and Pip2e carry the same Border attribute, while the
/// descriptive aliases carry none, so reading the attribute through an alias finds nothing.
/// Enum.ToString does not guarantee which duplicate name it returns.
/// </summary>
public enum Pip : byte
{
    [Border("", "", "", '\u200B', "", "", "", default)]
    Pip0 = 0,
    [Border("", "", "", '\u200B', "", "", "", default)]
    Pip0b = 0,
    [Border("", "", "", '\u200B', "", "", "", default)]
    Pip1 = 1,
    [Border("", "", "", '\u200B', "", "", "", default)]
    Pip1b = 1,
    [Border("", "", "", '\u200B', "", "", "", default)]
    Pip1c = 1,
    [Border("", "", "", '\u200B', "", "", "", default)]
    Pip1d = 1,
    Pip1e = 1,
    [Border("", "", "", '\u200B', "", "", "", default)]
    Pip2 = 2,
    [Border("", "", "", '\u200B', "", "", "", default)]
    Pip2b = 2,
    [Border("", "", "", '\u200B', "", "", "", default)]
    Pip2c = 2,
    [Border("", "", "", '\u200B', "", "", "", default)]
    Pip2d = 2,
    Pip2e = 2,
    [Border("", "", "", '\u200B', "", "", "", default)]
    Pip3 = 3,
    [Border("", "", "", '\u200B', "", "", "", default)]
    Pip3b = 3,
    None = Pip0,
    No = Pip0b,
    Middle = Pip0,
    Start = Pip1,
    First = Pip1b,
    FirstLetter = Pip1c,
    End = Pip2,
    Second = Pip2b,
    Both = Pip3,
    Only = Pip3b,
}
