public enum Cadence
{
    Cadence0 = 0,
    Cadence1 = 1,
    Cadence2 = 2,
    Cadence3 = 3,
    Cadence4 = 4,
}
