/// <summary>
/// Six slot sizes numbered 0 to 5, running from asrf through Small to Large. Every member carries
/// identical Border attribute arguments, so the attribute does not tell them apart.
/// </summary>
public enum SlotKind : int
{
    [Border("", "", "", '\u200B', "", "", "", default(ByteKind))]
    asrf = 0,
    [Border("", "", "", '\u200B', "", "", "", default(ByteKind))]
    Small = 1,
    [Border("", "", "", '\u200B', "", "", "", default(ByteKind))]
    Medium_Small = 2,
    [Border("", "", "", '\u200B', "", "", "", default(ByteKind))]
    Medium = 3,
    [Border("", "", "", '\u200B', "", "", "", default(ByteKind))]
    Medium_Large = 4,
    [Border("", "", "", '\u200B', "", "", "", default(ByteKind))]
    Large = 5,
}
