/*
 * Passes XamlRuntime's XML namespace map through a nested provider class that has a static
 * Instance field.
 */
using Avalonia.Markup.Xaml.XamlIl.Runtime;

public partial class ButtonThemeFactory
{
    internal partial class NamespaceInfoProvider
    {
        public static readonly NamespaceInfoProvider Instance;

        public IReadOnlyDictionary<string, IReadOnlyList<AvaloniaXamlIlXmlNamespaceInfo>> XmlNamespaces => XamlRuntime.XmlNamespaces;
    }
}
