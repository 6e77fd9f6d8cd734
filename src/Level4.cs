public enum Level4 : int
{
    [Border("", "", "", '\u200B', "", "", "", default(ByteKind))]
    Empty = 0,
    [Border("", "", "", '\u200B', "", "", "", default(ByteKind))]
    Low = 1,
    [Border("", "", "", '\u200B', "", "", "", default(ByteKind))]
    Medium = 2,
    [Border("", "", "", '\u200B', "", "", "", default(ByteKind))]
    High = 3,
    [Border("", "", "", '\u200B', "", "", "", default(ByteKind))]
    Maximum = 6,
    [Border("", "", "", '\u200B', "", "", "", default(ByteKind))]
    Mid = 4,
    [Border("", "", "", '\u200B', "", "", "", default(ByteKind))]
    Peak = 5,
}
