/*
 * Builds an Avalonia style that slides and fades in the content presenter inside the template of
 * any TabControl with the "previousSelected" class. BuildTabTransitionStyles adds it to a
 * caller-supplied collection, and CreateTabTransitionStyles wraps that in a new Styles instance.
 */
using System;
using System.Globalization;
using Avalonia;
using Avalonia.Animation;
using Avalonia.Animation.Easings;
using Avalonia.Controls;
using Avalonia.Controls.Presenters;
using Avalonia.Media;
using Avalonia.Styling;

public partial class ButtonThemeFactory
{
    public static void BuildTabTransitionStyles(IServiceProvider serviceProvider, Styles styles)
    {
        var context = new XamlRuntime.XamlContext<Styles>(serviceProvider, new object[] { XmlNamespaceProviderCore.Provider }, "");
        context.Root = styles;
        context.IntermediateRoot = styles;
        var style = new Style
        {
            Selector = Selectors.OfType(Selectors.Template(Selectors.Class(Selectors.OfType(null, typeof(TabControl)), "previousSelected")), typeof(ContentPresenter))
        };
        var animation = new Animation
        {
            Duration = TimeSpan.FromTicks(5000000L),
            FillMode = FillMode.Forward,
            Easing = Easing.Parse("CubicEaseOut")
        };
        var start = new KeyFrame { Cue = Cue.Parse("0%", CultureInfo.InvariantCulture) };
        // At 0% the content is 100 units to the right and transparent, and the 100% frame brings
        // it to offset 0 and full opacity.
        start.Setters.Add(new Setter { Property = TranslateTransform.XProperty, Value = 100d });
        start.Setters.Add(new Setter { Property = Visual.OpacityProperty, Value = 0d });
        animation.Children.Add(start);
        var end = new KeyFrame { Cue = Cue.Parse("100%", CultureInfo.InvariantCulture) };
        end.Setters.Add(new Setter { Property = TranslateTransform.XProperty, Value = 0d });
        end.Setters.Add(new Setter { Property = Visual.OpacityProperty, Value = 1d });
        animation.Children.Add(end);
        style.Animations.Add(animation);
        styles.Add(style);
        // The name scope is attached only when the collection is a StyledElement, but it is
        // completed in every case.
        if ((object)styles is StyledElement element)
            NameScope.SetNameScope(element, context.DocumentNameScope);
        context.DocumentNameScope.Complete();
    }

    public static Styles CreateTabTransitionStyles(IServiceProvider serviceProvider)
    {
        var styles = new Styles();
        BuildTabTransitionStyles(serviceProvider, styles);
        return styles;
    }
}
