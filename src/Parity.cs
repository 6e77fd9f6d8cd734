/// <summary>
/// A ulong-backed enum with Parity0 at zero and Parity1 at one.
/// </summary>
public enum Parity : ulong
{
    Parity0 = 0ul,
    Parity1 = 1ul,
}
