/// <summary>
/// Scopes of compiled XAML resource dictionaries.
/// </summary>
public static class XamlScopes
{
    /// <summary>Context of a deferred resource of a dictionary, rooted at the dictionary that holds it.</summary>
    public class ResourceScope<TTarget> : XamlRuntime.XamlContext<TTarget>
    {
        public ResourceScope(IServiceProvider parentServices, object[] staticProviders, string baseUri)
            : base(parentServices, staticProviders, baseUri)
        {
        }

        public TTarget RootObject
        {
            get => Root;
            set => Root = value;
        }
    }
}
