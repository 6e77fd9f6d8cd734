/// <summary>
/// 64-bit flag set whose single bits carry Border attributes with a letter and an Order value.
/// Composite members are unions of those bits. Bit3 and Bit16 are not defined, and Bit37–Bit42
/// carry no attribute.
/// </summary>
public enum FeatureFlags : ulong
{
    None = 0ul,
    /// <summary>
    /// Order values run 1–16 across the low bits and 33–37 across Bit32–Bit36, independent of bit
    /// position.
    /// </summary>
    [Border("", "", 'R', default(ByteKind), Text = "", Order = 12)]
    Bit0 = 1ul,
    [Border("", "", 'H', default(ByteKind), Text = "", Order = 6)]
    Bit1 = 2ul,
    [Border("", "", 'S', default(ByteKind), Text = "", Order = 15)]
    Bit2 = 4ul,
    [Border("", "", 'D', default(ByteKind), Text = "", Order = 4)]
    Bit4 = 16ul,
    [Border("", "", 'A', default(ByteKind), Text = "", Order = 1)]
    Bit5 = 32ul,
    [Border("", "", 'V', default(ByteKind), Text = "", Order = 3)]
    Bit6 = 64ul,
    [Border("", "", 'N', default(ByteKind), Text = "", Order = 9)]
    Bit7 = 128ul,
    [Border("", "", 'T', default(ByteKind), Text = "", Order = 16)]
    Bit8 = 256ul,
    [Border("", "", 'Z', default(ByteKind), Text = "", Order = 14)]
    Bit9 = 512ul,
    [Border("", "", 'P', default(ByteKind), Text = "", Order = 13)]
    Bit10 = 1024ul,
    [Border("", "", 'C', default(ByteKind), Text = "", Order = 2)]
    Bit11 = 2048ul,
    [Border("", "", 'O', default(ByteKind), Text = "", Order = 11)]
    Bit12 = 4096ul,
    [Border("", "", 'N', default(ByteKind), Text = "", Order = 7)]
    Bit13 = 8192ul,
    [Border("", "", 'E', default(ByteKind), Text = "", Order = 5)]
    Bit14 = 16384ul,
    [Border("", "", 'I', default(ByteKind), Text = "", Order = 8)]
    Bit15 = 32768ul,
    [Border("", "", 'U', default(ByteKind), Text = "", Order = 10)]
    Bit17 = 131072ul,
    [Border("", "", 'C', default(ByteKind), Text = "", Order = 33)]
    Bit32 = 4294967296ul,
    [Border("", "", 'M', default(ByteKind), Text = "", Order = 34)]
    Bit33 = 8589934592ul,
    [Border("", "", 'A', default(ByteKind), Text = "", Order = 35)]
    Bit34 = 17179869184ul,
    [Border("", "", 'U', default(ByteKind), Text = "", Order = 36)]
    Bit35 = 34359738368ul,
    [Border("", "", 'B', default(ByteKind), Text = "", Order = 37)]
    Bit36 = 68719476736ul,
    Bit37 = 137438953472ul,
    Bit38 = 274877906944ul,
    Bit39 = 549755813888ul,
    /// <summary>
    /// Bit32 through Bit36 ORed: 4294967296 + 8589934592 + 17179869184 + 34359738368 + 68719476736
    /// = 133143986176. Bit37–Bit39 are excluded.
    /// </summary>
    CompositeA = 133143986176ul,
    /// <summary>
    /// Bit32 | Bit33 | Bit34, which sum to 30064771072. PreserveTimestamps is another name for the
    /// same value.
    /// </summary>
    AllTimestamps = 30064771072ul,
    PreserveTimestamps = AllTimestamps,
    /// <summary>
    /// 0x2FFF7, which is bits 0–15 except bit 3, plus bit 17. That covers every defined flag below
    /// Bit32.
    /// </summary>
    AllAttributes = 196599ul,
    /// <summary>
    /// Bits 0, 1, 2, 5, 7, 8, 9 and 13. CompositeE is the same without bit 9 (9127 − 512 = 8615),
    /// and CompositeF keeps only bits 0, 1, 7 and 8 (387).
    /// </summary>
    CompositeD = 9127ul,
    CompositeE = 8615ul,
    CompositeF = 387ul,
    Bit40 = 1099511627776ul,
    Bit41 = 2199023255552ul,
    Bit42 = 4398046511104ul,
    /// <summary>
    /// CompositeA | AllAttributes = 133143986176 + 196599. CompositeH is AllTimestamps |
    /// AllAttributes instead.
    /// </summary>
    CopyAll = 133144182775ul,
    CompositeH = 30064967671ul,
    /// <summary>
    /// AllTimestamps | CompositeD (30064771072 + 9127). CompositeJ is AllTimestamps | CompositeF.
    /// </summary>
    DirectoryDefaults = 30064780199ul,
    CompositeJ = 30064771459ul,
    /// <summary>
    /// Bit40 | Bit41 | Bit42 = 7696581394432.
    /// </summary>
    AccessControl = 7696581394432ul,
}
