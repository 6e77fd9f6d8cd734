/*
 * Combo boxes whose item list is generated rather than assigned. ComboBoxBase holds the filter,
 * alignment, density and orientation settings and rebuilds the items whenever one of them actually
 * changes. A rebuild runs BeginInit then EndInit: BeginInit clears Items and calls the abstract
 * RebuildItems, and the isInitializing flag suppresses nested rebuilds and notifications in
 * between. EnumComboBoxBase fills the items from an EnumItemsView over an enum type. EnumComboBox
 * exposes the selected enum value as a bindable property kept in step with SelectedIndex and
 * SelectedItem.
 */
using System;
using System.Text.Json.Serialization;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.Primitives;
using Avalonia.Data;

public abstract class ComboBoxBase : ComboBox
{
    public static readonly DirectProperty<ComboBoxBase, string?> FilterProperty;
    public static readonly DirectProperty<ComboBoxBase, BorderAttribute.Alignment> PrimaryAlignmentProperty;
    public static readonly DirectProperty<ComboBoxBase, BorderAttribute.Alignment> SecondaryAlignmentProperty;
    public static readonly DirectProperty<ComboBoxBase, ErrorInfo> HeaderTextProperty;
    public static readonly DirectProperty<ComboBoxBase, Selection> DensityProperty;
    public static readonly DirectProperty<ComboBoxBase, ItemOrientation> OrientationProperty;

    protected string? filter;
    protected BorderAttribute.Alignment primaryAlignment;
    protected BorderAttribute.Alignment secondaryAlignment;
    protected ErrorInfo headerText;
    protected Selection density;
    protected ItemOrientation orientation;
    /// <summary>
    /// True between BeginInit and EndInit; InvalidateItems and EnumComboBox check it to skip work
    /// during a rebuild.
    /// </summary>
    protected bool isInitializing;

    static ComboBoxBase()
    {
        FilterProperty = AvaloniaProperty.RegisterDirect<ComboBoxBase, string?>(nameof(Filter), o => o.Filter, (o, v) => o.Filter = v, null, BindingMode.OneWay);
        PrimaryAlignmentProperty = AvaloniaProperty.RegisterDirect<ComboBoxBase, BorderAttribute.Alignment>(nameof(PrimaryAlignment), o => o.PrimaryAlignment, (o, v) => o.PrimaryAlignment = v, BorderAttribute.Alignment.None, BindingMode.OneWay);
        SecondaryAlignmentProperty = AvaloniaProperty.RegisterDirect<ComboBoxBase, BorderAttribute.Alignment>(nameof(SecondaryAlignment), o => o.SecondaryAlignment, (o, v) => o.SecondaryAlignment = v, BorderAttribute.Alignment.None, BindingMode.OneWay);
        HeaderTextProperty = AvaloniaProperty.RegisterDirect<ComboBoxBase, ErrorInfo>(nameof(HeaderText), o => o.HeaderText, null, default!, BindingMode.OneWay);
        DensityProperty = AvaloniaProperty.RegisterDirect<ComboBoxBase, Selection>(nameof(Density), o => o.Density, (o, v) => o.Density = v, global::Selection.None, BindingMode.OneWay);
        OrientationProperty = AvaloniaProperty.RegisterDirect<ComboBoxBase, ItemOrientation>(nameof(Orientation), o => o.Orientation, (o, v) => o.Orientation = v, ItemOrientation.Default, BindingMode.OneWay);
    }

    /// <summary>
    /// The instance defaults differ from the registered defaults: alignments Start and End, density
    /// All and vertical orientation.
    /// </summary>
    public ComboBoxBase()
    {
        primaryAlignment = BorderAttribute.Alignment.Start;
        secondaryAlignment = BorderAttribute.Alignment.End;
        headerText = ErrorInfo.FromCode("");
        density = global::Selection.All;
        orientation = ItemOrientation.Vertical;
        IsTextSearchEnabled = false;
    }

    /// <summary>
    /// Sealed, so every derived combo box uses the ComboBox style and template.
    /// </summary>
    protected sealed override Type StyleKeyOverride => typeof(ComboBox);

    [JsonPropertyName(nameof(Filter))]
    public string? Filter
    {
        get => filter;
        set
        {
            // SetAndRaise returns true only for a differing value, so assigning the same filter
            // again does not rebuild the items.
            if (SetAndRaise(FilterProperty, ref filter, value))
            {
                InvalidateItems();
            }
        }
    }

    [JsonPropertyName(nameof(PrimaryAlignment))]
    public BorderAttribute.Alignment PrimaryAlignment
    {
        get => primaryAlignment;
        set
        {
            if (SetAndRaise(PrimaryAlignmentProperty, ref primaryAlignment, value))
            {
                InvalidateItems();
            }
        }
    }

    [JsonPropertyName(nameof(SecondaryAlignment))]
    public BorderAttribute.Alignment SecondaryAlignment
    {
        get => secondaryAlignment;
        set
        {
            if (SetAndRaise(SecondaryAlignmentProperty, ref secondaryAlignment, value))
            {
                InvalidateItems();
            }
        }
    }

    /// <summary>
    /// Bindings can only read this property because its registration has no setter; only derived
    /// classes update it.
    /// </summary>
    protected ErrorInfo HeaderText
    {
        get => headerText;
        set => SetAndRaise(HeaderTextProperty, ref headerText, value);
    }

    [JsonPropertyName(nameof(Density))]
    public Selection Density
    {
        get => density;
        set
        {
            if (SetAndRaise(DensityProperty, ref density, value))
            {
                InvalidateItems();
            }
        }
    }

    [JsonPropertyName(nameof(Orientation))]
    public ItemOrientation Orientation
    {
        get => orientation;
        set
        {
            if (SetAndRaise(OrientationProperty, ref orientation, value))
            {
                InvalidateItems();
            }
        }
    }

    /// <summary>
    /// Existing items are cleared before RebuildItems, so the list reflects only the current
    /// settings.
    /// </summary>
    public sealed override void BeginInit()
    {
        isInitializing = true;
        base.BeginInit();
        if (Items.Count > 0)
        {
            Items.Clear();
        }
        RebuildItems();
    }

    public sealed override void EndInit()
    {
        base.EndInit();
        isInitializing = false;
    }

    protected abstract void RebuildItems();

    /// <summary>
    /// Changes made while isInitializing is true are skipped, including any made by RebuildItems
    /// itself, which also keeps BeginInit from re-entering.
    /// </summary>
    protected void InvalidateItems()
    {
        if (isInitializing)
        {
            return;
        }
        BeginInit();
        EndInit();
    }
}

public abstract class EnumComboBoxBase<T> : ComboBoxBase, IValueBinding<T>, IValueAccess<T>, IEquatableValue<T>
    where T : struct, Enum
{
    protected EnumItemsView<T>? itemsView;
    protected T selectedValue;

    public event EventHandler<EventArgs>? SelectionChanged;

    public abstract T SelectedValue { get; set; }

    /// <summary>
    /// True when any setting departs from the plain layout: a non-empty filter, alignments other
    /// than Start and End, or density None. Any other density on its own keeps the default source.
    /// </summary>
    protected bool UsesCustomItems => !StringExtensions.IsEmpty(Filter)
        || PrimaryAlignment != BorderAttribute.Alignment.Start
        || SecondaryAlignment != BorderAttribute.Alignment.End
        || Density == global::Selection.None
        ;

    protected override void RebuildItems()
    {
        EnumItemsView<T> view;
        // The plain layout shares EnumItemSource<T>.Default; custom settings build a new source
        // from the alignments and filter, with the density applied.
        if (!UsesCustomItems)
        {
            view = new EnumItemsView<T>(EnumItemSource<T>.Default)
            {
                ItemSelector = c => c,
                Orientation = Orientation
            };
        }
        else
        {
            var source = new EnumItemSource<T>(new EnumItemFormat<T>(PrimaryAlignment, SecondaryAlignment, Filter), Array.Empty<T>())
            {
                Density = Density
            };
            view = new EnumItemsView<T>(source)
            {
                ItemSelector = c => c,
                Orientation = Orientation
            };
        }
        itemsView = view;
        itemsView.FillItems(Items, null);
    }

    /// <summary>
    /// Prefers the text of the selected TaggedText&lt;T&gt; item and falls back to the enum name
    /// from ToString.
    /// </summary>
    protected virtual ErrorInfo ComputeSelectedText()
    {
        var item = SelectedItem as TaggedText<T>;
        return ErrorInfo.FromCode(item is not null ? item.Text : SelectedValue.ToString());
    }

    /// <summary>
    /// A null args is replaced with EventArgs.Empty before SelectionChanged is raised.
    /// </summary>
    protected void UpdateSelectedText(EventArgs? args = default)
    {
        HeaderText = ComputeSelectedText();
        SelectionChanged?.Invoke(this, args ?? EventArgs.Empty);
    }
}

public sealed class EnumComboBox<T> : EnumComboBoxBase<T>
    where T : struct, Enum
{
    public static readonly DirectProperty<EnumComboBox<T>, T> SelectedValueProperty;

    static EnumComboBox()
    {
        SelectedValueProperty = AvaloniaProperty.RegisterDirect<EnumComboBox<T>, T>(nameof(SelectedValue), o => o.SelectedValue, (o, v) => o.SelectedValue = v, default, BindingMode.OneWay);
    }

    /// <summary>
    /// Partial replaces the All set by the base constructor, and every instance shares one item
    /// template.
    /// </summary>
    public EnumComboBox()
    {
        density = global::Selection.Partial;
        ItemTemplate = DefaultItemTemplate.Shared;
        SelectionMode = Avalonia.Controls.SelectionMode.AlwaysSelected;
    }

    [JsonPropertyName(nameof(SelectedValue))]
    public override T SelectedValue
    {
        get
        {
            // Reads through the current view at SelectedIndex and refreshes the selectedValue
            // cache; with no view it yields default.
            var view = itemsView;
            T value = view is null ? default : view.GetValue(SelectedIndex, default);
            selectedValue = value;
            return value;
        }
        set
        {
            // The comparison is against the cached value, so a value that FlagHelper.AreEqual
            // judges equal changes nothing.
            if (FlagHelper.AreEqual(selectedValue, value))
            {
                return;
            }

            var oldValue = selectedValue;
            selectedValue = value;

            // A value missing from the view, or no view at all, gives index -1, which clears the
            // selection.
            SelectedIndex = itemsView?.IndexOf(value, -1) ?? -1;
            if (!isInitializing)
            {
                RaisePropertyChanged(SelectedValueProperty, oldValue, value);
            }
        }
    }

    protected override void OnPropertyChanged(AvaloniaPropertyChangedEventArgs change)
    {
        base.OnPropertyChanged(change);

        if (isInitializing)
        {
            return;
        }

        // The old value is read from the cache before the SelectedValue getter overwrites it;
        // swapping these two reads would report the new value as both old and new.
        if (change.Property == SelectingItemsControl.SelectedItemProperty)
        {
            UpdateSelectedText();
            var oldValue = selectedValue;
            var newValue = SelectedValue;
            RaisePropertyChanged(SelectedValueProperty, oldValue, newValue);
        }
    }

    public sealed class DefaultItemTemplate : TextBlockTemplate<T>
    {
        /// <summary>
        /// One template instance serves every EnumComboBox&lt;T&gt; with the same T; Thickness(-1,
        /// -1) sets -1 on the left and right and -1 on the top and bottom.
        /// </summary>
        private static readonly DefaultItemTemplate sharedInstance = new() { TextMargin = new Thickness(-1, -1) };

        public static DefaultItemTemplate Shared => sharedInstance;
    }
}
