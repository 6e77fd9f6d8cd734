/// <summary>
/// Five consecutive values from 0 to 4 with no aliases; Raw is zero, so default(Cadence) is Raw.
/// </summary>
public enum Cadence
{
    Raw = 0,
    RawGrouped = 1,
    ShortGrouped = 2,
    Grouped = 3,
    Cadence4 = 4,
}
