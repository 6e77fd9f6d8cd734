/*
 * Three XAML namespace info providers, each with one static instance in Provider. All three return
 * the same XamlRuntime.XmlNamespaces dictionary, so an entry added there reaches every provider.
 */
using Avalonia.Markup.Xaml.XamlIl.Runtime;

/// <summary>Namespace provider of the component resource dictionaries.</summary>
public sealed class ResourceKeys : IAvaloniaXamlIlXmlNamespaceInfoProvider
{
    public static readonly ResourceKeys Provider = new ResourceKeys();

    /// <summary>
    /// XmlNamespaces is a static readonly field, built once, so every read returns that one
    /// dictionary instance.
    /// </summary>
    public IReadOnlyDictionary<string, IReadOnlyList<AvaloniaXamlIlXmlNamespaceInfo>> XmlNamespaces => XamlRuntime.XmlNamespaces;
}

/// <summary>Namespace provider of the theme styles.</summary>
public sealed class bxt : IAvaloniaXamlIlXmlNamespaceInfoProvider
{
    public static readonly bxt Provider = new bxt();

    /// <summary>
    /// Same dictionary as ResourceKeys; this provider adds no namespaces of its own.
    /// </summary>
    public IReadOnlyDictionary<string, IReadOnlyList<AvaloniaXamlIlXmlNamespaceInfo>> XmlNamespaces => XamlRuntime.XmlNamespaces;
}

/// <summary>Namespace provider of the tab transition styles.</summary>
public sealed class XmlNamespaceProviderCore : IAvaloniaXamlIlXmlNamespaceInfoProvider
{
    public static readonly XmlNamespaceProviderCore Provider = new XmlNamespaceProviderCore();

    /// <summary>
    /// Also shares that dictionary.
    /// </summary>
    public IReadOnlyDictionary<string, IReadOnlyList<AvaloniaXamlIlXmlNamespaceInfo>> XmlNamespaces => XamlRuntime.XmlNamespaces;
}
