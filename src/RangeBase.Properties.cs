using Avalonia;

/// <summary>
/// The direct properties that <see cref="RangeBase"/>'s static constructor registers and its template binds.
/// </summary>
public partial class RangeBase
{
    public static readonly DirectProperty<RangeBase, ColorSpaceKind> PlacementProperty;

    public static readonly DirectProperty<RangeBase, bool> IsCheckedProperty2;

    public static readonly DirectProperty<RangeBase, bool> IsPressedProperty;

    public static readonly DirectProperty<RangeBase, bool> IsOpenProperty;

    public static readonly DirectProperty<RangeBase, ColorValue?> ExtentProperty;

    public static readonly DirectProperty<RangeBase, RgbColor> OffsetProperty;

    public static readonly DirectProperty<RangeBase, ColorValue> AmountProperty;
}
