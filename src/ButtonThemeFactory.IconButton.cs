/*
 * Builds in code an Avalonia control theme for Button that draws a flat icon button: no border, 46
 * units wide, not focusable, using the symbol font. The template lambda captures the service
 * provider and calls CreateBorderTemplate each time a button applies the theme. That method
 * produces a Border holding a Viewbox that holds a FontIcon, whose glyph comes from the button's
 * Content. Nested class styles then recolour the template's Border and FontIcon, and hovering
 * halves the opacity.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.Primitives;
using Avalonia.Controls.Templates;
using Avalonia.Data;
using Avalonia.Input;
using Avalonia.Layout;
using Avalonia.Markup.Xaml.MarkupExtensions;
using Avalonia.Media.Immutable;
using Avalonia.Styling;
using FluentAvalonia.UI.Controls;
using System;
using System.Linq;

/// <summary>
/// Icon button theme for Avalonia
/// </summary>
public partial class ButtonThemeFactory
{
    private partial class ButtonThemeBuilder
    {
        /// <summary>
        /// Returns the theme typed as object. The provider must be able to resolve
        /// SymbolThemeFontFamily both now and each time the template is instantiated, because both
        /// uses resolve that static resource through it.
        /// </summary>
        public static object CreateButtonTheme(IServiceProvider serviceProvider)
        {
            // The DynamicResourceExtension setters look up their brushes by key and follow
            // resource changes. The font family is resolved once, here, through ProvideValue.
            // FontSize 14 also sets the icon's box size, because the template binds the Viewbox
            // dimensions to FontSize.
            return new ControlTheme
            {
                TargetType = typeof(Button),
                Setters =
                {
                    new Setter(TemplatedControl.BackgroundProperty, new DynamicResourceExtension("BackgroundBrush")),
                    new Setter(TemplatedControl.BorderBrushProperty, null),
                    new Setter(TemplatedControl.BorderThicknessProperty, new Thickness(0)),
                    new Setter(Layoutable.WidthProperty, 46d),
                    new Setter(TemplatedControl.ForegroundProperty, new DynamicResourceExtension("TextFillColorPrimaryBrush")),
                    new Setter(Layoutable.VerticalAlignmentProperty, VerticalAlignment.Stretch),
                    new Setter(TemplatedControl.FontFamilyProperty, new StaticResourceExtension("SymbolThemeFontFamily").ProvideValue(serviceProvider)),
                    new Setter(TemplatedControl.FontSizeProperty, 14d),
                    new Setter(InputElement.FocusableProperty, false),
                    new Setter(InputElement.IsTabStopProperty, false),
                    new Setter(TemplatedControl.TemplateProperty, new FuncControlTemplate<Button>((_, scope) => (Control)CreateBorderTemplate(serviceProvider, scope)))
                },
                Children =
                {
                    new Style(x => x.Nesting().Class("ButtonState1"))
                    {
                        // Each ButtonStateN class style leaves the Button's own properties alone
                        // and reaches into its template. It sets the inner Border background and
                        // the FontIcon foreground from keys that include the state's number.
                        // Applying two state classes at once would leave the result to style
                        // ordering.
                        Children =
                        {
                            new Style(x => x.Nesting().Template().OfType<Border>())
                            {
                                // The key ButtonState1Background must exist in resources for this
                                // setter to produce a brush.
                                Setters =
                                {
                                    new Setter(Border.BackgroundProperty, new DynamicResourceExtension("ButtonState1Background")),
                                }
                            },
                            new Style(x => x.Nesting().Template().OfType<FontIcon>())
                            {
                                Setters =
                                {
                                    new Setter(FAIconElement.ForegroundProperty, new DynamicResourceExtension("ButtonState1Foreground")),
                                }
                            }
                        }
                    },
                    new Style(x => x.Nesting().Class("ButtonState2"))
                    {
                        Children =
                        {
                            new Style(x => x.Nesting().Template().OfType<Border>())
                            {
                                // This follows the same pattern as state 1, using the ButtonState2
                                // resource keys.
                                Setters =
                                {
                                    new Setter(Border.BackgroundProperty, new DynamicResourceExtension("ButtonState2Background")),
                                }
                            },
                            new Style(x => x.Nesting().Template().OfType<FontIcon>())
                            {
                                Setters =
                                {
                                    new Setter(FAIconElement.ForegroundProperty, new DynamicResourceExtension("ButtonState2Foreground")),
                                }
                            }
                        }
                    },
                    new Style(x => x.Nesting().Class("ButtonState3"))
                    {
                        Children =
                        {
                            new Style(x => x.Nesting().Template().OfType<Border>())
                            {
                                // This follows the same pattern again, using the ButtonState3
                                // resource keys.
                                Setters =
                                {
                                    new Setter(Border.BackgroundProperty, new DynamicResourceExtension("ButtonState3Background")),
                                }
                            },
                            new Style(x => x.Nesting().Template().OfType<FontIcon>())
                            {
                                Setters =
                                {
                                    new Setter(FAIconElement.ForegroundProperty, new DynamicResourceExtension("ButtonState3Foreground")),
                                }
                            }
                        }
                    },
                    new Style(x => x.Nesting().Class("ButtonVariant"))
                    {
                        Children =
                        {
                            new Style(x => x.Nesting().Class("ButtonVariantState1").Template().OfType<Border>())
                            {
                                // These selectors apply only when a button has both ButtonVariant
                                // and ButtonVariantState1 (or ButtonVariantState2). They use fixed
                                // ARGB literals instead of resource keys, so theme switches do not
                                // change these colours. Both variant states give the icon the same
                                // fixed foreground.
                                Setters =
                                {
                                    new Setter(Border.BackgroundProperty, new ImmutableSolidColorBrush(0xFFE81123u)),
                                }
                            },
                            new Style(x => x.Nesting().Class("ButtonVariantState1").Template().OfType<FontIcon>())
                            {
                                Setters =
                                {
                                    new Setter(FAIconElement.ForegroundProperty, new ImmutableSolidColorBrush(0xFFFFFFFFu)),
                                }
                            },
                            new Style(x => x.Nesting().Class("ButtonVariantState2").Template().OfType<Border>())
                            {
                                Setters =
                                {
                                    new Setter(Border.BackgroundProperty, new ImmutableSolidColorBrush(0xFFF1707Au)),
                                }
                            },
                            new Style(x => x.Nesting().Class("ButtonVariantState2").Template().OfType<FontIcon>())
                            {
                                Setters =
                                {
                                    new Setter(FAIconElement.ForegroundProperty, new ImmutableSolidColorBrush(0xFFFFFFFFu)),
                                }
                            }
                        }
                    },
                    new Style(x => x.Nesting().Class(":pointerover"))
                    {
                        Setters =
                        {
                            new Setter(Visual.OpacityProperty, 0.5)
                        }
                    }
                }
            };
        }

        /// <summary>
        /// Called once per templated Button. It registers the icon in the given name scope, and the
        /// caller casts the returned Border to Control.
        /// </summary>
        public static object CreateBorderTemplate(IServiceProvider serviceProvider, INameScope nameScope)
        {
            // The Name and the registered name must stay identical, so that a lookup of the
            // template part "SymbolIcon" finds this instance.
            var symbolIcon = new FontIcon
            {
                Name = "SymbolIcon",
            };
            // Registering the icon makes it reachable by name from the templated Button's name
            // scope. Without this step, a lookup of that part returns nothing.
            nameScope.Register("SymbolIcon", symbolIcon);
            // The font is resolved again per instance and stored at Template priority instead of
            // as a local value. A local value would outrank style setters aimed at this icon.
            symbolIcon.SetValue(FontIcon.FontFamilyProperty, new StaticResourceExtension("SymbolThemeFontFamily").ProvideValue(serviceProvider), BindingPriority.Template);
            // The glyph mirrors the button's Content, so Content is expected to be the symbol's
            // text. For example, setting Content to a single symbol character renders that
            // character in the symbol font.
            symbolIcon[!FontIcon.GlyphProperty] = new TemplateBinding(ContentControl.ContentProperty);

            // The Border background tracks the Button's Background, and the state styles above
            // also target this Border. Both Viewbox dimensions bind to FontSize, so the icon
            // scales into a square. With the default FontSize of 14, it gets a 14 by 14 box inside
            // the 46-wide button.
            return new Border()
            {
                [!Border.BackgroundProperty] = new TemplateBinding(TemplatedControl.BackgroundProperty),
                Child = new Viewbox()
                {
                    [!Layoutable.WidthProperty] = new TemplateBinding(TemplatedControl.FontSizeProperty),
                    [!Layoutable.HeightProperty] = new TemplateBinding(TemplatedControl.FontSizeProperty),
                    Child = symbolIcon
                }
            };
        }
    }
}
