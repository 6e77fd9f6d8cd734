/// <summary>
/// Defines an int-backed enum whose real values live in the Slot00 to Slot34 members, each given a
/// fixed literal, while the named members after them are only aliases that reuse a slot's value.
/// Slot01 through Slot34 each carry a Border and a Message attribute, and the aliases carry none,
/// so code reading those attributes by reflection has to reach the Slot field. Because many aliases
/// share one slot, several names compare equal and convert to the same int.
/// </summary>
public enum StatusCode2 : int
{
    /// <summary>
    /// Slot00 is zero, so it is also the value of a default or uninitialized StatusCode2, which
    /// None below names.
    /// </summary>
    Slot00 = 0,
    /// <summary>
    /// Every member from Slot01 to Slot34 repeats this same Border and Message pair. The slot
    /// literals are all distinct, so each slot is a separate value, and a new slot needs a literal
    /// that no other slot uses.
    /// </summary>
    [Border("", "", "", '\u200B', "", "", "", (ByteKind)0, Extra = "")]
    [Message("")]
    Slot01 = 268643584,
    [Border("", "", "", '\u200B', "", "", "", (ByteKind)0, Extra = "")]
    [Message("")]
    Slot02 = 335754753,
    [Border("", "", "", '\u200B', "", "", "", (ByteKind)0, Extra = "")]
    [Message("")]
    Slot03 = 537083394,
    [Border("", "", "", '\u200B', "", "", "", (ByteKind)0, Extra = "")]
    [Message("")]
    Slot04 = 805519363,
    [Border("", "", "", '\u200B', "", "", "", (ByteKind)0, Extra = "")]
    [Message("")]
    Slot05 = 1073955332,
    [Border("", "", "", '\u200B', "", "", "", (ByteKind)0, Extra = "")]
    [Message("")]
    Slot06 = 335753221,
    [Border("", "", "", '\u200B', "", "", "", (ByteKind)0, Extra = "")]
    [Message("")]
    Slot07 = 17107468,
    [Border("", "", "", '\u200B', "", "", "", (ByteKind)0, Extra = "")]
    [Message("")]
    Slot08 = 33884934,
    [Border("", "", "", '\u200B', "", "", "", (ByteKind)0, Extra = "")]
    [Message("")]
    Slot09 = 67963911,
    [Border("", "", "", '\u200B', "", "", "", (ByteKind)0, Extra = "")]
    [Message("")]
    Slot10 = 134548744,
    [Border("", "", "", '\u200B', "", "", "", (ByteKind)0, Extra = "")]
    [Message("")]
    Slot11 = 537085705,
    [Border("", "", "", '\u200B', "", "", "", (ByteKind)0, Extra = "")]
    [Message("")]
    Slot12 = 805521418,
    [Border("", "", "", '\u200B', "", "", "", (ByteKind)0, Extra = "")]
    [Message("")]
    Slot13 = 1073957131,
    [Border("", "", "", '\u200B', "", "", "", (ByteKind)0, Extra = "")]
    [Message("")]
    Slot14 = 150029,
    [Border("", "", "", '\u200B', "", "", "", (ByteKind)0, Extra = "")]
    [Message("")]
    Slot15 = 268651534,
    [Border("", "", "", '\u200B', "", "", "", (ByteKind)0, Extra = "")]
    [Message("")]
    Slot16 = 537087503,
    [Border("", "", "", '\u200B', "", "", "", (ByteKind)0, Extra = "")]
    [Message("")]
    Slot17 = 151568,
    [Border("", "", "", '\u200B', "", "", "", (ByteKind)0, Extra = "")]
    [Message("")]
    Slot18 = 268653073,
    [Border("", "", "", '\u200B', "", "", "", (ByteKind)0, Extra = "")]
    [Message("")]
    Slot19 = 537089042,
    [Border("", "", "", '\u200B', "", "", "", (ByteKind)0, Extra = "")]
    [Message("")]
    Slot20 = 1073960467,
    [Border("", "", "", '\u200B', "", "", "", (ByteKind)0, Extra = "")]
    [Message("")]
    Slot21 = 67182100,
    [Border("", "", "", '\u200B', "", "", "", (ByteKind)0, Extra = "")]
    [Message("")]
    Slot22 = 134291221,
    [Border("", "", "", '\u200B', "", "", "", (ByteKind)0, Extra = "")]
    [Message("")]
    Slot23 = 268509206,
    [Border("", "", "", '\u200B', "", "", "", (ByteKind)0, Extra = "")]
    [Message("")]
    Slot24 = 134291735,
    [Border("", "", "", '\u200B', "", "", "", (ByteKind)0, Extra = "")]
    [Message("")]
    Slot25 = 154136,
    [Border("", "", "", '\u200B', "", "", "", (ByteKind)0, Extra = "")]
    [Message("")]
    Slot26 = 268655641,
    [Border("", "", "", '\u200B', "", "", "", (ByteKind)0, Extra = "")]
    [Message("")]
    Slot27 = 402873882,
    [Border("", "", "", '\u200B', "", "", "", (ByteKind)0, Extra = "")]
    [Message("")]
    Slot28 = 537091867,
    [Border("", "", "", '\u200B', "", "", "", (ByteKind)0, Extra = "")]
    [Message("")]
    Slot29 = 1073963548,
    [Border("", "", "", '\u200B', "", "", "", (ByteKind)0, Extra = "")]
    [Message("")]
    Slot30 = 156701,
    [Border("", "", "", '\u200B', "", "", "", (ByteKind)0, Extra = "")]
    [Message("")]
    Slot31 = 268658206,
    [Border("", "", "", '\u200B', "", "", "", (ByteKind)0, Extra = "")]
    [Message("")]
    Slot32 = 402876447,
    [Border("", "", "", '\u200B', "", "", "", (ByteKind)0, Extra = "")]
    [Message("")]
    Slot33 = 537094688,
    [Border("", "", "", '\u200B', "", "", "", (ByteKind)0, Extra = "")]
    [Message("")]
    Slot34 = 537097249,
    /// <summary>
    /// From here on, each member is assigned from a slot rather than a literal, so renumbering a
    /// slot moves every alias that points at it.
    /// </summary>
    None = Slot00,
    /// <summary>
    /// MD5 and Md5 both equal Slot01, so Enum.Parse finds the same value for either spelling.
    /// Enum.ToString on that value may return any of the names that share it, not necessarily the
    /// one written in source.
    /// </summary>
    MD5 = Slot01,
    Md5 = Slot01,
    SHA1 = Slot02,
    Sha1 = Slot02,
    SHA256 = Slot03,
    Sha256 = Slot03,
    SHA384 = Slot04,
    Sha384 = Slot04,
    SHA512 = Slot05,
    Sha512 = Slot05,
    Ripemd160 = Slot06,
    /// <summary>
    /// PrimaryHash shares Slot06 with Ripemd160, so a switch cannot have case labels for both,
    /// because the compiler rejects duplicate case values.
    /// </summary>
    PrimaryHash = Slot06,
    Hash8 = Slot07,
    Hash16 = Slot08,
    Crc32 = Slot09,
    Crc64 = Slot10,
    SHA3_256 = Slot11,
    Sha3_256 = Slot11,
    SHA3_384 = Slot12,
    Sha3_384 = Slot12,
    SHA3_512 = Slot13,
    Sha3_512 = Slot13,
    Shake128 = Slot14,
    Shake128_128 = Slot15,
    Shake128_256 = Slot16,
    Shake256 = Slot17,
    Shake256_128 = Slot18,
    Shake256_256 = Slot19,
    Shake256_512 = Slot20,
    XxHash32 = Slot21,
    XxHash64 = Slot22,
    XxHash128 = Slot23,
    XxHash3 = Slot24,
    Blake2b = Slot25,
    /// <summary>
    /// From here through Blake2_256, each pair of names maps to one slot, giving each of those
    /// values a second name.
    /// </summary>
    VariantA = Slot25,
    Blake2b128 = Slot26,
    VariantA_128 = Slot26,
    Blake2b192 = Slot27,
    VariantA_192 = Slot27,
    Blake2b256 = Slot28,
    VariantA_256 = Slot28,
    Blake2b512 = Slot29,
    VariantA_512 = Slot29,
    Blake2s = Slot30,
    Blake2 = Slot30,
    Blake2s128 = Slot31,
    Blake2_128 = Slot31,
    Blake2s192 = Slot32,
    Blake2_192 = Slot32,
    Blake2s256 = Slot33,
    Blake2_256 = Slot33,
    /// <summary>
    /// Blake3 and Blake3_256 both take Slot34, the last slot declared above.
    /// </summary>
    Blake3 = Slot34,
    Blake3_256 = Slot34,
}
