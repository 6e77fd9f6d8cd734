public enum Level3 : byte
{
    Level0 = 0,
    Level0Alt = 0,
    Level1 = 1,
    Level2 = 2,
    Level32 = 3,
}
