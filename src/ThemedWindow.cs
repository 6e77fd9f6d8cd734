/*
 * Sets the application's look on initialisation: forces the light theme variant, adds the Fluent
 * theme followed by three further style sets, and builds a fresh resource dictionary.
 */
using System;
using Avalonia.Controls;
using Avalonia.Markup.Xaml.XamlIl.Runtime;
using Avalonia.Styling;
using Avalonia.Themes.Fluent;

public sealed class ThemedWindow : MainApplication
{
    protected override void InitializeComponentCore()
    {
        // One root service provider is shared by every style and resource factory call below.
        IServiceProvider services = XamlIlRuntimeHelpers.CreateRootServiceProviderV3(null);
        RequestedThemeVariant = ThemeVariant.Light;
        Styles.Add(new FluentTheme(services));
        Styles.Add(ButtonThemeFactory.CreateThemeStyles(services));
        Styles.Add(ResourceLoader.CreateStyles(services));
        Styles.Add(XamlNamespaceRegistry.CreateStyles(services));
        ResourceDictionary resources = new ResourceDictionary();
        resources.MergedDictionaries.Add(ButtonThemeFactory.CreateResourceDictionary(services));
        resources.MergedDictionaries.Add(ResourceLoader.CreateResourceDictionary(services));
        resources.MergedDictionaries.Add(XamlNamespaceRegistry.CreateResourceDictionary(services));
        // Assigning replaces any resources set earlier rather than adding to them.
        Resources = resources;
    }
}
