using Avalonia.Styling;

public partial class ButtonThemeFactory
{
    // The hyperlink, spinner and tip adorner styles select by class and part names that the strings table gives;
    // without them their selectors cannot be built, and those styles are left out.
    private static bool HiddenNamesResolve => !string.IsNullOrEmpty(Strings.Lookup(""));

    static partial void AddSimpleStyles(IServiceProvider serviceProvider, Styles styles)
    {
        styles.Add(BuildToolTipOffsetStyles(serviceProvider));
        if (HiddenNamesResolve)
        {
            styles.Add(BuildHyperlinkStyles(serviceProvider));
        }
    }

    static partial void AddMinimalStyles(IServiceProvider serviceProvider, Styles styles)
    {
        if (HiddenNamesResolve)
        {
            styles.Add(BuildSpinnerStyles(serviceProvider));
        }
        styles.Add(BuildImageViewStyles(serviceProvider));
    }

    static partial void AddCompositeStyles(IServiceProvider serviceProvider, Styles styles)
    {
        styles.Add(BuildRangeStyles(serviceProvider));
        if (HiddenNamesResolve)
        {
            styles.Add(BuildTipAdornerStyles(serviceProvider));
        }
    }

    static partial void AddEffectStyles(IServiceProvider serviceProvider, Styles styles)
    {
        styles.Add(BuildToolTipEffectStyles(serviceProvider));
    }
}
