/*
 * Builds a control tree in code for a templated colour-picker control. The tree is a horizontal
 * row holding a side column with settings and a preview, then a colour-space view, a picker
 * surface and a gradient bar. Fixed values are written at Template priority through the local Set
 * helper, and TemplateBinding ties element properties to properties on the templated parent, so
 * the panel follows the parent's state. Named elements go into the name scope from CreateStyles,
 * and the ElementName paths built later resolve against that same scope. The local functions
 * declared after the return are called from the body above them, and the method returns the root
 * panel as object.
 */
using System;
using System.Globalization;
using System.Numerics;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.Primitives;
using Avalonia.Data;
using Avalonia.Input;
using Avalonia.Layout;
using Avalonia.Markup.Xaml.MarkupExtensions;
using Avalonia.Markup.Xaml.MarkupExtensions.CompiledBindings;
using Avalonia.Media;
using Avalonia.Media.Immutable;

public partial class ButtonThemeFactory
{
    private partial class StylesLoader
    {
        /// <summary>
        /// Builds the colour picker panel template...
        /// </summary>
        public static object Build2(IServiceProvider serviceProvider)
        {
            // The context's NameScope is captured once and shared by Register and by every
            // ElementName binding path built below, so all name lookups go through one scope.
            var context = CreateStyles(serviceProvider);
            INameScope nameScope = context.NameScope;

            // Template priority lets a local value set on the element replace these defaults,
            // which a LocalValue-priority write would not allow.
            static void Set<T>(AvaloniaObject target, StyledProperty<T> property, T value) =>
                target.SetValue(property, value, BindingPriority.Template);

            // Unlike Set, this wrapper passes no priority, so the binding priority is whatever
            // target.Bind applies by default.
            static void Bind(AvaloniaObject target, AvaloniaProperty property, IBinding binding) =>
                target.Bind(property, binding);

            // Register sets Name on the element and also adds it to the shared scope, which is
            // what the ElementName paths search.
            void Register(StyledElement element, string name)
            {
                element.Name = name;
                nameScope.Register(name, element);
            }

            //Root panel...
            StackPanel root = new StackPanel();
            // Children are laid out left to right in the order they are added: side panel,
            // colour-space view, picker, gradient bar.
            Set(root, StackPanel.OrientationProperty, Orientation.Horizontal);

            //Left side: settings and preview...
            DockPanel sidePanel = new DockPanel();
            root.Children.Add(sidePanel);
            // The side column has a fixed width of 160 and takes its height from the templated
            // parent.
            Set(sidePanel, Layoutable.WidthProperty, 160d);
            Bind(sidePanel, Layoutable.HeightProperty, new TemplateBinding(Layoutable.HeightProperty));
            // With LastChildFill off, the bottom-docked preview keeps its natural height instead
            // of stretching, so any spare height sits between the settings and the preview.
            Set(sidePanel, DockPanel.LastChildFillProperty, false);

            StackPanel settingsPanel = new StackPanel();
            sidePanel.Children.Add(settingsPanel);
            Set(settingsPanel, StackPanel.OrientationProperty, Orientation.Vertical);
            Set(settingsPanel, DockPanel.DockProperty, Dock.Top);

            EnumComboBox<ColorSpaceKind> modeComboBox = new EnumComboBox<ColorSpaceKind>();
            settingsPanel.Children.Add(modeComboBox);
            Register(modeComboBox, Strings.Lookup(""));
            // The binding is two-way, so a selection in the combo box is written back to the
            // parent's PlacementProperty. The same property also drives DirectionProperty on the
            // colour-space view and on the picker.
            Bind(modeComboBox, EnumComboBox<ColorSpaceKind>.SelectedValueProperty,
                new TemplateBinding(RangeBase.PlacementProperty) { Mode = BindingMode.TwoWay });
            Set(modeComboBox, Layoutable.HorizontalAlignmentProperty, HorizontalAlignment.Stretch);
            Set(modeComboBox, Layoutable.MarginProperty, new Thickness(5d, 5d, 5d, 5d));

            //Component inputs...
            Grid componentsGrid = new Grid();
            settingsPanel.Children.Add(componentsGrid);
            // Four Auto rows hold the three component rows plus the optional fourth row; columns
            // are a 65-pixel label column and a star column for inputs.
            componentsGrid.RowDefinitions = new RowDefinitions
            {
                new RowDefinition(new GridLength(0d, GridUnitType.Auto)),
                new RowDefinition(new GridLength(0d, GridUnitType.Auto)),
                new RowDefinition(new GridLength(0d, GridUnitType.Auto)),
                new RowDefinition(new GridLength(0d, GridUnitType.Auto))
            };
            componentsGrid.ColumnDefinitions = new ColumnDefinitions
            {
                new ColumnDefinition(new GridLength(65d, GridUnitType.Pixel)),
                new ColumnDefinition(new GridLength(1d, GridUnitType.Star))
            };
            Set(componentsGrid, Layoutable.HorizontalAlignmentProperty, HorizontalAlignment.Stretch);

            // Each call places a radio button in column 0 and a numeric input in column 1 of the
            // given row.
            AddComponentRow(componentsGrid, 0, "R:");
            AddComponentRow(componentsGrid, 1, "G:");
            AddComponentRow(componentsGrid, 2, "B:");

            TextBlock extraLabel = new TextBlock();
            componentsGrid.Children.Add(extraLabel);
            Set(extraLabel, Grid.ColumnProperty, 0);
            Set(extraLabel, Grid.RowProperty, 3);
            // The fourth-row label, its input and the gradient bar all bind visibility to
            // IsCheckedProperty2, so they appear and disappear together.
            Bind(extraLabel, Visual.IsVisibleProperty, new TemplateBinding(RangeBase.IsCheckedProperty2));
            Set(extraLabel, Layoutable.HorizontalAlignmentProperty, HorizontalAlignment.Right);
            Set(extraLabel, Layoutable.VerticalAlignmentProperty, VerticalAlignment.Center);
            Set(extraLabel, Layoutable.MarginProperty, new Thickness(5d, 5d, 5d, 5d));
            extraLabel.Inlines!.Add(Strings.Lookup(""));

            NumericUpDown extraInput = new NumericUpDown();
            componentsGrid.Children.Add(extraInput);
            Register(extraInput, Strings.Lookup(""));
            // Parsing uses the invariant culture so the decimal separator does not depend on the
            // user's locale; decimal.Parse throws FormatException if a looked-up string is not a
            // number.
            Set(extraInput, NumericUpDown.MinimumProperty, decimal.Parse("0", CultureInfo.InvariantCulture));
            Set(extraInput, NumericUpDown.MaximumProperty, decimal.Parse(Strings.Lookup(""), CultureInfo.InvariantCulture));
            Set(extraInput, NumericUpDown.IncrementProperty, decimal.Parse("1", CultureInfo.InvariantCulture));
            Set(extraInput, NumericUpDown.ValueProperty, (decimal?)decimal.Parse(Strings.Lookup(""), CultureInfo.InvariantCulture));
            Set(extraInput, NumericUpDown.FormatStringProperty, Strings.Lookup(""));
            Bind(extraInput, Visual.IsVisibleProperty, new TemplateBinding(RangeBase.IsCheckedProperty2));
            Set(extraInput, Layoutable.HorizontalAlignmentProperty, HorizontalAlignment.Stretch);
            Set(extraInput, Grid.ColumnProperty, 1);
            Set(extraInput, Grid.RowProperty, 3);
            Set(extraInput, Layoutable.MarginProperty, new Thickness(5d, 5d, 5d, 5d));
            // With clipping on, typed values outside the minimum and maximum set above are brought
            // back into range.
            Set(extraInput, NumericUpDown.ClipValueToMinMaxProperty, true);
            Set(extraInput, NumericUpDown.AllowSpinProperty, true);

            ToggleSwitch toggleSwitch = new ToggleSwitch();
            settingsPanel.Children.Add(toggleSwitch);
            Register(toggleSwitch, Strings.Lookup(""));
            // RightToLeft mirrors the switch's internal layout, so the knob and its on/off text
            // trade sides; combined with right alignment it hugs the right edge.
            Set(toggleSwitch, Visual.FlowDirectionProperty, FlowDirection.RightToLeft);
            Set(toggleSwitch, ToggleSwitch.OffContentProperty, (object?)Strings.Lookup(""));
            Set(toggleSwitch, ToggleSwitch.OnContentProperty, (object?)Strings.Lookup(""));
            Set(toggleSwitch, Layoutable.HorizontalAlignmentProperty, HorizontalAlignment.Right);
            Set(toggleSwitch, Layoutable.MarginProperty, new Thickness(0d, 0d, 5d, 0d));
            // The binding is two-way to the parent's IsOpenProperty, which also feeds
            // SwapAxesProperty on the colour-space view, so flipping the switch swaps that view's
            // axes.
            Bind(toggleSwitch, ToggleButton.IsCheckedProperty,
                new TemplateBinding(RangeBase.IsOpenProperty) { Mode = BindingMode.TwoWay });
            // IsThreeState is off, so IsChecked stays true or false and never writes null back
            // through the two-way binding.
            Set(toggleSwitch, ToggleButton.IsThreeStateProperty, false);

            //Colour preview...
            Border previewBorder = new Border();
            sidePanel.Children.Add(previewBorder);
            Register(previewBorder, Strings.Lookup(""));
            // The whole preview block is shown only while the parent's IsPressedProperty is true.
            Bind(previewBorder, Visual.IsVisibleProperty, new TemplateBinding(RangeBase.IsPressedProperty));
            Set(previewBorder, DockPanel.DockProperty, Dock.Bottom);
            Set(previewBorder, Layoutable.MarginProperty, new Thickness(5d, 5d, 5d, 5d));
            Set(previewBorder, Border.BorderBrushProperty, (IBrush?)new ImmutableSolidColorBrush(Colors.Black));
            // A tiled image brush sits behind the swatches, so translucent colours show over it
            // rather than over a flat fill.
            Set(previewBorder, Border.BackgroundProperty, (IBrush?)ImageResources.TiledImageBrush);
            Set(previewBorder, Border.BorderThicknessProperty, new Thickness(1d, 1d, 1d, 1d));
            Set(previewBorder, Border.CornerRadiusProperty, new CornerRadius(3d, 3d, 3d, 3d));

            DockPanel previewPanel = new DockPanel();
            previewBorder.Child = previewPanel;
            // ClipToBounds keeps swatch drawing inside the panel's rectangle. LastChildFill lets
            // the current swatch, added last, take whatever width the left-docked original swatch
            // leaves.
            Set(previewPanel, Visual.ClipToBoundsProperty, true);
            Set(previewPanel, DockPanel.LastChildFillProperty, true);

            //Original colour swatch...
            Border originalSwatch = new Border();
            previewPanel.Children.Add(originalSwatch);
            Register(originalSwatch, Strings.Lookup(""));
            // The original swatch's visibility is derived from the parent's Extent through
            // NotNullConverter.
            Bind(originalSwatch, Visual.IsVisibleProperty,
                new TemplateBinding(RangeBase.ExtentProperty) { Converter = NotNullConverter.Instance });
            // The path reads the templated parent's Extent, then its colour member through an INPC
            // accessor, so a change notified inside Extent updates the brush as well as a
            // replacement of Extent itself.
            Bind(originalSwatch, Border.BackgroundProperty,
                new CompiledBindingExtension(CreateExtentColorPath()) { Converter = SolidBrushConverter.Instance });
            Set(originalSwatch, Layoutable.HeightProperty, 50d);
            Set(originalSwatch, Layoutable.HorizontalAlignmentProperty, HorizontalAlignment.Stretch);
            // Docked left with a minimum width of 75, the original swatch keeps at least 75
            // pixels; in a 150-pixel-wide panel the current swatch gets the remaining 75 or less.
            Set(originalSwatch, Layoutable.MinWidthProperty, 75d);
            Set(originalSwatch, DockPanel.DockProperty, Dock.Left);

            TextBlock originalText = new TextBlock();
            originalSwatch.Child = originalText;
            Register(originalText, Strings.Lookup(""));
            // The shared helper gives both swatch labels the same centring, underline and hand
            // cursor.
            SetSwatchText(originalText);
            // The text colour comes from the same Extent colour as the swatch background, passed
            // through SolidBrushConverter2 with ColorAdjustment.Invert, so it is derived from the
            // colour it sits on.
            Bind(originalText, TextBlock.ForegroundProperty,
                new CompiledBindingExtension(CreateExtentColorPath())
                {
                    Converter = SolidBrushConverter2.Instance,
                    ConverterParameter = ColorAdjustment.Invert
                });
            Set(originalText, ToolTip.TipProperty, (object?)Strings.Lookup(""));
            originalText.Inlines!.Add(Strings.Lookup(""));

            //Current colour swatch...
            Border currentSwatch = new Border();
            previewPanel.Children.Add(currentSwatch);
            Register(currentSwatch, Strings.Lookup(""));
            // The current swatch sets no Dock value; as the last child it fills the rest of the
            // panel. A plain TemplateBinding is enough because AmountProperty sits directly on the
            // parent, while the original colour is nested inside Extent.
            Bind(currentSwatch, Border.BackgroundProperty,
                new TemplateBinding(RangeBase.AmountProperty) { Converter = SolidBrushConverter.Instance });
            Set(currentSwatch, Layoutable.HeightProperty, 50d);
            Set(currentSwatch, Layoutable.HorizontalAlignmentProperty, HorizontalAlignment.Stretch);

            TextBlock currentText = new TextBlock();
            currentSwatch.Child = currentText;
            Register(currentText, Strings.Lookup(""));
            SetSwatchText(currentText);
            // The foreground uses the same converter and Invert parameter as the original swatch's
            // text, applied to AmountProperty instead.
            Bind(currentText, TextBlock.ForegroundProperty,
                new TemplateBinding(RangeBase.AmountProperty)
                {
                    Converter = SolidBrushConverter2.Instance,
                    ConverterParameter = ColorAdjustment.Invert
                });
            Set(currentText, ToolTip.TipProperty, (object?)Strings.Lookup(""));
            currentText.Inlines!.Add(Strings.Lookup(""));

            //Colour space view...
            ColorSpaceView colorSpaceView = new ColorSpaceView();
            root.Children.Add(colorSpaceView);
            Register(colorSpaceView, Strings.Lookup(""));
            // Orientation is assigned directly, which is a LocalValue write and outranks the
            // Template-priority values set through Set.
            colorSpaceView.Orientation = ResizeCursor.Vertical;
            Set(colorSpaceView, Layoutable.VerticalAlignmentProperty, VerticalAlignment.Stretch);
            Set(colorSpaceView, Layoutable.WidthProperty, 46d);
            // The path finds an element by name in nameScope at runtime and reads its
            // ValueControl<Vector2>.ValueProperty. The named element must exist in that scope and
            // expose that property, or the binding has no source.
            Bind(colorSpaceView, ColorSpaceView.ComponentsProperty,
                new CompiledBindingExtension(new CompiledBindingPathBuilder(1)
                    .ElementName(nameScope, Strings.Lookup(""))
                    .Property(ValueControl<Vector2>.ValueProperty, PropertyInfoAccessorFactory.CreateAvaloniaPropertyAccessor)
                    .Build()));
            Bind(colorSpaceView, Layoutable.HeightProperty, new TemplateBinding(Layoutable.HeightProperty));
            Bind(colorSpaceView, InteractiveControl.DirectionProperty, new TemplateBinding(RangeBase.PlacementProperty));
            // SwapAxes follows IsOpenProperty, which the toggle switch writes through its two-way
            // binding.
            Bind(colorSpaceView, ColorSpaceView.SwapAxesProperty, new TemplateBinding(RangeBase.IsOpenProperty));

            //Colour picker...
            ColorPicker colorPicker = new ColorPicker();
            root.Children.Add(colorPicker);
            Register(colorPicker, Strings.Lookup(""));
            // Component is fed from the float ValueProperty of an element looked up by name in the
            // shared scope, in the same way as the colour-space view's Components.
            Bind(colorPicker, ColorPicker.ComponentProperty,
                new CompiledBindingExtension(new CompiledBindingPathBuilder(1)
                    .ElementName(nameScope, Strings.Lookup(""))
                    .Property(ValueControl<float>.ValueProperty, PropertyInfoAccessorFactory.CreateAvaloniaPropertyAccessor)
                    .Build()));
            Bind(colorPicker, InteractiveControl.DirectionProperty, new TemplateBinding(RangeBase.PlacementProperty));
            Set(colorPicker, Layoutable.MinWidthProperty, 200d);
            Set(colorPicker, Layoutable.MinHeightProperty, 200d);
            // Width is bound to the picker's own Bounds.Height, so the surface stays square. For
            // example, an arranged height of 240 yields a width of 240. MinWidth and MinHeight
            // keep both sides at 200 or more.
            Bind(colorPicker, Layoutable.WidthProperty,
                new CompiledBindingExtension(new CompiledBindingPathBuilder(1)
                    .Self()
                    .Property(Visual.BoundsProperty, PropertyInfoAccessorFactory.CreateAvaloniaPropertyAccessor)
                    .Property(BindingPaths.BoundsHeight(), PropertyInfoAccessorFactory.CreateInpcPropertyAccessor)
                    .Build()));
            Set(colorPicker, Layoutable.MarginProperty, new Thickness(4d, 3d, 4d, 5d));

            //Gradient bar...
            GradientBar gradientBar = new GradientBar();
            root.Children.Add(gradientBar);
            Register(gradientBar, Strings.Lookup(""));
            // The gradient bar is sized like the colour-space view: vertical, 46 wide, stretched,
            // and as tall as the templated parent.
            gradientBar.Orientation = ResizeCursor.Vertical;
            Set(gradientBar, Layoutable.VerticalAlignmentProperty, VerticalAlignment.Stretch);
            Set(gradientBar, Layoutable.WidthProperty, 46d);
            Bind(gradientBar, Layoutable.HeightProperty, new TemplateBinding(Layoutable.HeightProperty));
            Bind(gradientBar, Visual.IsVisibleProperty, new TemplateBinding(RangeBase.IsCheckedProperty2));
            // The initial value of 1 is a local assignment, so it outranks Template-priority
            // values until something else writes Value.
            gradientBar.Value = 1f;

            // The caller receives only the root; named elements stay reachable through the name
            // scope from the context.
            return root;

            // This local function captures Register and, through it, nameScope, which is why it is
            // not static. Radio buttons without a GroupName share the grid as their parent, so
            // choosing one component unchecks the others.
            void AddComponentRow(Grid grid, int row, string label)
            {
                RadioButton radioButton = new RadioButton();
                grid.Children.Add(radioButton);
                Register(radioButton, Strings.Lookup(""));
                Set(radioButton, Grid.ColumnProperty, 0);
                Set(radioButton, Grid.RowProperty, row);
                // The label text such as "R:" becomes the radio button's content and is
                // right-aligned next to the input.
                Set(radioButton, ContentControl.ContentProperty, (object?)label);
                Set(radioButton, ContentControl.HorizontalContentAlignmentProperty, HorizontalAlignment.Right);
                Set(radioButton, Layoutable.HorizontalAlignmentProperty, HorizontalAlignment.Stretch);
                Set(radioButton, Layoutable.MarginProperty, new Thickness(8d, 5d, 5d, 5d));

                NumericUpDown input = new NumericUpDown();
                grid.Children.Add(input);
                Register(input, Strings.Lookup(""));
                Set(input, Layoutable.HorizontalAlignmentProperty, HorizontalAlignment.Stretch);
                Set(input, Grid.ColumnProperty, 1);
                Set(input, Grid.RowProperty, row);
                Set(input, Layoutable.MarginProperty, new Thickness(5d, 5d, 5d, 5d));
                // No minimum or maximum is set on these inputs here, so clipping uses whatever
                // limits NumericUpDown already has.
                Set(input, NumericUpDown.ClipValueToMinMaxProperty, true);
                Set(input, NumericUpDown.AllowSpinProperty, true);
            }

            // This function stays static because it uses only the static Set helper and captures
            // nothing.
            static void SetSwatchText(TextBlock textBlock)
            {
                Set(textBlock, Layoutable.HorizontalAlignmentProperty, HorizontalAlignment.Stretch);
                Set(textBlock, Layoutable.VerticalAlignmentProperty, VerticalAlignment.Center);
                Set(textBlock, TextBlock.TextAlignmentProperty, TextAlignment.Center);
                Set(textBlock, TextBlock.TextDecorationsProperty, (TextDecorationCollection?)TextDecorations.Underline);
                Set(textBlock, InputElement.CursorProperty, (Cursor?)new Cursor(StandardCursorType.Hand));
            }

            // Each call builds a fresh path from the templated parent through Extent to its colour
            // member. The swatch background and its text get separate path instances over the same
            // data.
            static CompiledBindingPath CreateExtentColorPath() =>
                new CompiledBindingPathBuilder(1)
                    .TemplatedParent()
                    .Property(RangeBase.ExtentProperty, PropertyInfoAccessorFactory.CreateAvaloniaPropertyAccessor)
                    .Property(BindingPaths.ExtentColor(), PropertyInfoAccessorFactory.CreateInpcPropertyAccessor)
                    .Build();
        }
    }
}
