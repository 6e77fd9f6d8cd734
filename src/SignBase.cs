/// <summary>
/// Base of the zodiac signs (<see cref="IconItem"/>): the sign's number in the year, its name and label (its key),
/// its strengths and weaknesses (its traits and themes).
/// </summary>
public abstract class SignBase
{
    /// <summary>The sign's number, 1 to 12.</summary>
    public int Ordinal { get; init; }

    private IconItem Sign => (IconItem)this;

    public string Name => Sign.Key;

    public string Key3 => Sign.Key;

    public string Label => Sign.Key;

    public string[] Strengths => Sign.Traits;

    public string[] Weaknesses => Sign.Themes;

    public int aixk => Ordinal;

    public string SignName => Name;
}
