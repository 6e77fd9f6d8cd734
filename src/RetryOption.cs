/// <summary>
/// Three values with None at zero, Symbolic at one and Option2 at two.
/// </summary>
public enum RetryOption
{
    None = 0,
    Symbolic = 1,
    Option2 = 2,
}
