using Avalonia.Controls;

/// <summary>
/// Icon borders of the tip adorners, built from Assets.xaml: each call reads the document anew, so each adorner gets its own border.
/// </summary>
public static class BorderIconFactory
{
    public static object BuildIconBorder(IServiceProvider serviceProvider) => Build("IconBorder");

    public static object BuildIconBorderWithBadge(IServiceProvider serviceProvider) => Build("IconBorderWithBadge");

    private static object Build(string key)
    {
        ResourceDictionary resources = ResourceLoader.LoadStyleResources(ResourceLoader.AssetsDocument);
        return resources[key];
    }
}
