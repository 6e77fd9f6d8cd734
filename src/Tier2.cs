/// <summary>The tier a shell navigation or a product match is asked for.</summary>
public enum Tier2
{
    None = 0,
}
