/*
 * Turns the program's font descriptors, inline style flags and alignment values into Avalonia text
 * settings and applies them to a TextBlock. Font names are looked up in a table built with an
 * ordinal case-insensitive comparer and a factory that parses each name. ApplyTextStyle resolves
 * the family through ResolveFontFamily, sets size and alignment directly, and hands the style
 * flags to ApplyTextDecorations. That method uses GetFontAttributes to derive weight, slant and
 * the shared decoration objects.
 */
using Avalonia.Controls;
using Avalonia.Media;
using System;
using System.Runtime.CompilerServices;
using QuaraRa.Shared;

/// <summary>
/// 文本样式转换工具
/// </summary>
public static  class TextStyleHelpers
{
    // ==================== 字体系统（纯 Avalonia）====================

    /// <summary>
    /// 字体映射表
    /// </summary>
    internal static readonly StandardDictionary<string, Avalonia.Media.FontFamily> FontFamilies = new(name =>
    {
        Avalonia.Media.FontFamily? family = null;
        // An empty name maps to the default family; a name that Parse rejects throws, the
        // exception is swallowed and family stays null.
        try { family = StringExtensions.IsEmpty(name) ? Avalonia.Media.FontFamily.Default : Avalonia.Media.FontFamily.Parse(name); } catch { }
        // A null entry is what lets ResolveFontFamily fall back to its argument and then to
        // FontFamily.Default.
        return family;
    }, StringComparer.OrdinalIgnoreCase);

    /// <summary>
    /// 解析字体名称
    /// </summary>
    public static Avalonia.Media.FontFamily ResolveFontFamily(FontDescriptor descriptor, Avalonia.Media.FontFamily? fallback = null)
        => FontFamilies[FontDescriptor.GetFamilyName(descriptor)] ?? fallback ?? Avalonia.Media.FontFamily.Default;

    // ==================== 文本对齐 ====================

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static Avalonia.Media.TextAlignment ToTextAlignment(LineGlyph alignment) => alignment switch
    {
        LineGlyph.Center => Avalonia.Media.TextAlignment.Center,
        LineGlyph.Right => Avalonia.Media.TextAlignment.Right,
        LineGlyph.Justify => Avalonia.Media.TextAlignment.Justify,
        _ => Avalonia.Media.TextAlignment.Left
    };

    // ==================== 字体样式 ====================

    /// <summary>
    /// 装饰线缓存
    /// </summary>
    public static class TextDecorations2
    {
        /// <summary>
        /// Single shared instances, so every TextBlock that asks for underline or strikethrough
        /// receives the same decoration object.
        /// </summary>
        public static readonly Avalonia.Media.TextDecoration Underline2 = new() { Location = Avalonia.Media.TextDecorationLocation.Underline };
        public static readonly Avalonia.Media.TextDecoration Strikethrough = new() { Location = Avalonia.Media.TextDecorationLocation.Strikethrough };
    }

    /// <summary>
    /// 解析字体样式
    /// </summary>
    public static void GetFontAttributes(InlineStyle style, out Avalonia.Media.FontWeight weight, out Avalonia.Media.FontStyle fontStyle,
        out Avalonia.Media.TextDecoration? underline, out Avalonia.Media.TextDecoration? strikethrough)
    {
        // Each flag is tested on its own, so Bold | Italic gives Bold weight and Italic style
        // together, while a value of zero gives Normal, Normal and no decorations.
        weight = (style & InlineStyle.Bold) != 0 ? Avalonia.Media.FontWeight.Bold : Avalonia.Media.FontWeight.Normal;
        fontStyle = (style & InlineStyle.Italic) != 0 ? Avalonia.Media.FontStyle.Italic : Avalonia.Media.FontStyle.Normal;
        underline = (style & InlineStyle.Underline) != 0 ? TextDecorations2.Underline2 : null;
        strikethrough = (style & InlineStyle.Strikethrough) != 0 ? TextDecorations2.Strikethrough : null;
    }

    /// <summary>
    /// 应用 TextBlock 样式
    /// </summary>
    public static void ApplyTextStyle(Avalonia.Controls.TextBlock textBlock, BackgroundSpec spec)
    {
        // A null text block or spec makes the call do nothing.
        if (textBlock == null || spec == null)
        {
            return;
        }
        // Background is set only when the spec carries a colour; otherwise the TextBlock keeps its
        // current background.
        if (spec.Background.Color is { } background) textBlock.Background = BrushCache.GetBrush(background);
        if (spec.Background.Color is { } fill) textBlock.Background = BrushCache.GetBrush(fill);

        // Font settings apply only when a font is present.
        if (spec.Font is { } font)
        {
            if (font.Family.IsSpecified) textBlock.FontFamily = ResolveFontFamily(font.Family);
            // Only a positive size is applied, so a zero or negative size leaves FontSize as it
            // was.
            if (font.Size.IsPositive) textBlock.FontSize = Measurement.ToDouble(font.Size);
            // Runs whenever a font exists, so weight and style are always overwritten, back to
            // Normal when their flags are clear.
            ApplyTextDecorations(textBlock, font.Style);
        }

        // Any alignment other than Center, Right or Justify maps to Left through ToTextAlignment's
        // default arm.
        if (spec.Alignment is { } alignment) textBlock.TextAlignment = ToTextAlignment(alignment);
    }

    /// <summary>
    /// 设置文本装饰（下划线/删除线）
    /// </summary>
    public static void ApplyTextDecorations(Avalonia.Controls.TextBlock textBlock, InlineStyle style)
    {
        if (textBlock == null)
        {
            return;
        }
        GetFontAttributes(style, out Avalonia.Media.FontWeight weight, out Avalonia.Media.FontStyle fontStyle, out Avalonia.Media.TextDecoration? underline, out Avalonia.Media.TextDecoration? strikethrough);
        // Weight and style are assigned before the early return below, so clearing every flag
        // still resets them.
        textBlock.FontWeight = weight;
        textBlock.FontStyle = fontStyle;

        // With no decoration requested, the existing TextDecorations collection is left untouched
        // and earlier entries stay.
        if (strikethrough == null && underline == null)
        {
            return;
        }
        // The collection is created only when absent. The pair passed on holds null for any
        // decoration whose flag is clear.
        textBlock.TextDecorations ??= [];
        CollectionExtensions2.AddNonNullRange<Avalonia.Media.TextDecoration>(textBlock.TextDecorations, [underline, strikethrough]);
    }
}
