public enum SlotKind : int
{
    [Border("", "", "", '\u200B', "", "", "", default(ByteKind))]
    Zero = 0,
    [Border("", "", "", '\u200B', "", "", "", default(ByteKind))]
    One = 1,
    [Border("", "", "", '\u200B', "", "", "", default(ByteKind))]
    Two = 2,
    [Border("", "", "", '\u200B', "", "", "", default(ByteKind))]
    Three = 3,
    [Border("", "", "", '\u200B', "", "", "", default(ByteKind))]
    Four = 4,
    [Border("", "", "", '\u200B', "", "", "", default(ByteKind))]
    Five = 5,
}
