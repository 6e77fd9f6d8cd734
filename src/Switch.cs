/// <summary>
/// Whether the alternative icon set is on.
/// </summary>
public enum Switch
{
    Off = 0,
    On = 1,
}
