using Avalonia.Controls;

/// <summary>
/// Template content built from GridTemplates.xaml: each call reads the document anew, so each templated control gets its own grid.
/// </summary>
public static class GridTemplates
{
    public static object BuildGrid(IServiceProvider serviceProvider)
    {
        ResourceDictionary resources = ResourceLoader.LoadStyleResources(XamlNamespaceRegistry.GridTemplatesDocument);
        return resources.TryGetResource("EmptyGrid", null, out object grid) ? grid : new Grid();
    }
}
