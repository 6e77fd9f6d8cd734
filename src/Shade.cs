/// <summary>
/// Two values, None at zero and Shade1 at one, so default(Shade) is None.
/// </summary>
public enum Shade
{
    None = 0,
    Shade1 = 1,
}
