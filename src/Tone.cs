public enum Tone
{
    Tone0 = 0,
    Tone1 = 1,
    Tone2 = 2,
    Tone3 = 3,
    Tone4 = 4,
    Tone5 = 5,
}
