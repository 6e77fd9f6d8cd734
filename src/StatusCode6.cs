/// <summary>The panels <see cref="BrandingText.ShowPanel"/> shows.</summary>
public enum StatusCode6
{
    Secondary = 1,
}
