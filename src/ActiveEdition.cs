using System.Windows.Forms;

/// <summary>The edition the program runs as. No product code is registered in this program, so it runs as the trial.</summary>
public static class ActiveEdition
{
    public static ProductLevel Current => ProductLevel.Trial;

    public static EditionTier Tier => Current.Tier;

    public static string DisplayName => Current.DisplayName;

    public static string ProductName => Application.ProductName;
}
