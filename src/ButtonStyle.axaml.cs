/*
 * Builds Avalonia style collections for several kinds of control: tooltip offset and width, the
 * spinner inside NumericUpDown, hyperlink text, ImageView and RangeBase templates, a class-driven
 * tip adorner, and a tooltip fade with a drop shadow. Each group has a Populate method that
 * appends styles to a caller-supplied Styles and a Build wrapper that creates a fresh Styles,
 * fills it and returns it. The service provider is not read here. It is passed to the deferred
 * template factories, so template content is built later, each time a template is applied, rather
 * than when the style is created.
 */
using System;
using Avalonia;
using Avalonia.Animation;
using Avalonia.Controls;
using Avalonia.Data;
using Avalonia.Input;
using Avalonia.Layout;
using Avalonia.Markup.Xaml.Templates;
using Avalonia.Markup.Xaml.XamlIl.Runtime;
using Avalonia.Media;
using Avalonia.Media.Immutable;
using Avalonia.Styling;
using TemplatedControl = Avalonia.Controls.Primitives.TemplatedControl;

public partial class ButtonThemeFactory
{
    /// <summary>
    /// Each call returns a new, independent Styles filled by AddControlStyles, so callers never
    /// share one collection.
    /// </summary>
    public static Styles BuildControlStyles(IServiceProvider serviceProvider)
    {
        var styles = new Styles();
        AddControlStyles(serviceProvider, styles);
        return styles;
    }

    /// <summary>
    /// Is&lt;Control&gt; matches Control and every subclass, so every control gets the 5-unit
    /// horizontal tooltip offset, while OfType&lt;ToolTip&gt; matches only the exact ToolTip type.
    /// </summary>
    public static void PopulateToolTipOffsetStyles(IServiceProvider serviceProvider, Styles styles)
    {
        styles.Add(new Style(x => x.Is<Control>())
        {
            Setters =
            {
                new Setter
                {
                    Property = ToolTip.HorizontalOffsetProperty,
                    Value = 5d,
                },
            }
        });
        styles.Add(new Style(x => x.OfType<ToolTip>())
        {
            Setters =
            {
                new Setter
                {
                    // Caps each ToolTip at 900 device-independent units wide whatever its content
                    // asks for.
                    Property = Layoutable.MaxWidthProperty,
                    Value = 900d,
                },
            }
        });
    }

    /// <summary>
    /// Same wrapper pattern as the other Build methods: new collection, populate, return.
    /// </summary>
    public static Styles BuildToolTipOffsetStyles(IServiceProvider serviceProvider)
    {
        var styles = new Styles();
        PopulateToolTipOffsetStyles(serviceProvider, styles);
        return styles;
    }

    /// <summary>
    /// The method is unsafe because it takes the address of a static method as a function pointer
    /// for the deferred template factory.
    /// </summary>
    public static unsafe void PopulateSpinnerStyles(IServiceProvider serviceProvider, Styles styles)
    {
        // The selector reaches through NumericUpDown's template to the named ButtonSpinner inside
        // it, so only that inner spinner is restyled, not standalone ButtonSpinners.
        styles.Add(new Style(x => x.OfType<NumericUpDown>().Template().OfType<ButtonSpinner>().Name(Strings.Lookup("")))
        {
            Setters =
            {
                new Setter
                {
                    // The function pointer to DataValidationTemplateBuilder.BuildTemplate is cast
                    // to nint and paired with serviceProvider, so the spinner's content is created
                    // on each template application.
                    Property = TemplatedControl.TemplateProperty,
                    Value = new ControlTemplate
                    {
                        Content = XamlIlRuntimeHelpers.DeferredTransformationFactoryV3<Control>(
                            (nint)(delegate*<IServiceProvider, object>)&DataValidationTemplateBuilder.BuildTemplate,
                            serviceProvider)
                    }
                },
            }
        });
    }

    public static Styles BuildSpinnerStyles(IServiceProvider serviceProvider)
    {
        var styles = new Styles();
        PopulateSpinnerStyles(serviceProvider, styles);
        return styles;
    }

    /// <summary>
    /// Avalonia lets later styles override earlier ones of equal priority, so the second style's
    /// Foreground replaces the first's on elements that carry the class.
    /// </summary>
    public static void PopulateHyperlinkStyles(IServiceProvider serviceProvider, Styles styles)
    {
        styles.Add(new Style(x => x.OfType<HyperlinkControl>())
        {
            Setters =
            {
                new Setter
                {
                    Property = TextBlock.ForegroundProperty,
                    Value = new ImmutableSolidColorBrush(0xFF3483EB)
                },
            }
        });
        // Only elements with this class get the hand cursor and underline; without the class a
        // HyperlinkControl shows just the base foreground.
        styles.Add(new Style(x => x.OfType<HyperlinkControl>().Class(Strings.Lookup("")))
        {
            Setters =
            {
                new Setter
                {
                    Property = InputElement.CursorProperty,
                    Value = new Cursor(StandardCursorType.Hand)
                },
                new Setter
                {
                    Property = TextBlock.TextDecorationsProperty,
                    Value = TextDecorations.Underline
                },
                new Setter
                {
                    Property = TextBlock.ForegroundProperty,
                    Value = new ImmutableSolidColorBrush(0xFF3496EB)
                },
            }
        });
    }

    public static Styles BuildHyperlinkStyles(IServiceProvider serviceProvider)
    {
        var styles = new Styles();
        PopulateHyperlinkStyles(serviceProvider, styles);
        return styles;
    }

    /// <summary>
    /// Replaces the ImageView template with content built lazily by GridTemplates.BuildGrid, using
    /// the same function-pointer pattern as the spinner template.
    /// </summary>
    public static unsafe void PopulateImageViewStyles(IServiceProvider serviceProvider, Styles styles)
    {
        styles.Add(new Style(x => x.OfType<ImageView>())
        {
            Setters =
            {
                new Setter
                {
                    Property = TemplatedControl.TemplateProperty,
                    Value = new ControlTemplate
                    {
                        Content = XamlIlRuntimeHelpers.DeferredTransformationFactoryV3<Control>(
                            (nint)(delegate*<IServiceProvider, object>)&GridTemplates.BuildGrid,
                            serviceProvider)
                    }
                },
            }
        });
    }

    public static Styles BuildImageViewStyles(IServiceProvider serviceProvider)
    {
        var styles = new Styles();
        PopulateImageViewStyles(serviceProvider, styles);
        return styles;
    }

    public static unsafe void PopulateRangeStyles(IServiceProvider serviceProvider, Styles styles)
    {
        // OfType matches the exact RangeBase type only, not types derived from it.
        styles.Add(new Style(x => x.OfType<RangeBase>())
        {
            Setters =
            {
                new Setter
                {
                    Property = TemplatedControl.TemplateProperty,
                    Value = new ControlTemplate
                    {
                        Content = XamlIlRuntimeHelpers.DeferredTransformationFactoryV3<Control>(
                            (nint)(delegate*<IServiceProvider, object>)&StylesLoader.Build2,
                            serviceProvider)
                    }
                },
            }
        });
    }

    public static Styles BuildRangeStyles(IServiceProvider serviceProvider)
    {
        var styles = new Styles();
        PopulateRangeStyles(serviceProvider, styles);
        return styles;
    }

    public static unsafe void PopulateTipAdornerStyles(IServiceProvider serviceProvider, Styles styles)
    {
        // Any control carrying this class gets these four values together; placement and offsetX
        // set where the adorner sits relative to the control.
        styles.Add(new Style(x => x.Is<Control>().Class(Strings.Lookup("")))
        {
            Setters =
            {
                new Setter
                {
                    Property = AdornerClipBase.visible,
                    Value = false
                },
                new Setter
                {
                    Property = TipAdornerHost.holding,
                    Value = true
                },
                new Setter
                {
                    Property = TipAdornerHost.placement,
                    Value = BoxGlyph.Circle
                },
                new Setter
                {
                    Property = TipAdornerHost.offsetX,
                    Value = 5d
                },
            },
            Children =
            {
                new Style(x => x.Nesting().Class(Strings.Lookup("")))
                {
                    // Nesting() makes each child selector match the same control when it also
                    // carries a second class, so the two children choose which holder template is
                    // used.
                    Setters =
                    {
                        new Setter
                        {
                            // holder takes a plain Template, not a ControlTemplate; its content is
                            // built on demand by BuildIconBorder.
                            Property = TipAdornerHost.holder,
                            Value = new Template
                            {
                                Content = XamlIlRuntimeHelpers.DeferredTransformationFactoryV3<Control>(
                                    (nint)(delegate*<IServiceProvider, object>)&BorderIconFactory.BuildIconBorder,
                                    serviceProvider)
                            }
                        },
                    }
                },
                new Style(x => x.Nesting().Class(Strings.Lookup("")))
                {
                    Setters =
                    {
                        new Setter
                        {
                            // If a control matches both nested selectors, this later child wins,
                            // and the badge variant from BuildIconBorderWithBadge replaces the
                            // plain border.
                            Property = TipAdornerHost.holder,
                            Value = new Template
                            {
                                Content = XamlIlRuntimeHelpers.DeferredTransformationFactoryV3<Control>(
                                    (nint)(delegate*<IServiceProvider, object>)&BorderIconFactory.BuildIconBorderWithBadge,
                                    serviceProvider)
                            }
                        },
                    }
                },
            }
        });
    }

    public static Styles BuildTipAdornerStyles(IServiceProvider serviceProvider)
    {
        var styles = new Styles();
        PopulateTipAdornerStyles(serviceProvider, styles);
        return styles;
    }

    public static void PopulateToolTipEffectStyles(IServiceProvider serviceProvider, Styles styles)
    {
        // Matches only objects that are exactly ToolTip and also a TipWindowBase; other ToolTips
        // get no fade.
        styles.Add(new Style(x => x.OfType<ToolTip>().Is<TipWindowBase>())
        {
            Setters =
            {
                new Setter
                {
                    // Any change to Opacity on a matched tooltip animates over 850 ms instead of
                    // jumping, which produces the fade in and out.
                    Property = Animatable.TransitionsProperty,
                    Value = new Transitions
                    {
                        new DoubleTransition
                        {
                            Property = Visual.OpacityProperty,
                            Duration = TimeSpan.FromMilliseconds(850),
                        },
                    },
                },
            }
        });

        // A single DropShadowEffect is created per Populate call and used as the setter value, so
        // every border matched by this Styles refers to the same effect object.
        var shadow = new DropShadowEffect();
        // Values are set at Template priority, as the shadow's own defaults.
        shadow.SetValue(DropShadowEffectBase.BlurRadiusProperty, 7d, BindingPriority.Template);
        shadow.SetValue(DropShadowEffectBase.ColorProperty, Color.FromUInt32(0xFF000000), BindingPriority.Template);
        shadow.SetValue(DropShadowEffectBase.OpacityProperty, 0.3, BindingPriority.Template);
        // Zero X and Y offsets centre the shadow, so the 7-unit blur spreads evenly on all four
        // sides.
        shadow.SetValue(DropShadowEffect.OffsetXProperty, 0d, BindingPriority.Template);
        shadow.SetValue(DropShadowEffect.OffsetYProperty, 0d, BindingPriority.Template);

        // Targets the Border named PART_Root inside the ToolTip's template, not the ToolTip
        // itself.
        styles.Add(new Style(x => x.OfType<ToolTip>().Template().OfType<Border>().Name("PART_Root"))
        {
            Setters =
            {
                new Setter
                {
                    // The 7-unit margin equals the 7-unit blur radius, giving the shadow that much
                    // space around the border on each side.
                    Property = Layoutable.MarginProperty,
                    Value = new Thickness(7),
                },
                new Setter
                {
                    Property = Visual.EffectProperty,
                    Value = shadow,
                },
            }
        });
    }

    /// <summary>
    /// Wrapper returning a new collection holding the tooltip transition style and the
    /// shadowed-border style.
    /// </summary>
    public static Styles BuildToolTipEffectStyles(IServiceProvider serviceProvider)
    {
        var styles = new Styles();
        PopulateToolTipEffectStyles(serviceProvider, styles);
        return styles;
    }
}
