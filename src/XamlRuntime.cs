using Avalonia.Controls;
using Avalonia.Markup.Xaml;
using Avalonia.Markup.Xaml.XamlIl.Runtime;

/// <summary>
/// Runtime support of the compiled XAML code (styles and resource dictionaries built in C#).
/// </summary>
public static class XamlRuntime
{
    /// <summary>
    /// Service provider handed to markup extensions and deferred content while a XAML object graph is built:
    /// root object, stack of parents, target property, name scope and the namespace providers of the document.
    /// </summary>
    public class XamlContext<TTarget> : IServiceProvider, IRootObjectProvider, IAvaloniaXamlIlEagerParentStackProvider, IProvideValueTarget, IUriContext
    {
        private readonly IServiceProvider parentServices;

        private readonly object[] staticProviders;

        private readonly List<object> parents = new List<object>();

        /// <summary>Root object of the document.</summary>
        public TTarget Root;

        /// <summary>Root object of the part being built (intermediate root).</summary>
        public object IntermediateRoot;

        /// <summary>Property a markup extension provides its value for.</summary>
        public object TargetProperty;

        /// <summary>Name scope of the document.</summary>
        public INameScope DocumentNameScope = new NameScope();

        public XamlContext(IServiceProvider parentServices, object[] staticProviders, string baseUri)
        {
            this.parentServices = parentServices;
            this.staticProviders = staticProviders ?? Array.Empty<object>();
            if (!string.IsNullOrEmpty(baseUri) && Uri.TryCreate(baseUri, UriKind.Absolute, out Uri uri))
            {
                BaseUri = uri;
            }
        }

        public INameScope NameScope => DocumentNameScope;

        public Uri BaseUri { get; set; }

        /// <summary>Pushes an object being built on the parent stack.</summary>
        public void PushParent(object parent) => parents.Add(parent);

        /// <summary>Pops the last object pushed by <see cref="PushParent"/>.</summary>
        public void PopParent()
        {
            if (parents.Count > 0)
            {
                parents.RemoveAt(parents.Count - 1);
            }
        }

        object IRootObjectProvider.RootObject => Root;

        object IRootObjectProvider.IntermediateRootObject => IntermediateRoot ?? Root;

        object IProvideValueTarget.TargetObject => parents.Count > 0 ? parents[parents.Count - 1] : null;

        object IProvideValueTarget.TargetProperty => TargetProperty;

        IReadOnlyList<object> IAvaloniaXamlIlEagerParentStackProvider.DirectParentsStack => parents;

        IAvaloniaXamlIlEagerParentStackProvider IAvaloniaXamlIlEagerParentStackProvider.ParentProvider =>
            parentServices?.GetService(typeof(IAvaloniaXamlIlParentStackProvider)) is IAvaloniaXamlIlParentStackProvider provider
                ? XamlIlRuntimeHelpers.AsEagerParentStackProvider(provider)
                : null;

        IEnumerable<object> IAvaloniaXamlIlParentStackProvider.Parents
        {
            get
            {
                for (int i = parents.Count - 1; i >= 0; i--)
                {
                    yield return parents[i];
                }

                if (parentServices?.GetService(typeof(IAvaloniaXamlIlParentStackProvider)) is IAvaloniaXamlIlParentStackProvider provider)
                {
                    foreach (object parent in provider.Parents)
                    {
                        yield return parent;
                    }
                }
            }
        }

        public object GetService(Type serviceType)
        {
            if (serviceType == typeof(INameScope))
            {
                return DocumentNameScope;
            }

            if (serviceType.IsInstanceOfType(this))
            {
                return this;
            }

            foreach (object provider in staticProviders)
            {
                if (serviceType.IsInstanceOfType(provider))
                {
                    return provider;
                }
            }

            return parentServices?.GetService(serviceType);
        }
    }

    /// <summary>XML namespaces of the program's XAML documents: the Avalonia namespace and the program's own types.</summary>
    internal static readonly IReadOnlyDictionary<string, IReadOnlyList<AvaloniaXamlIlXmlNamespaceInfo>> XmlNamespaces = CreateXmlNamespaces();

    private static IReadOnlyDictionary<string, IReadOnlyList<AvaloniaXamlIlXmlNamespaceInfo>> CreateXmlNamespaces()
    {
        static AvaloniaXamlIlXmlNamespaceInfo Info(string clrNamespace, Type type) =>
            new AvaloniaXamlIlXmlNamespaceInfo { ClrNamespace = clrNamespace, ClrAssemblyName = type.Assembly.GetName().Name };

        return new Dictionary<string, IReadOnlyList<AvaloniaXamlIlXmlNamespaceInfo>>
        {
            [""] = new[]
            {
                Info("Avalonia", typeof(Avalonia.Thickness)),
                Info("Avalonia.Controls", typeof(Control)),
                Info("Avalonia.Controls.Primitives", typeof(Avalonia.Controls.Primitives.TemplatedControl)),
                Info("Avalonia.Controls.Presenters", typeof(Avalonia.Controls.Presenters.ContentPresenter)),
                Info("Avalonia.Controls.Templates", typeof(Avalonia.Controls.Templates.FuncDataTemplate)),
                Info("Avalonia.Layout", typeof(Avalonia.Layout.Layoutable)),
                Info("Avalonia.Media", typeof(Avalonia.Media.Brush)),
                Info("Avalonia.Styling", typeof(Avalonia.Styling.Style)),
                Info("Avalonia.Markup.Xaml.MarkupExtensions", typeof(Avalonia.Markup.Xaml.MarkupExtensions.DynamicResourceExtension)),
            },
            ["local"] = new[] { Info("", typeof(XamlRuntime)) },
        };
    }
}
