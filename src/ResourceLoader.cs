using Avalonia.Markup.Xaml;
using Avalonia.Styling;

/// <summary>
/// Loads the program's XAML documents that ship as Avalonia resources (avares://, compiled by the XAML build step).
/// A styles document gives its style rules to <see cref="CreateStyles"/> and its resources to <see cref="CreateResourceDictionary"/>.
/// </summary>
public static class ResourceLoader
{
    internal const string AssetsDocument = "Assets.xaml";

    internal const string ComponentResourcesDocument = "ComponentResources.xaml";

    public static Styles CreateStyles(IServiceProvider serviceProvider) => LoadStyles(AssetsDocument);

    public static ResourceDictionary CreateResourceDictionary(IServiceProvider serviceProvider) => LoadStyleResources(AssetsDocument);

    /// <summary>Builds the object graph of a XAML document of the program's resources.</summary>
    internal static object Load(string path) =>
        AvaloniaXamlLoader.Load(new Uri($"avares://{typeof(ResourceLoader).Assembly.GetName().Name}/{path}"));

    /// <summary>The style rules of a styles document, without its resources.</summary>
    internal static Styles LoadStyles(string path)
    {
        var styles = (Styles)Load(path);
        styles.Resources = new ResourceDictionary();
        return styles;
    }

    /// <summary>The resources of a styles document.</summary>
    internal static ResourceDictionary LoadStyleResources(string path)
    {
        var styles = (Styles)Load(path);
        var resources = (ResourceDictionary)styles.Resources;
        styles.Resources = new ResourceDictionary();
        return resources;
    }
}
