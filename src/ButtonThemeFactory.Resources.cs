/*
 * Builds in code the resource dictionary and theme styles that a compiled Avalonia XAML file would
 * produce. Each builder makes a XamlContext rooted at its target and pushes that target as parent
 * while children are added. It then pops the target and completes the document name scope, and
 * nested objects are pushed and popped in the same nesting order. Plain values are stored
 * directly, while themes and other heavy entries are stored as deferred factories that call
 * ButtonThemeBuilder methods with the same context only when their key is first looked up.
 */
using System;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.Primitives;
using Avalonia.Data;
using Avalonia.Layout;
using Avalonia.Markup.Xaml;
using Avalonia.Markup.Xaml.MarkupExtensions;
using Avalonia.Markup.Xaml.Templates;
using Avalonia.Markup.Xaml.XamlIl.Runtime;
using Avalonia.Media;
using Avalonia.Styling;
using FluentAvalonia.UI.Windowing;

public partial class ButtonThemeFactory
{
    /// <summary>
    /// Fills a dictionary the caller already holds; CreateResourceDictionary wraps it for a fresh
    /// instance.
    /// </summary>
    public static unsafe void BuildResourceDictionary(IServiceProvider serviceProvider, ResourceDictionary dictionary)
    {
        var context = new XamlRuntime.XamlContext<ResourceDictionary>(serviceProvider, new object[] { NamespaceInfoProvider.Instance }, "");
        context.Root = dictionary;
        context.IntermediateRoot = dictionary;
        context.PushParent(dictionary);
        // Reserves room for the twelve entries added below: five plain values and seven deferred
        // ones.
        dictionary.EnsureCapacity(dictionary.Count + 12);
        // Merged dictionaries are searched after the dictionary's own keys, so a key added here
        // overrides one of the same name from ComponentResources.
        dictionary.MergedDictionaries.Add((IResourceProvider)ComponentResources.CreateResources(XamlIlRuntimeHelpers.CreateRootServiceProviderV3(context)));
        // The HeaderedPanel theme reads this through a dynamic resource, so replacing this value
        // restyles those panels.
        dictionary.Add("ControlCornerRadius", new CornerRadius(1d, 1d, 1d, 1d));
        // Keyed by type, which is how Avalonia finds a control's default theme; the function
        // pointer is invoked with this context only when that theme is first requested.
        dictionary.AddDeferred(typeof(HeaderedPanel), XamlIlRuntimeHelpers.DeferredTransformationFactoryV3<object>((nint)(delegate*<IServiceProvider, object>)&ButtonThemeBuilder.BuildControlTheme, context));
        dictionary.Add("PeriodButtonSize", 128d);
        dictionary.Add("PeriodButtonHeight", 128d);
        dictionary.Add("PeriodButtonFontSize", 32d);
        dictionary.Add("PeriodButtonFontWeight", FontWeight.SemiBold);
        dictionary.AddDeferred("PeriodButtonFontFamily", XamlIlRuntimeHelpers.DeferredTransformationFactoryV3<object>((nint)(delegate*<IServiceProvider, object>)&ButtonThemeBuilder.CreateButtonTheme, context));
        dictionary.AddDeferred(typeof(WindowChromeButtons), XamlIlRuntimeHelpers.DeferredTransformationFactoryV3<object>((nint)(delegate*<IServiceProvider, object>)&ButtonThemeBuilder.CreateWindowChromeButtonsTheme, context));
        dictionary.AddDeferred(typeof(AppSplashScreen), XamlIlRuntimeHelpers.DeferredTransformationFactoryV3<object>((nint)(delegate*<IServiceProvider, object>)&ButtonThemeBuilder.CreateSplashScreenTheme, context));
        dictionary.AddDeferred("SeriesColors", XamlIlRuntimeHelpers.DeferredTransformationFactoryV3<object>((nint)(delegate*<IServiceProvider, object>)&ButtonThemeBuilder.CreateSeriesColors, context));
        dictionary.AddDeferred("DefaultLegend", XamlIlRuntimeHelpers.DeferredTransformationFactoryV3<object>((nint)(delegate*<IServiceProvider, object>)&ButtonThemeBuilder.CreateDefaultLegend, context));
        dictionary.AddDeferred(typeof(WindowChromeBehavior), XamlIlRuntimeHelpers.DeferredTransformationFactoryV3<object>((nint)(delegate*<IServiceProvider, object>)&ButtonThemeBuilder.CreateWindowChromeBehaviorTheme, context));
        // Pops the dictionary pushed at the start, so the parent stack is empty before the name
        // scope is completed.
        context.PopParent();
        // Only a StyledElement can carry a name scope; otherwise the scope is completed without
        // being attached.
        if ((object)dictionary is StyledElement element)
            NameScope.SetNameScope(element, context.DocumentNameScope);
        context.DocumentNameScope.Complete();
    }

    public static ResourceDictionary CreateResourceDictionary(IServiceProvider serviceProvider)
    {
        var dictionary = new ResourceDictionary();
        BuildResourceDictionary(serviceProvider, dictionary);
        return dictionary;
    }

    public static void BuildThemeStyles(IServiceProvider serviceProvider, Styles styles)
    {
        var context = new XamlRuntime.XamlContext<Styles>(serviceProvider, new object[] { bxt.Provider }, "");
        context.Root = styles;
        context.IntermediateRoot = styles;
        context.PushParent(styles);
        // Each style set gets its own root service provider over the shared context; the order of
        // these six calls matters, since for selectors of equal specificity a later style wins.
        styles.Add((IStyle)CreateBaseStyles(XamlIlRuntimeHelpers.CreateRootServiceProviderV3(context)));
        styles.Add((IStyle)CreateSimpleStyles(XamlIlRuntimeHelpers.CreateRootServiceProviderV3(context)));
        styles.Add((IStyle)CreateMinimalStyles(XamlIlRuntimeHelpers.CreateRootServiceProviderV3(context)));
        styles.Add((IStyle)CreateCompositeStyles(XamlIlRuntimeHelpers.CreateRootServiceProviderV3(context)));
        styles.Add((IStyle)CreateEffectStyles(XamlIlRuntimeHelpers.CreateRootServiceProviderV3(context)));
        styles.Add((IStyle)CreateTransitionStyles(XamlIlRuntimeHelpers.CreateRootServiceProviderV3(context)));
        context.PopParent();
        if ((object)styles is StyledElement element)
            NameScope.SetNameScope(element, context.DocumentNameScope);
        context.DocumentNameScope.Complete();
    }

    public static Styles CreateThemeStyles(IServiceProvider serviceProvider)
    {
        var styles = new Styles();
        BuildThemeStyles(serviceProvider, styles);
        return styles;
    }

    internal partial class NamespaceInfoProvider : IAvaloniaXamlIlXmlNamespaceInfoProvider
    {
        public NamespaceInfoProvider()
        {
        }

        /// <summary>
        /// Creates the one shared Instance that every context built in this class is given.
        /// </summary>
        static NamespaceInfoProvider()
        {
            Instance = new NamespaceInfoProvider();
        }
    }

    private partial class ButtonThemeBuilder
    {
        /// <summary>
        /// Runs on the first lookup of the HeaderedPanel theme, not when the dictionary is built.
        /// </summary>
        public static unsafe object BuildControlTheme(IServiceProvider serviceProvider)
        {
            var context = CreateRootContext(serviceProvider);
            var theme = new ControlTheme();
            context.PushParent(theme);
            theme.TargetType = typeof(HeaderedPanel);
            // These setters bind through dynamic resources, so the values follow the
            // NavigationViewItem resources of the active theme and update when they change.
            AddResourceSetter(context, theme, TemplatedControl.ForegroundProperty, "NavigationViewItemForeground");
            AddResourceSetter(context, theme, TemplatedControl.BackgroundProperty, "NavigationViewItemBackground");
            AddResourceSetter(context, theme, TemplatedControl.BorderThicknessProperty, "NavigationViewItemBorderThickness");
            AddResourceSetter(context, theme, TemplatedControl.BorderBrushProperty, "NavigationViewItemBorderBrush");
            AddResourceSetter(context, theme, Layoutable.MinHeightProperty, "NavigationViewItemMinHeight");
            AddResourceSetter(context, theme, Layoutable.MinWidthProperty, "NavigationViewItemMinWidth");
            AddResourceSetter(context, theme, TemplatedControl.FontSizeProperty, "NavigationViewItemFontSize");
            theme.Add(new Setter { Property = TemplatedControl.PaddingProperty, Value = new Thickness(0d, 0d, 0d, 0d) });
            AddResourceSetter(context, theme, TemplatedControl.CornerRadiusProperty, "ControlCornerRadius");
            var templateSetter = new Setter();
            // The setter, then the template, are pushed so that the parent stack mirrors the
            // nesting, and they are popped in reverse order.
            context.PushParent(templateSetter);
            templateSetter.Property = TemplatedControl.TemplateProperty;
            var template = new ControlTemplate();
            context.PushParent(template);
            // Template content is a deferred factory, so CreateHeaderedPanelTemplate builds a new
            // visual tree each time the template is applied.
            template.Content = XamlIlRuntimeHelpers.DeferredTransformationFactoryV3<Control>((nint)(delegate*<IServiceProvider, object>)&CreateHeaderedPanelTemplate, context);
            context.PopParent();
            templateSetter.Value = template;
            context.PopParent();
            theme.Add(templateSetter);
            context.PopParent();
            return theme;
        }

        /// <summary>
        /// The setter is pushed as parent while the extension runs, so the extension can find the
        /// object it serves.
        /// </summary>
        private static void AddResourceSetter(XamlRuntime.XamlContext<ResourceDictionary> context, ControlTheme theme, AvaloniaProperty property, string resourceKey)
        {
            var setter = new Setter();
            context.PushParent(setter);
            setter.Property = property;
            var resource = new DynamicResourceExtension(resourceKey);
            // Marks the target as Setter.Value so that ProvideValue returns a binding, then clears
            // the target so a later extension does not see a stale one.
            context.TargetProperty = BindingPaths.SetterValue();
            IBinding binding = resource.ProvideValue(context);
            context.TargetProperty = null;
            setter.Value = binding;
            context.PopParent();
            theme.Add(setter);
        }

        /// <summary>
        /// Inside a deferred factory, the service provider's IRootObjectProvider yields the
        /// dictionary being built. With a null provider, or none registered, Root stays unset, and
        /// a root of another type makes the cast throw.
        /// </summary>
        public static XamlRuntime.XamlContext<ResourceDictionary> CreateRootContext(IServiceProvider serviceProvider)
        {
            var context = new XamlRuntime.XamlContext<ResourceDictionary>(serviceProvider, new object[] { NamespaceInfoProvider.Instance }, "");
            if (serviceProvider != null)
            {
                object rootProvider = serviceProvider.GetService(typeof(IRootObjectProvider));
                if (rootProvider != null)
                {
                    object root = ((IRootObjectProvider)rootProvider).RootObject;
                    context.Root = (ResourceDictionary)root;
                }
            }
            return context;
        }
    }
}
