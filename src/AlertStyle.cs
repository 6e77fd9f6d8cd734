using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;

/// <summary>
/// The program's small images (message icons, command glyphs, status lamps, combo box parts).
/// Message icons come from the system; the others are drawn here, 16×16, on a transparent ground. Each call gives a new bitmap.
/// </summary>
public static class AlertStyle
{
    /// <summary>
    /// Turns a system icon into a 16×16 bitmap. The icon is only read and never disposed. The
    /// intermediate bitmap is disposed once the scaled copy exists, and the caller owns the
    /// returned one.
    /// </summary>
    private static Bitmap FromSystem(global::System.Drawing.Icon icon)
    {
        using var bitmap = icon.ToBitmap();
        return new Bitmap(bitmap, 16, 16);
    }

    /// <summary>A glyph in <paramref name="color"/>, on a disc of <paramref name="disc"/> when that is given.</summary>
    private static Bitmap Glyph(string glyph, Color color, Color? disc = null, int size = 16)
    {
        // The caller owns and must dispose the returned bitmap. The Graphics is disposed before
        // return, so all drawing has landed by then.
        var bitmap = new Bitmap(size, size);
        using Graphics g = Graphics.FromImage(bitmap);
        g.SmoothingMode = SmoothingMode.AntiAlias;
        g.TextRenderingHint = TextRenderingHint.AntiAliasGridFit;
        g.Clear(Color.Transparent);
        if (disc is { } back)
        {
            using var brush = new SolidBrush(back);
            // Drawn to size - 1 so the antialiased edge stays inside the bitmap: at size 16 the
            // disc spans 15 pixels.
            g.FillEllipse(brush, 0, 0, size - 1, size - 1);
        }
        // Pixel units keep the glyph the same size at any screen DPI. At 0.55 of the side, the
        // text is 8.8 px high at size 16 and 17.6 px at size 32.
        using var font = new Font(FontFamily.GenericSansSerif, size * 0.55f, FontStyle.Bold, GraphicsUnit.Pixel);
        using var text = new SolidBrush(color);
        using var format = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center };
        g.DrawString(glyph, font, text, new RectangleF(0, 0, size, size), format);
        return bitmap;
    }

    /// <summary>A filled lamp (status light).</summary>
    private static Bitmap Lamp(Color color)
    {
        var bitmap = new Bitmap(16, 16);
        using Graphics g = Graphics.FromImage(bitmap);
        g.SmoothingMode = SmoothingMode.AntiAlias;
        g.Clear(Color.Transparent);
        using var brush = new SolidBrush(color);
        // A 10-pixel lamp at offset 3 leaves a 3-pixel margin on every side (3 + 10 + 3 = 16).
        g.FillEllipse(brush, 3, 3, 10, 10);
        g.DrawEllipse(Pens.DimGray, 3, 3, 10, 10);
        return bitmap;
    }

    /// <summary>A rounded square of <paramref name="color"/> (<paramref name="border"/> around it).</summary>
    private static Bitmap Square(Color color, Color border)
    {
        var bitmap = new Bitmap(16, 16);
        using Graphics g = Graphics.FromImage(bitmap);
        g.Clear(Color.Transparent);
        using var brush = new SolidBrush(color);
        using var pen = new Pen(border);
        // The fill covers pixels 1 to 14. A 13-wide outline also ends on pixel 14, because a GDI+
        // outline of width w touches w + 1 pixels, so the border sits on the fill's outer pixels.
        g.FillRectangle(brush, 1, 1, 14, 14);
        g.DrawRectangle(pen, 1, 1, 13, 13);
        return bitmap;
    }

    /// <summary>
    /// Several names give the same picture. Every read builds a new bitmap, so reading one
    /// repeatedly allocates each time, and each result needs disposing.
    /// </summary>
    public static Bitmap Information => FromSystem(SystemIcons.Information);
    public static Bitmap InformationImage => FromSystem(SystemIcons.Information);
    public static Bitmap MessageBoxIcon_Information => FromSystem(SystemIcons.Information);
    public static Bitmap InfoIcon => FromSystem(SystemIcons.Information);
    public static Bitmap InfoGeneric_16x16 => FromSystem(SystemIcons.Information);
    public static Bitmap Warning => FromSystem(SystemIcons.Warning);
    public static Bitmap AlertImage => FromSystem(SystemIcons.Warning);
    public static Bitmap Error => FromSystem(SystemIcons.Error);
    public static Bitmap Icon => FromSystem(SystemIcons.Application);

    public static Bitmap ArrowRightBlue => Glyph("➜", Color.RoyalBlue);
    public static Bitmap PlayIcon => Glyph("▶", Color.ForestGreen);
    public static Bitmap StopIcon => Glyph("■", Color.Firebrick);
    public static Bitmap DefaultIcon => Glyph("✓", Color.White, Color.SteelBlue);
    public static Bitmap PrimaryIcon => Glyph("1", Color.White, Color.SteelBlue);
    public static Bitmap SecondaryIcon => Glyph("2", Color.White, Color.SlateGray);
    public static Bitmap PrimaryImage => Glyph("✓", Color.White, Color.ForestGreen);
    public static Bitmap SecondaryImage => Glyph("!", Color.White, Color.DarkOrange);
    public static Bitmap AlternateImage => Glyph("?", Color.White, Color.SlateGray);
    public static Bitmap DetailsIcon => Glyph("…", Color.DimGray);
    public static Bitmap ExtraIcon => Glyph("?", Color.White, Color.RoyalBlue);
    public static Bitmap ReportIcon => Glyph("✉", Color.DimGray);
    public static Bitmap CopyIcon => Glyph("⧉", Color.DimGray);
    public static Bitmap PasteIcon => Glyph("📋", Color.DimGray);
    public static Bitmap SaveIcon => Glyph("💾", Color.SteelBlue);
    public static Bitmap PrintIcon => Glyph("⎙", Color.DimGray);
    public static Bitmap RetryIcon => Glyph("↻", Color.ForestGreen);
    public static Bitmap IgnoreIcon => Glyph("⤼", Color.DimGray);
    public static Bitmap ViewIcon => Glyph("👁", Color.DimGray);
    public static Bitmap ExportIcon => Glyph("⇪", Color.SteelBlue);
    public static Bitmap ClearIcon => Glyph("✕", Color.Firebrick);
    public static Bitmap DeleteImage => Glyph("✕", Color.Firebrick);
    /// <summary>
    /// The only image here that is not 16×16; it is 32×32.
    /// </summary>
    public static Bitmap MouseWheelImage => Glyph("⇕", Color.DimGray, null, 32);
    public static Bitmap MenuOverlayImage => Glyph("▾", Color.Black);
    public static Bitmap StatusImage => Lamp(Color.SteelBlue);
    public static Bitmap StatusOnImage => Lamp(Color.LimeGreen);
    public static Bitmap StatusOffImage => Lamp(Color.LightGray);
    /// <summary>
    /// Alpha 64 of 255 makes the fill about a quarter opaque, so what lies behind it shows through.
    /// </summary>
    public static Bitmap SquareBackground => Square(Color.FromArgb(64, Color.SteelBlue), Color.SteelBlue);
    public static Bitmap ComboDropDownImage => Glyph("▾", Color.DimGray);
    public static Bitmap ComboDropDownHoverImage => Glyph("▾", Color.Black);
    public static Bitmap ComboItemBitmap => Square(Color.White, Color.Gray);
    public static Bitmap ComboSelectedItemBitmap => Square(Color.LightSteelBlue, Color.SteelBlue);
    public static Bitmap ComboDisabledItemBitmap => Square(Color.Gainsboro, Color.DarkGray);
    public static Bitmap aker => Glyph("i", Color.White, Color.SteelBlue);
}
