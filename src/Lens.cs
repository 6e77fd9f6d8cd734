/// <summary>
/// A uint-backed enum with two values, Lens0 at zero and Lens1 at one.
/// </summary>
public enum Lens : uint
{
    Lens0 = 0u,
    Lens1 = 1u,
}
