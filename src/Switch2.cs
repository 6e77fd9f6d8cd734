/// <summary>
/// Two-state integer switch, with Disabled as the default zero value.
/// </summary>
public enum Switch2 : int
{
    Disabled = 0,
    Enabled = 1,
}
