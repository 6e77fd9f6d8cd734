/// <summary>
/// A separator, one char or a pair of chars, that text is split by or written with.
/// </summary>
public enum CharacterCode
{
    None = 0,
    Tab = 1,
    Lf = 2,
    Cr = 3,
    CrLf = 4,
}
