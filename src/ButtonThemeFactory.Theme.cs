/*
 * Builds Avalonia style sets and control themes in code. AddControlStyles appends text-element
 * styles whose setters read dynamic resources keyed through the strings table, and it drops any
 * classed rule whose class name does not resolve. Build gives each style set its own Styles object
 * and a XAML context rooted at that object before a populate step fills it. The public Create
 * methods pair Build with AddControlStyles or with the partial Add methods that StyleSets
 * implements. StylesLoader and ButtonThemeBuilder make template contexts, templates and control
 * themes, and they register named parts in a name scope so the templated controls can find them.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.Presenters;
using Avalonia.Controls.Primitives;
using Avalonia.Controls.Templates;
using Avalonia.Data;
using Avalonia.Layout;
using Avalonia.Markup.Xaml.MarkupExtensions;
using Avalonia.Markup.Xaml.Templates;
using Avalonia.Styling;
using FluentAvalonia.UI.Windowing;
using LiveChartsCore.SkiaSharpView.SKCharts;

public partial class ButtonThemeFactory
{
    /// <summary>Styles of the controls' text elements (ButtonThemeFactory.xaml). A rule whose class name the strings table does not give is left out.</summary>
    public static void AddControlStyles(IServiceProvider serviceProvider, Styles styles)
    {
        // These are the font properties shared by the TextBlock and TextBox rules; the rules
        // spread them with .. into their own arrays, so each rule gets one resource setter per
        // font property.
        AvaloniaProperty[] fontProperties = { TextBlock.FontSizeProperty, TextBlock.FontFamilyProperty, TextBlock.FontWeightProperty, TextBlock.FontStyleProperty };
        // Builds one style for the selector and appends it to styles, so the order of the calls
        // below is the order of the styles. Each property in properties gets a setter, and the
        // fixed setters are added after those.
        void Add(Func<Selector, Selector> selector, AvaloniaProperty[] properties, params Setter[] setters)
        {
            var style = new Style(selector);
            foreach (AvaloniaProperty property in properties)
            {
                // DynamicResourceExtension looks the key up at run time, so the setter follows the
                // resource if it is replaced later instead of keeping the value found now.
                style.Setters.Add(new Setter(property, new DynamicResourceExtension(Strings.Lookup(""))));
            }
            // The fixed setters go in after all the resource setters, keeping the order in which
            // the caller passed them.
            foreach (Setter setter in setters)
            {
                style.Setters.Add(setter);
            }
            styles.Add(style);
        }

        // Used for rules that select by a class name. The name is looked up once and captured by
        // the selector lambda. When the lookup gives null or empty text, the rule is skipped
        // whole, so no selector with an empty class is ever built.
        void AddClassed(Func<Selector, string, Selector> selector, AvaloniaProperty[] properties, params Setter[] setters)
        {
            string className = Strings.Lookup("");
            if (!string.IsNullOrEmpty(className))
            {
                Add(x => selector(x, className), properties, setters);
            }
        }

        // Any Control carrying the class gets its Width and Height from resources.
        AddClassed((x, c) => x.OfType<Control>().Class(c), [Layoutable.WidthProperty, Layoutable.HeightProperty]);
        // Template() crosses into the PathIcon's template, so this styles the Border inside it.
        // Its corner radius comes from a resource, and its border thickness is fixed at 1 on every
        // side.
        AddClassed((x, c) => x.OfType<PathIcon>().Class(c).Template().OfType<Border>(), [Border.CornerRadiusProperty], new Setter(Border.BorderThicknessProperty, new Thickness(1d)));
        // This is the only unclassed rule, so it is always added. Every TextBlock gets its margin,
        // fonts and text decorations from resources.
        Add(x => x.OfType<TextBlock>(), [Layoutable.MarginProperty, .. fontProperties, TextBlock.TextDecorationsProperty]);
        // Classed TextBlocks set fonts and decorations again but not Margin, so the margin from
        // the unclassed rule above still applies to them.
        AddClassed((x, c) => x.OfType<TextBlock>().Class(c), [.. fontProperties, TextBlock.TextDecorationsProperty]);
        // Is<Inline> also matches types derived from Inline, whereas OfType matches only the exact
        // type. The rule leaves out FontSize and uses Inline's own TextDecorationsProperty.
        AddClassed((x, c) => x.Is<Avalonia.Controls.Documents.Inline>().Class(c), [TextBlock.FontFamilyProperty, TextBlock.FontWeightProperty, TextBlock.FontStyleProperty, Avalonia.Controls.Documents.Inline.TextDecorationsProperty]);
        // TextBoxes with the class take only the four font properties.
        AddClassed((x, c) => x.OfType<TextBox>().Class(c), fontProperties);
    }

    /// <summary>
    /// Creates an empty Styles and runs populate with a context whose Root and IntermediateRoot are
    /// that same object, then returns it filled. Each call makes a new set; nothing is cached.
    /// </summary>
    private static Styles Build(IServiceProvider serviceProvider, Action<IServiceProvider, Styles> populate)
    {
        var styles = new Styles();
        // each style set is a document of its own: deferred templates read its root from the context
        populate(new XamlRuntime.XamlContext<Styles>(serviceProvider, Array.Empty<object>(), "") { Root = styles, IntermediateRoot = styles }, styles);
        return styles;
    }

    /// <summary>
    /// The base set passes AddControlStyles itself, while the other sets wrap a partial Add method
    /// in a static lambda.
    /// </summary>
    public static object CreateBaseStyles(IServiceProvider serviceProvider) => Build(serviceProvider, AddControlStyles);

    public static object CreateSimpleStyles(IServiceProvider serviceProvider) => Build(serviceProvider, static (services, styles) => AddSimpleStyles(services, styles));

    public static object CreateMinimalStyles(IServiceProvider serviceProvider) => Build(serviceProvider, static (services, styles) => AddMinimalStyles(services, styles));

    public static object CreateCompositeStyles(IServiceProvider serviceProvider) => Build(serviceProvider, static (services, styles) => AddCompositeStyles(services, styles));

    public static object CreateEffectStyles(IServiceProvider serviceProvider) => Build(serviceProvider, static (services, styles) => AddEffectStyles(services, styles));

    /// <summary>
    /// The transition set comes from CreateTabTransitionStyles and does not go through Build, so it
    /// is not given a context rooted at its own Styles here.
    /// </summary>
    public static object CreateTransitionStyles(IServiceProvider serviceProvider) => CreateTabTransitionStyles(serviceProvider);

    // The control styles of ButtonStyle.axaml.cs, added by ButtonThemeFactory.StyleSets.cs once that file is in the build.
    static partial void AddSimpleStyles(IServiceProvider serviceProvider, Styles styles);

    /// <summary>
    /// StyleSets implements this: it adds the spinner styles only when the hidden names resolve,
    /// and it adds the image view styles every time.
    /// </summary>
    static partial void AddMinimalStyles(IServiceProvider serviceProvider, Styles styles);

    static partial void AddCompositeStyles(IServiceProvider serviceProvider, Styles styles);

    static partial void AddEffectStyles(IServiceProvider serviceProvider, Styles styles);

    private partial class StylesLoader
    {
        /// <summary>Context of a template built in code: it registers names in the template's name scope.</summary>
        public static XamlRuntime.XamlContext<Styles> CreateStyles(IServiceProvider serviceProvider)
        {
            // The context takes bxt.Provider as its only parent stack object. When the services
            // offer an INameScope, that scope becomes the document name scope, so names met in the
            // template register there. Otherwise DocumentNameScope stays as the context set it.
            var context = new XamlRuntime.XamlContext<Styles>(serviceProvider, new object[] { bxt.Provider }, "");
            if (serviceProvider?.GetService(typeof(INameScope)) is INameScope nameScope)
            {
                context.DocumentNameScope = nameScope;
            }
            return context;
        }
    }

    private partial class ButtonThemeBuilder
    {
        /// <summary>Template of <see cref="HeaderedPanel"/>: a border with the header above the content.</summary>
        public static object CreateHeaderedPanelTemplate(IServiceProvider serviceProvider)
        {
            // A null provider, or one without an INameScope, falls back to a new NameScope that
            // only this call holds.
            INameScope nameScope = serviceProvider?.GetService(typeof(INameScope)) as INameScope ?? new NameScope();
            var header = new ContentPresenter { Name = "PART_Header" };
            // The ! indexer installs a template binding, so the header presenter follows the
            // templated control's Header and HeaderTemplate.
            header[!ContentPresenter.ContentProperty] = new TemplateBinding(HeaderedContentControl.HeaderProperty);
            header[!ContentPresenter.ContentTemplateProperty] = new TemplateBinding(HeaderedContentControl.HeaderTemplateProperty);
            // The header is docked to the top. The content presenter comes after it with no dock
            // set, and because DockPanel's last child fills the space left by default, the content
            // takes the rest.
            DockPanel.SetDock(header, Dock.Top);
            var content = new ContentPresenter { Name = "PART_Content" };
            content[!ContentPresenter.ContentProperty] = new TemplateBinding(ContentControl.ContentProperty);
            content[!ContentPresenter.ContentTemplateProperty] = new TemplateBinding(ContentControl.ContentTemplateProperty);
            // Padding is bound from HeaderedPanel.PaddingProperty on the content presenter only,
            // so the header is not padded.
            content[!ContentPresenter.PaddingProperty] = new TemplateBinding(HeaderedPanel.PaddingProperty);
            // The header must come before the content in Children, because DockPanel lays its
            // children out in that order.
            var border = new Border { Name = "PART_Border", Child = new DockPanel { Children = { header, content } } };
            border[!Border.BackgroundProperty] = new TemplateBinding(TemplatedControl.BackgroundProperty);
            border[!Border.BorderBrushProperty] = new TemplateBinding(TemplatedControl.BorderBrushProperty);
            border[!Border.BorderThicknessProperty] = new TemplateBinding(TemplatedControl.BorderThicknessProperty);
            border[!Border.CornerRadiusProperty] = new TemplateBinding(TemplatedControl.CornerRadiusProperty);
            // All three parts are registered under the Name each was given above, so a changed
            // name changes the key they are found by.
            nameScope.Register(border.Name, border);
            nameScope.Register(header.Name, header);
            nameScope.Register(content.Name, content);
            return border;
        }

        /// <summary>Theme of <see cref="WindowChromeButtons"/>: minimize, maximize and close buttons in a row.</summary>
        public static object CreateWindowChromeButtonsTheme(IServiceProvider serviceProvider) => new ControlTheme(typeof(WindowChromeButtons))
        {
            Setters =
            {
                new Setter(TemplatedControl.TemplateProperty, new FuncControlTemplate<WindowChromeButtons>((_, scope) =>
                {
                    // The row holds one button per glyph, in array order.
                    var row = new StackPanel { Orientation = Orientation.Horizontal };
                    foreach (string glyph in new[] { "\uE921", "\uE922", "\uE8BB" })
                    {
                        // Each button's Name comes from Strings.Lookup, and the button is
                        // registered in the template scope under that name. The glyph string is
                        // its content.
                        var button = new Button { Name = Strings.Lookup(""), Content = glyph };
                        scope.Register(button.Name, button);
                        row.Children.Add(button);
                    }
                    return row;
                })),
            },
        };

        /// <summary>Theme of <see cref="AppSplashScreen"/>: its content on the window background.</summary>
        public static object CreateSplashScreenTheme(IServiceProvider serviceProvider) => new ControlTheme(typeof(AppSplashScreen))
        {
            Setters =
            {
                new Setter(TemplatedControl.TemplateProperty, new FuncControlTemplate<AppSplashScreen>((_, scope) =>
                {
                    // Only the presenter is named and registered. The surrounding border simply
                    // carries the control's Background.
                    var presenter = new ContentPresenter { Name = "PART_ContentPresenter" };
                    presenter[!ContentPresenter.ContentProperty] = new TemplateBinding(ContentControl.ContentProperty);
                    var border = new Border { Child = presenter };
                    border[!Border.BackgroundProperty] = new TemplateBinding(TemplatedControl.BackgroundProperty);
                    scope.Register(presenter.Name, presenter);
                    return border;
                })),
            },
        };

        /// <summary>Colours of the chart series.</summary>
        public static object CreateSeriesColors(IServiceProvider serviceProvider) => LiveChartsCore.Themes.ColorPalletes.FluentDesign;

        /// <summary>Legend of the charts.</summary>
        public static object CreateDefaultLegend(IServiceProvider serviceProvider) => new SKDefaultLegend();

        /// <summary>Theme of <see cref="WindowChromeBehavior"/>: the window content under a title row with the window buttons.</summary>
        public static object CreateWindowChromeBehaviorTheme(IServiceProvider serviceProvider) => new ControlTheme(typeof(WindowChromeBehavior))
        {
            Setters =
            {
                new Setter(TemplatedControl.TemplateProperty, new FuncControlTemplate<WindowChromeBehavior>((_, scope) =>
                {
                    // The button row is docked to the top and right-aligned. The presenter added
                    // after it fills the space below.
                    var buttons = new WindowChromeButtons { HorizontalAlignment = HorizontalAlignment.Right };
                    DockPanel.SetDock(buttons, Dock.Top);
                    var presenter = new ContentPresenter { Name = "PART_ContentPresenter" };
                    presenter[!ContentPresenter.ContentProperty] = new TemplateBinding(ContentControl.ContentProperty);
                    presenter[!ContentPresenter.ContentTemplateProperty] = new TemplateBinding(ContentControl.ContentTemplateProperty);
                    scope.Register(presenter.Name, presenter);
                    // VisualLayerManager wraps the panel, so the template gives its content its
                    // own visual layers inside the bound border.
                    var border = new Border { Child = new VisualLayerManager { Child = new DockPanel { Children = { buttons, presenter } } } };
                    border[!Border.BackgroundProperty] = new TemplateBinding(TemplatedControl.BackgroundProperty);
                    return border;
                })),
            },
        };
    }
}
