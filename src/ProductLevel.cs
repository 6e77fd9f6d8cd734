/// <summary>An edition of the product: its edition digit and whether it is a trial or registered.
/// The program has no path that registers a product code, so the trial is the only edition it makes.</summary>
public sealed class ProductLevel
{
    /// <summary>The edition the program runs as while no valid product code is registered.</summary>
    public static readonly ProductLevel Trial = new ProductLevel(Digit.None, EditionTier.Trial);

    ProductLevel(Digit edition, EditionTier tier)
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
