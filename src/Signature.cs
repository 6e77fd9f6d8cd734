public enum Signature
{
    Signature0 = 2228258,
    Signature1 = 2555943,
    Signature2 = 2621481,
    Signature3 = 3932222,
    SquareBrackets = 5963869,
    Signature5 = 8061053,
    Signature6 = 11206843,
    Signature7 = 538451993,
    Signature8 = 538714141,
    Signature9 = 540614714,
    Signature10 = 774254119,
    Signature11 = 587735817,
    Signature12 = 587866891,
    // Slugify's default (Linear | Word): no caller shows it; the one pair the callers pass is '<' '>' (0x3C003E).
    Linear = 0x3C0000,
    Word = 0x3E,
}
