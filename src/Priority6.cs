/// <summary>
/// Four levels from 0 to 3, where Idle and Standby are the same value.
/// </summary>
public enum Priority6 : int
{
    Idle = 0,
    Standby = 0,
    Normal = 1,
    High = 2,
    Critical = 3,
}
