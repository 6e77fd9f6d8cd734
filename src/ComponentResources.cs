/*
 * Supplies static factory methods that build Avalonia resources on demand: one creates a resource
 * scope from a service provider and ties it to the XAML root object when one is available, and the
 * other two call it before returning a solid brush or a parsed stream geometry.
 */
using System;
using System.Linq;

public partial class ComponentResources
{
    private partial class DeferredFactories
    {
        #region S
        public static XamlScopes.ResourceScope<Avalonia.Controls.ResourceDictionary> CreateResourceDictionary(System.IServiceProvider serviceProvider)
        {
            #region S
            XamlScopes.ResourceScope<Avalonia.Controls.ResourceDictionary> scope = new XamlScopes.ResourceScope<Avalonia.Controls.ResourceDictionary>(serviceProvider, new object[] { (object)ResourceKeys.Provider }, Strings.Lookup("так Cінط⸿⦸Ąéя⻌⟼⮾Ⰸ₶⛌⽰ỈḳẨềẪệỢợỨứὡὸῺῸᷤΣ◇⋃₣≤▀▞▐⅀⋸∉ị⊚ⴥ⎺⸿┓"));
            // A null provider yields a scope without a root object, because the root lookup is
            // skipped.
            if (serviceProvider != null)
            {
                object root = serviceProvider.GetService(typeof(Avalonia.Markup.Xaml.IRootObjectProvider));
                // If the provider has no root object service, RootObject stays unset.
                if (root != null)
                {
                    root = ((Avalonia.Markup.Xaml.IRootObjectProvider)root).RootObject;
                    // The cast throws InvalidCastException if the root is not a
                    // ResourceDictionary.
                    scope.RootObject = (Avalonia.Controls.ResourceDictionary)root;
                }
            }
            return scope;
            #endregion
        }
        public static object CreateSolidBrush(System.IServiceProvider serviceProvider)
        {
            #region S
            XamlScopes.ResourceScope<Avalonia.Controls.ResourceDictionary> scope = CreateResourceDictionary(serviceProvider);
            // The brush is immutable, so one instance can be shared by every control using the
            // resource.
            return new Avalonia.Media.Immutable.ImmutableSolidColorBrush(4281440253u);
            #endregion
        }
        public static object CreateGeometry(System.IServiceProvider serviceProvider)
        {
            #region S
            XamlScopes.ResourceScope<Avalonia.Controls.ResourceDictionary> scope = CreateResourceDictionary(serviceProvider);
            // StreamGeometry.Parse reads path markup from the looked-up string and throws on
            // malformed data.
            return Avalonia.Media.StreamGeometry.Parse(Strings.Lookup("так Cінط⸿⦸Ąéя◇⋃₣≤▀▞▐⅀⋸∉ị⊚ⴥ⎺⸿"));
            #endregion
        }
        #endregion
    }
}
