/*
 * Byte flags whose members all carry the same Border attribute, with nullable annotations disabled
 * around the enum and restored after it; the first three members take implicit values and the rest
 * are explicit.
 */
#nullable disable
public enum MarkerFlags : byte
{
    [Border("", "", "", '\u200B', "", "", "", default)]
    Empty,
    [Border("", "", "", '\u200B', "", "", "", default)]
    Bit1,
    [Border("", "", "", '\u200B', "", "", "", default)]
    Bit2,
    [Border("", "", "", '\u200B', "", "", "", default)]
    Bit4 = 4,
    [Border("", "", "", '\u200B', "", "", "", default)]
    Bit8 = 8,
    [Border("", "", "", '\u200B', "", "", "", default)]
    Bit16 = 0x10,
    [Border("", "", "", '\u200B', "", "", "", default)]
    Bit32 = 0x20,
    [Border("", "", "", '\u200B', "", "", "", default)]
    Bit64 = 0x40,
    [Border("", "", "", '\u200B', "", "", "", default)]
    Mask62 = Bit2 | Bit4 | Bit8 | Bit16 | Bit32,
    [Border("", "", "", '\u200B', "", "", "", default)]
    Mask65 = Bit1 | Bit64,
    [Border("", "", "", '\u200B', "", "", "", default)]
    Mask127 = Empty | Bit1 | Bit2 | Bit4 | Bit8 | Bit16 | Bit32 | Bit64,
}
#nullable restore
