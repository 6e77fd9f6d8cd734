public enum SlotKind2 : int {
    [BorderAttribute("", "", "", '\u200B', "", "", "", default(ByteKind))]
    Slot0 = 0,
    [BorderAttribute("", "", "", '\u200B', "", "", "", default(ByteKind))]
    Slot1 = 1,
    [BorderAttribute("", "", "", '\u200B', "", "", "", default(ByteKind))]
    Slot2 = 2,
    [BorderAttribute("", "", "", '\u200B', "", "", "", default(ByteKind))]
    Slot3 = 3,
    [BorderAttribute("", "", "", '\u200B', "", "", "", default(ByteKind))]
    Slot4 = 4,
    [BorderAttribute("", "", "", '\u200B', "", "", "", default(ByteKind))]
    Slot5 = 5,
    [BorderAttribute("", "", "", '\u200B', "", "", "", default(ByteKind))]
    Slot6 = 6,
    [BorderAttribute("", "", "", '\u200B', "", "", "", default(ByteKind))]
    Slot7 = 7,
    [BorderAttribute("", "", "", '\u200B', "", "", "", default(ByteKind))]
    Slot8 = 8,
    [BorderAttribute("", "", "", '\u200B', "", "", "", default(ByteKind))]
    Slot9 = 9,
    [BorderAttribute("", "", "", '\u200B', "", "", "", default(ByteKind))]
    Slot10 = 10,
    [BorderAttribute("", "", "", '\u200B', "", "", "", default(ByteKind))]
    Slot11 = 11,
    [BorderAttribute("", "", "", '\u200B', "", "", "", default(ByteKind))]
    Slot12 = 12,
    [BorderAttribute("", "", "", '\u200B', "", "", "", default(ByteKind))]
    Slot13 = 13,
    [BorderAttribute("", "", "", '\u200B', "", "", "", default(ByteKind))]
    Slot14 = 14,
    [BorderAttribute("", "", "", '\u200B', "", "", "", default(ByteKind))]
    Slot15 = 15,
    [BorderAttribute("", "", "", '\u200B', "", "", "", default(ByteKind))]
    Slot16 = 16,
}
