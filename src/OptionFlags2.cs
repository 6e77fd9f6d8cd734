/// <summary>
/// A flag set with a single bit, Enabled.
/// </summary>
[Flags]
public enum OptionFlags2
{
    None = 0,
    Enabled = 1,
}
