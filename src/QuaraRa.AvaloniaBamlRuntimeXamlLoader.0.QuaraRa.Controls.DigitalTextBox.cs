/*
 * Builds, in code, the visual tree of a control template for a spinner-style control. A
 * DataValidationErrors root wraps a Border, which holds a DockPanel with a right-docked vertical
 * stack of two repeat buttons and a ContentPresenter. Nearly every element mirrors properties of
 * the templated parent through TemplateBinding. Each element is opened with BeginInit, attached to
 * its parent, configured, and then closed with EndInit, so children are always finished before
 * their parents. Resources are resolved with StaticResourceExtension through the given service
 * provider, and ApplyResource decides whether each one is bound or set.
 */
using System;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.Presenters;
using Avalonia.Controls.Primitives;
using Avalonia.Data;
using Avalonia.Data.Converters;
using Avalonia.Layout;
using Avalonia.Markup.Xaml.MarkupExtensions;

public partial class ButtonThemeFactory
{
    private class DataValidationTemplateBuilder
    {
        /// <summary>
        /// Returns the finished DataValidationErrors root as an object, and registers named parts
        /// in the name scope along the way.
        /// </summary>
        public static object BuildTemplate(IServiceProvider serviceProvider)
        {
            // A null provider or a provider without an INameScope falls back to a fresh NameScope,
            // so registrations then land in a scope that no caller holds.
            var nameScope = serviceProvider?.GetService(typeof(INameScope)) as INameScope ?? new NameScope();

            var errors = new DataValidationErrors();
            // EndInit calls run in reverse order further down (content presenter, dock panel,
            // border, errors), which keeps every BeginInit matched innermost-first.
            errors.BeginInit();

            var border = new Border();
            border.BeginInit();
            errors.Content = border;
            border.Bind(Border.BackgroundProperty, new TemplateBinding(TemplatedControl.BackgroundProperty));
            border.Bind(Border.BorderBrushProperty, new TemplateBinding(TemplatedControl.BorderBrushProperty));
            border.Bind(Border.BorderThicknessProperty, new TemplateBinding(TemplatedControl.BorderThicknessProperty));
            border.Bind(Border.CornerRadiusProperty, new TemplateBinding(TemplatedControl.CornerRadiusProperty));
            // MinHeight is copied from the templated parent, so the whole frame cannot shrink
            // below the control's own minimum.
            border.Bind(Layoutable.MinHeightProperty, new TemplateBinding(Layoutable.MinHeightProperty));

            var dockpanel = new DockPanel();
            dockpanel.BeginInit();
            border.Child = dockpanel;

            var stackpanel = new StackPanel();
            stackpanel.BeginInit();
            dockpanel.Children.Add(stackpanel);
            stackpanel.Name = Strings.Lookup("");
            nameScope.Register(Strings.Lookup("@switchboard"), stackpanel);
            // The stack is docked right and the ContentPresenter is added after it, so with
            // DockPanel's default last-child fill the presenter takes the remaining width.
            stackpanel.SetValue(DockPanel.DockProperty, Dock.Right, BindingPriority.Template);
            stackpanel.SetValue(StackPanel.OrientationProperty, Orientation.Vertical, BindingPriority.Template);
            // The buttons appear only while the templated parent's ShowButtonSpinner is true, so
            // that parent is expected to be a ButtonSpinner.
            stackpanel.Bind(Visual.IsVisibleProperty, new TemplateBinding(ButtonSpinner.ShowButtonSpinnerProperty));

            // The up button is added first, so it sits above the down button in the vertical
            // stack.
            stackpanel.Children.Add(CreateSpinButton(serviceProvider, nameScope, Strings.Lookup("Up"), Strings.Lookup("PART_SpinUp")));
            stackpanel.Children.Add(CreateSpinButton(serviceProvider, nameScope, Strings.Lookup("Down"), Strings.Lookup("PART_SpinDown")));
            stackpanel.EndInit();

            var contentpresenter = new ContentPresenter();
            contentpresenter.BeginInit();
            dockpanel.Children.Add(contentpresenter);
            contentpresenter.Name = Strings.Lookup("");
            nameScope.Register(Strings.Lookup(""), contentpresenter);
            contentpresenter.SetValue(Grid.ColumnProperty, 1, BindingPriority.Template);
            contentpresenter.Bind(ContentPresenter.ContentTemplateProperty, new TemplateBinding(ContentControl.ContentTemplateProperty));
            contentpresenter.Bind(ContentPresenter.ContentProperty, new TemplateBinding(ContentControl.ContentProperty));
            contentpresenter.Bind(ContentPresenter.HorizontalContentAlignmentProperty, new TemplateBinding(ContentControl.HorizontalContentAlignmentProperty));
            contentpresenter.Bind(ContentPresenter.VerticalContentAlignmentProperty, new TemplateBinding(ContentControl.VerticalContentAlignmentProperty));
            contentpresenter.Bind(ContentPresenter.PaddingProperty, new TemplateBinding(TemplatedControl.PaddingProperty));
            contentpresenter.EndInit();

            dockpanel.EndInit();
            border.EndInit();
            errors.EndInit();
            return errors;
        }

        /// <summary>
        /// Gives the button its Name from the first string and registers it in the scope under the
        /// second string, so the two lookups can differ.
        /// </summary>
        private static RepeatButton CreateSpinButton(IServiceProvider serviceProvider, INameScope nameScope, string name, string registeredName)
        {
            var repeatbutton = new RepeatButton();
            repeatbutton.BeginInit();
            repeatbutton.Name = name;
            nameScope.Register(registeredName, repeatbutton);
            // The button's theme comes from a static resource, which may arrive as a binding or as
            // a plain value.
            ApplyResource(repeatbutton, StyledElement.ThemeProperty, new StaticResourceExtension(Strings.Lookup("")).ProvideValue(serviceProvider));
            repeatbutton.Bind(TemplatedControl.BackgroundProperty, new TemplateBinding(TemplatedControl.BackgroundProperty));
            repeatbutton.Bind(TemplatedControl.BorderBrushProperty, new TemplateBinding(TemplatedControl.BorderBrushProperty));
            var borderThickness = new TemplateBinding(TemplatedControl.BorderThicknessProperty);
            // The cast requires the resource to be an IValueConverter; any other type throws
            // InvalidCastException while the template is built.
            borderThickness.Converter = (IValueConverter)new StaticResourceExtension(Strings.Lookup("")).ProvideValue(serviceProvider);
            repeatbutton.Bind(TemplatedControl.BorderThicknessProperty, borderThickness);
            repeatbutton.SetValue(Layoutable.VerticalAlignmentProperty, VerticalAlignment.Stretch, BindingPriority.Template);
            repeatbutton.SetValue(ContentControl.VerticalContentAlignmentProperty, VerticalAlignment.Center, BindingPriority.Template);
            repeatbutton.Bind(TemplatedControl.ForegroundProperty, new TemplateBinding(TemplatedControl.ForegroundProperty));
            repeatbutton.Bind(TemplatedControl.FontSizeProperty, new TemplateBinding(TemplatedControl.FontSizeProperty));
            // Template-priority minimums give each button at least a 24 by 15 target around an 11
            // by 8 arrow icon.
            repeatbutton.SetValue(Layoutable.MinWidthProperty, 24d, BindingPriority.Template);
            repeatbutton.SetValue(Layoutable.MinHeightProperty, 15d, BindingPriority.Template);

            var arrowicon = new PathIcon();
            arrowicon.BeginInit();
            repeatbutton.Content = arrowicon;
            arrowicon.SetValue(Layoutable.WidthProperty, 11d, BindingPriority.Template);
            arrowicon.SetValue(Layoutable.HeightProperty, 8d, BindingPriority.Template);
            ApplyResource(arrowicon, PathIcon.DataProperty, new StaticResourceExtension(Strings.Lookup("")).ProvideValue(serviceProvider));
            arrowicon.EndInit();

            repeatbutton.EndInit();
            return repeatbutton;
        }

        /// <summary>
        /// A binding result is bound so it keeps tracking its source. Any other value is set at
        /// Template priority, like the other template values here, so a value the control's user
        /// sets locally takes precedence over it.
        /// </summary>
        private static void ApplyResource(AvaloniaObject target, AvaloniaProperty property, object value)
        {
            if (value is IBinding binding)
            {
                target.Bind(property, binding);
            }
            else
            {
                target.SetValue(property, value, BindingPriority.Template);
            }
        }
    }
}
