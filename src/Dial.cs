/// <summary>
/// Values 0 to 3, where LengthDiffers and ElementDiffers alias 1 and 2 and Dial3 equals both bits
/// together.
/// </summary>
public enum Dial
{
    Dial0 = 0,
    Dial1 = 1,
    Dial2 = 2,
    Dial3 = 3,
    LengthDiffers = Dial1,
    ElementDiffers = Dial2,
}
