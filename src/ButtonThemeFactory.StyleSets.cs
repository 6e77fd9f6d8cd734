using Avalonia.Styling;

public partial class ButtonThemeFactory
{
    static partial void AddSimpleStyles(IServiceProvider serviceProvider, Styles styles)
    {
        styles.Add(BuildToolTipOffsetStyles(serviceProvider));
        styles.Add(BuildHyperlinkStyles(serviceProvider));
    }

    static partial void AddMinimalStyles(IServiceProvider serviceProvider, Styles styles)
    {
        styles.Add(BuildSpinnerStyles(serviceProvider));
        styles.Add(BuildImageViewStyles(serviceProvider));
    }

    static partial void AddCompositeStyles(IServiceProvider serviceProvider, Styles styles)
    {
        styles.Add(BuildRangeStyles(serviceProvider));
        styles.Add(BuildTipAdornerStyles(serviceProvider));
    }

    static partial void AddEffectStyles(IServiceProvider serviceProvider, Styles styles)
    {
        styles.Add(BuildToolTipEffectStyles(serviceProvider));
    }
}
