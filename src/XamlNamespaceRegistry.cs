using Avalonia.Styling;

/// <summary>
/// Styles and resources of the grid templates document (GridTemplates.xaml), read at run time through <see cref="ResourceLoader"/>.
/// </summary>
public static class XamlNamespaceRegistry
{
    internal const string GridTemplatesDocument = "GridTemplates.xaml";

    public static Styles CreateStyles(IServiceProvider serviceProvider) => ResourceLoader.LoadStyles(GridTemplatesDocument);

    public static ResourceDictionary CreateResourceDictionary(IServiceProvider serviceProvider) => ResourceLoader.LoadStyleResources(GridTemplatesDocument);
}
