public enum Orbit
{
    Nearest = 0, // inferred: rounding modes, the usual default first, then MidpointRounding.AwayFromZero's value, All last
    AwayFromZero = 1,
    All = 2,
}
