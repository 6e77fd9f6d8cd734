public enum StatusCode2 : int
{
    Slot00 = 0,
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
}
