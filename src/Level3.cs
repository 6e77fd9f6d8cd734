/// <summary>
/// Byte values 0 to 3 with shared names: Level0 and Level0Alt are both zero, File and Full are one,
/// and Directory and First are two.
/// </summary>
public enum Level3 : byte
{
    Level0 = 0,
    Level0Alt = 0,
    Level1 = 1,
    Level2 = 2,
    Level32 = 3,
    None = Level0,
    Default = Level0Alt,
    File = Level1,
    Full = Level1,
    Directory = Level2,
    First = Level2,
    All = Level32,
}
