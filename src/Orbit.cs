public enum Orbit
{
    Orbit0 = 0,
    Orbit1 = 1,
    Orbit2 = 2,
}
