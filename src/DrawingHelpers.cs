using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Text;
using System.Runtime.CompilerServices;

#pragma warning disable CA1416
/// <summary>Provides some <see cref="System.Drawing"/> helper methods.</summary>
public static class DrawingHelpers
{
    /// <summary>Stores the cached <see cref="FontFamily.Families"/>, for use by <see cref="TryFindFontFamily(FontDescriptor, out FontFamily?, bool)"/>.</summary>
    private static FontFamily[]? fontFamilies;

    #region Drawing extension methods
    /// <summary>Creates a <see cref="GraphicsPath"/> from a <see cref="Rectangle"/>, using <paramref name="radii"/> to round the corners, where possible.</summary>
    public static GraphicsPath CreateRoundedPath(Rectangle rectangle, CornerValues<int> radii = default)
    {
        GraphicsPath path = new();
        radii.Deconstruct(out int topLeft, out int topRight, out int bottomRight, out int bottomLeft);
        if (rectangle.Width > 0 && rectangle.Height > 0)
        {
            int maxRadius = rectangle.Height < rectangle.Width ? (int)Math.Round(Math.Floor(rectangle.Height / 2d)) : (int)Math.Round(Math.Floor(rectangle.Width / 2d));
            PointF point, start;
            if (topLeft > 0 && topLeft < maxRadius)
            {
                path.AddArc(rectangle.X, rectangle.Y, topLeft * 2, topLeft * 2, 180f, 90f);
                (point, start) = (new PointF(rectangle.X + topLeft, rectangle.Y), new PointF(rectangle.X, rectangle.Y + topLeft));
            }
            else (point, start) = (new PointF(rectangle.X, rectangle.Y), new PointF(rectangle.X, rectangle.Y));
            if (topRight > 0 && topRight < maxRadius)
            {
                path.AddLine(point.X, point.Y, rectangle.Right - (topRight + 1), rectangle.Y);
                path.AddArc(rectangle.Right - (topRight * 2 + 1), rectangle.Y, topRight * 2, topRight * 2, 270f, 90f);
                point = new(rectangle.Right - 1, rectangle.Y + topRight);
            }
            else
            {
                path.AddLine(point.X, point.Y, rectangle.Right - 1, rectangle.Y);
                point = new(rectangle.Right - 1, rectangle.Y);
            }
            if (bottomRight > 0 && bottomRight < maxRadius)
            {
                path.AddLine(point.X, point.Y, point.X, rectangle.Bottom - (bottomRight + 1));
                path.AddArc(rectangle.Right - (bottomRight * 2 + 1), rectangle.Bottom - (bottomRight * 2 + 1), bottomRight * 2, bottomRight * 2, 0f, 90f);
                point = new(rectangle.Right - (bottomRight + 1), rectangle.Bottom - 1);
            }
            else
            {
                path.AddLine(point.X, point.Y, point.X, rectangle.Bottom - 1);
                point = new(rectangle.Right - 1, rectangle.Bottom - 1);
            }
            if (bottomLeft > 0 && bottomLeft < maxRadius)
            {
                path.AddLine(point.X, point.Y, rectangle.X + bottomLeft, point.Y);
                path.AddArc(rectangle.X, rectangle.Bottom - (bottomLeft * 2 + 1), bottomLeft * 2, bottomLeft * 2, 90f, 90f);
                point = new(rectangle.X, rectangle.Bottom - (bottomLeft + 1));
            }
            else
            {
                path.AddLine(point.X, point.Y, rectangle.X, point.Y);
                point = new(rectangle.X, (int)Math.Round(point.Y));
            }
            path.AddLine(point, start);
            path.CloseFigure();
            return path;
        }
        path.AddRectangle(rectangle);
        return path;
    } // CreateRoundedPath(rectangle, radii)

    /// <summary>Creates a <see cref="Font"/> using the settings of <paramref name="context"/>.</summary>
    /// <param name="context">The font settings to build the returned font from.</param>
    /// <param name="fallback">The fallback family, used when the family of <paramref name="context"/> is unavailable.</param>
    /// <param name="genericFamily">The generic family used when <paramref name="fallback"/> has no name.</param>
    /// <param name="fallbackSize">The size used when falling back to another family.</param>
    public static Font CreateFontFromSettings(FontContext context, FontDescriptor fallback = default, GenericFontFamilies genericFamily = GenericFontFamilies.SansSerif, float? fallbackSize = default)
    {
        return CreateFont(context.allg, context.allh.ToPixels(default, 96f), context.alli, fallback, genericFamily, fallbackSize);
    }
    /// <summary>Creates a <see cref="Font"/> using the <paramref name="family"/> and <paramref name="size"/> arguments.</summary>
    /// <param name="family">The requested font family.</param>
    /// <param name="size">The requested font size.</param>
    /// <param name="style">The requested font style.</param>
    /// <param name="fallback">The fallback family, used when <paramref name="family"/> is unavailable.</param>
    /// <param name="genericFamily">The generic family used when <paramref name="fallback"/> has no name.</param>
    /// <param name="fallbackSize">The size used when falling back to another family.</param>
    public static Font CreateFont(FontDescriptor family, float size, InlineStyle style = default, FontDescriptor fallback = default, GenericFontFamilies genericFamily = GenericFontFamilies.SansSerif, float? fallbackSize = default)
    {
        string fallbackName = fallback.allq ? fallback.allp : GetGenericFamily(genericFamily).Name;
        // Find the requested family, falling back when it is unavailable
        bool found = TryFindFontFamily(family, out FontFamily? match);
        string name = found ? match!.Name : fallbackName;
        float emSize = !found && fallbackSize.HasValue ? fallbackSize.Value : size;
        if (Math.Abs(0 - emSize) <= float.Epsilon) emSize = FontContext.DefaultSize.ToPixels(default, 96f);
        Font font;
        try { font = new(name, emSize, ToFontStyle(style)); }
        catch { font = new(fallbackName, emSize, ToFontStyle(style)); }
        return font;
    } // CreateFont(family, size, style, fallback, genericFamily, fallbackSize)

    /// <summary>Returns whether an installed family matches the name of <paramref name="family"/>, using the <paramref name="match"/> out argument for the found family.</summary>
    /// <param name="family">The family to find.</param>
    /// <param name="match">The found family, should the name of <paramref name="family"/> match one.</param>
    /// <param name="ignoreCase">Whether to compare the name independent of case.</param>
    public static bool TryFindFontFamily(FontDescriptor family, out FontFamily? match, bool ignoreCase = true)
    {
        match = null;
        string name = family.allp;
        if (StringExtensions.IsEmpty(name)) return false; // No name to search for, so don't check
        if (fontFamilies is null) fontFamilies = FontFamily.Families;
        for (int index = 0; index < fontFamilies.Length; index++)
        {
            FontFamily candidate = fontFamilies[index];
            if (!candidate.Name.StartsWith(name, ignoreCase ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal)) continue;
            match = candidate;
            return true;
        }
        return false;
    } // TryFindFontFamily(family, match, ignoreCase)

    /// <summary>Returns the static instance of the family for the <paramref name="genericFamily"/> generic font family type.</summary>
    public static FontFamily GetGenericFamily(GenericFontFamilies genericFamily)
        => genericFamily switch
        {
            GenericFontFamilies.Serif => FontFamily.GenericSerif,
            GenericFontFamilies.SansSerif => FontFamily.GenericSansSerif,
            _ => FontFamily.GenericMonospace,
        };

    /// <summary>Converts <see cref="InlineStyle"/> values to <see cref="FontStyle"/> values, keeping only the lowest four flags.</summary>
    /// <param name="style">An <see cref="InlineStyle"/> value.</param>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static FontStyle ToFontStyle(InlineStyle style)
        => (FontStyle)((int)style & 15);

    /// <summary>Converts <see cref="FontStyle"/> values to <see cref="InlineStyle"/>.</summary>
    /// <param name="style">A <see cref="FontStyle"/> value.</param>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static InlineStyle ToStyleFlags(FontStyle style)
        => (InlineStyle)style;

    /// <summary>Returns the size of the <paramref name="text"/> string in the <paramref name="font"/> font, measured with a temporary <see cref="Graphics"/> instance.</summary>
    /// <param name="text">A string to measure.</param>
    /// <param name="font">The font used to render <paramref name="text"/>.</param>
    /// <param name="maxWidth">The maximum width of the string, used when <paramref name="layoutSize"/> is empty.</param>
    /// <param name="settings">Settings for the measuring graphics.</param>
    /// <param name="format">Formatting options for <paramref name="text"/>, or <see langword="null"/> for none.</param>
    /// <param name="layoutSize">The layout area of <paramref name="text"/>; when empty, <paramref name="maxWidth"/> is used instead.</param>
    public static SizeF MeasureText(string text, Font font, int maxWidth = int.MaxValue, GraphicsSettings settings = default, StringFormat? format = null, Size layoutSize = default)
    {
        using Bitmap bitmap = new(32, 32, PixelFormat.Format32bppArgb);
        settings.TextRenderingHintSetting ??= TextRenderingHint.AntiAliasGridFit;
        settings.SmoothingModeSetting ??= SmoothingMode.AntiAlias;
        settings.PixelOffsetModeSetting ??= PixelOffsetMode.None;
        GraphicsScope scope = settings.BeginDrawing(bitmap, out Graphics graphics);
        try
        {
            return layoutSize.IsEmpty ? format is null ? graphics.MeasureString(text, font, maxWidth) : graphics.MeasureString(text, font, maxWidth, format)
                : format is null ? graphics.MeasureString(text, font, PointConverter.ToSizeF(layoutSize)) : graphics.MeasureString(text, font, PointConverter.ToSizeF(layoutSize), format);
        }
        finally { scope.FlushAndDispose(); }
    } // MeasureText(text, font, maxWidth, settings, format, layoutSize)

    /// <summary>Returns whether a <paramref name="format"/> <see cref="PixelFormat"/> instance supports drawing.</summary>
    /// <param name="format">The format to check.</param>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static bool IsSupportedFormat(PixelFormat format)
        => format is PixelFormat.Format16bppGrayScale or PixelFormat.Format16bppRgb555 or PixelFormat.Format16bppRgb565 or PixelFormat.Format16bppArgb1555 or
                 PixelFormat.Format32bppRgb or PixelFormat.Format24bppRgb or PixelFormat.Format32bppArgb or PixelFormat.Format32bppPArgb or PixelFormat.Format48bppRgb or PixelFormat.Format64bppArgb or PixelFormat.Format64bppPArgb;

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static ImageLockMode ToLockMode(ImageAlphaMode mode)
        => mode switch { ImageAlphaMode.Write => ImageLockMode.WriteOnly, ImageAlphaMode.ReadWrite => ImageLockMode.ReadWrite, _ => ImageLockMode.ReadOnly, };
    #endregion // Drawing extension methods
} // DrawingHelpers
