/// <summary>
/// Holds three distinct byte values, 0 to 2, each with several alias names.
/// </summary>
public enum ItemLevel : byte
{
    Origin = 0,
    Start = 0,
    Default = 0,
    None = 0,
    Secondary = 1,
    Alternate = 1,
    Tertiary = 2,
    Advanced = 2,
    Extended = 2,
    Final = 2,
    All = 2,
}
