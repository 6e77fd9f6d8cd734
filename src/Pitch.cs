/// <summary>
/// Ushort flags 1 to 16 plus combinations: 3 (1|2), 7 (1|2|4), 24 (8|16), 9 (1|8), 22 (2|4|16) and
/// All (31).
/// </summary>
public enum Pitch : ushort
{
    Pitch0 = 0,
    FileSymlink = 1,
    DirectorySymlink = 2,
    Junction = 4,
    FileReparsePoint = 8,
    DirectoryReparsePoint = 16,
    Pitch3 = 3,
    Pitch7 = 7,
    Pitch24 = 24,
    Pitch9 = 9,
    Pitch22 = 22,
    All = 31,
}
