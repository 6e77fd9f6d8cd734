/// <summary>
/// Short-backed values 0, 1, 2, 4 and 8; only 4 has a descriptive name, High.
/// </summary>
public enum Weight : short
{
    Weight0 = 0,
    Weight1 = 1,
    Weight2 = 2,
    High = 4,
    Weight8 = 8,
}
