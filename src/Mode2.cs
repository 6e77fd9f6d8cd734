public enum Mode2 : byte
{
    Mode0 = 0,
    Mode1 = 1,
    Mode22 = 2,
    Mode3 = 4,
    Mode4 = 8,
    Mode5 = 12,
    Mode6 = 14,
    Mode7 = 15,
}
