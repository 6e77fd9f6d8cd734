public enum Pitch : ushort
{
    Pitch0 = 0,
    Pitch1 = 1,
    Pitch2 = 2,
    Pitch4 = 4,
    Pitch8 = 8,
    Pitch16 = 16,
    Pitch3 = 3,
    Pitch7 = 7,
    Pitch24 = 24,
    Pitch9 = 9,
    Pitch22 = 22,
    Pitch31 = 31,
}
