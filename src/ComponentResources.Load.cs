using Avalonia.Controls;

public partial class ComponentResources
{
    /// <summary>The component resource dictionary (ComponentResources.xaml), read at run time.</summary>
    public static ResourceDictionary CreateResources(IServiceProvider serviceProvider) =>
        (ResourceDictionary)ResourceLoader.Load(ResourceLoader.ComponentResourcesDocument);
}
