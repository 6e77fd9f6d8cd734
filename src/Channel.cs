/// <summary>
/// Two channels stored as a single byte, Primary as zero and Secondary as one.
/// </summary>
public enum Channel : byte
{
    Primary = 0,
    Secondary = 1,
}
