/// <summary>
/// Short-backed values from 1 to 5 with no zero member, so default(Rank) has no name.
/// </summary>
public enum Rank : short
{
    Bool = 1,
    Number = 2,
    Info = 3,
    Rank4 = 4,
    Rank5 = 5,
}
