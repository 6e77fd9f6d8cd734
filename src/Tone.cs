/// <summary>
/// Values 0 to 5, each with one descriptive alias, from Standard at zero through
/// AlternateLengthSeeded at five.
/// </summary>
public enum Tone
{
    Tone0 = 0,
    Tone1 = 1,
    Tone2 = 2,
    Tone3 = 3,
    Tone4 = 4,
    Tone5 = 5,
    Standard = Tone0,
    Alternate = Tone1,
    LengthSeeded = Tone2,
    MaxSeed = Tone3,
    CustomSeed = Tone4,
    AlternateLengthSeeded = Tone5,
}
