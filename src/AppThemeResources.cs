/*
 * Writes application-wide resources for fonts, standard spacing, icon size and corner shape, and
 * sets the requested theme variant, from settings enums and a FontContext. Each method stores
 * values in Application.Resources under string keys, so styles that look up those keys pick up the
 * new values. The two font entry points both forward to the private ApplySettings, which fills the
 * size, family, weight, style and decoration entries in turn.
 */
using Avalonia;
using Avalonia.Media;
using Avalonia.Styling;

public static class AppThemeResources
{
    /// <inheritdoc cref="ApplySettings(Application, FontContext, string, string, string, string, string)"/>
    public static void ApplyDefaultFonts(this Application target, FontContext settings)
    {
        target.ApplySettings(settings, "", "", "", "", "");
    }

    /// <inheritdoc cref="ApplySettings(Application, FontContext, string, string, string, string, string)"/>
    public static void ApplyAlternateFonts(this Application target, FontContext settings)
    {
        target.ApplySettings(settings, "", "", "", "", "");
    }

    /// <summary>
    /// 应用程序UI主题样式、字体设置。
    /// </summary>
    private static void ApplySettings(this Application target, FontContext settings, string fontSize, string fontFamily, string fontWeight, string fontStyle, string textDecoration)
    {
        var size = settings.FontSize.RoundToPixels(default, default, default);
        target.Resources[fontSize] = size;

        var familyString = settings.FontFamily.Name;
        // An empty family name selects FontFamily.Default; any other name is looked up in
        // TextStyleHelpers.FontFamilies.
        target.Resources[fontFamily] = (StringExtensions.IsEmpty(familyString) ? FontFamily.Default : TextStyleHelpers.FontFamilies[familyString]);

        // One FontStyle value is split into separate weight, style, underline and strike-through
        // parts, so each can go into its own resource.
        TextStyleHelpers.GetFontAttributes(settings.FontStyle, out var weight, out var style, out var underline, out var through);
        target.Resources[fontWeight] = weight;
        target.Resources[fontStyle] = style;

        // The decoration resource is written only when at least one decoration exists; otherwise
        // any earlier value under that key stays as it was.
        if (underline != null || through != null)
        {
            var decorations = new TextDecorationCollection();

            CollectionExtensions2.AddNonNullRange<TextDecoration>(decorations, [underline, through]);
            target.Resources[textDecoration] = decorations;
        }
    }

    /// <summary>
    /// 应用程序标准边距设置。
    /// </summary>
    public static void ApplySpacingResource(this Application target, SlotKind settings)
    {
        // Any value outside the five named sizes falls back to the medium thickness of 5.
        var thickness = settings switch
        {
            SlotKind.Small => AlignmentHelper.StandardThicknessSmall,
            SlotKind.Medium_Small => AlignmentHelper.StandardThicknessMediumSmall,
            SlotKind.Medium => AlignmentHelper.StandardThicknessMedium,
            SlotKind.Medium_Large => AlignmentHelper.StandardThicknessMediumLarge,
            SlotKind.Large => AlignmentHelper.StandardThicknessLarge,
            _ => AlignmentHelper.StandardThicknessMedium,
        };
        // nameof(settings) gives the parameter name, so the key is the literal string
        // "settingsStandard".
        target.Resources[$"{nameof(settings)}Standard"] = thickness;
    }

    /// <summary>
    /// 应用程序图标大小设置。
    /// </summary>
    public static void ApplyRadiusResources(this Application target, SlotKind settings)
    {
        // Unnamed values fall back to 24, the Medium_Small size, not to the Medium size of 32.
        var size = settings switch
        {
            SlotKind.Small => 16d,
            SlotKind.Medium_Small => 24d,
            SlotKind.Medium => 32d,
            SlotKind.Medium_Large => 40d,
            SlotKind.Large => 48d,
            _ => 24d
        };
        var halfSize = size * 0.5;

        target.Resources["ActualCornerRadiusStandard"] = new CornerRadius(halfSize);
        // The ellipse is inset 1 unit on each side: for Medium, size 32 gives a rectangle at (1,1)
        // with width and height 30 and a centre at (16,16), matching the corner radius of 16.
        target.Resources["EllipseGeometryStandard"] = new EllipseGeometry(new(1, 1, size - 2, size - 2)) { Center = new(halfSize, halfSize) };
        target.Resources["ActualIconSizeNumber"] = size;
    }

    /// <summary>
    /// 应用主题
    /// </summary>
    /// <param name="target"></param>
    /// <param name="settings"></param>
    public static void ApplyThemeVariant(this Application target, HeaderStyleSettings settings)
    {
        // Any value other than Light or Dark requests ThemeVariant.Default, leaving the choice to
        // the platform.
        target.RequestedThemeVariant = settings switch
        {
            HeaderStyleSettings.Light => ThemeVariant.Light,
            HeaderStyleSettings.Dark => ThemeVariant.Dark,
            _ => ThemeVariant.Default,
        };
    }
}
