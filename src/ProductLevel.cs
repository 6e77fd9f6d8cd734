/// <summary>An edition of the product: its edition digit and whether it is a trial or registered.</summary>
public sealed class ProductLevel
{
    /// <summary>The edition the program runs as while no valid product code is registered.</summary>
    public static readonly ProductLevel Trial = new ProductLevel(Digit.None, EditionTier.Trial);

    public ProductLevel(Digit edition, EditionTier tier)
    {
        Edition = edition;
        Tier = tier;
    }

    public Digit Edition { get; }

    public EditionTier Tier { get; }

    public int Level => (int)Edition;

    public bool IsRegistered => Tier != EditionTier.Trial;

    public bool IsRestricted => !IsRegistered;

    public string DisplayName => IsRegistered ? Edition.ToString() : Tier.ToString();

    public override string ToString() => DisplayName;
}
