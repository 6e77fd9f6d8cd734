/// <summary>
/// Integer powers of two up to 32, with TwentyFour being 16|8.
/// </summary>
public enum Weight2 : int
{
    None = 0,
    One = 1,
    Two = 2,
    Four = 4,
    Eight = 8,
    Sixteen = 16,
    TwentyFour = 24,
    ThirtyTwo = 32,
    KeepEmpty = One,
    Reverse = Two,
    Inclusive = Four,
}
