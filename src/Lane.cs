/// <summary>
/// Values 0 to 4; Default, Missing, Denied and Errors alias 0 to 3, which leaves Lane4 without an
/// alias.
/// </summary>
public enum Lane
{
    Lane0 = 0,
    Lane1 = 1,
    Lane2 = 2,
    Lane3 = 3,
    Lane4 = 4,
    Default = Lane0,
    Missing = Lane1,
    Denied = Lane2,
    Errors = Lane3,
}
