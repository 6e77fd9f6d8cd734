/// <summary>
/// Ordered priorities, starting at None = −1, with Default aliasing Low.
/// </summary>
public enum Priority : int
{
    None = -1,
    Low = 0,
    Default = Low,
    Normal = 1,
    High = 2,
    Required = 3,
    aize = 4,
}
