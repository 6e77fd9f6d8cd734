public enum Choice3 : int
{
    Off = 0,
    On = 1,
    Pythagorean = 0, // inferred: LetterValue's default system
    Chaldean = 1,
}
