/// <summary>
/// Int-backed levels. Values 0–6 carry Border attributes and 7–11 do not. HemoGlobins (6) is
/// declared before Alkaline (4) and Fictive (5), so declaration order is not numeric order.
/// </summary>
public enum Level4 : int
{
    [Border("", "", "", '\u200B', "", "", "", default(ByteKind))]
    Empty = 0,
    [Border("", "", "", '\u200B', "", "", "", default(ByteKind))]
    Internal = 1,
    [Border("", "", "", '\u200B', "", "", "", default(ByteKind))]
    Custom = 2,
    [Border("", "", "", '\u200B', "", "", "", default(ByteKind))]
    Partial = 3,
    [Border("", "", "", '\u200B', "", "", "", default(ByteKind))]
    HemoGlobins = 6,
    [Border("", "", "", '\u200B', "", "", "", default(ByteKind))]
    Alkaline = 4,
    [Border("", "", "", '\u200B', "", "", "", default(ByteKind))]
    Fictive = 5,
    /// <summary>
    /// DSwitch and Regular equal Custom (2), and Sinusodial and Cyclic equal Partial (3). Parsing
    /// or formatting those numbers may yield any of the names that share them.
    /// </summary>
    DSwitch = Custom,
    Regular = Custom,
    Sinusodial = Partial,
    Cyclic = Partial,
    MAI = 7,
    WBTB = 8,
    Periodic = 9,
    CyclicShared = 10,
    eln = 11,
}
