using System.Collections.Concurrent;
using System.Drawing;

/// <summary>The program's user interface fonts, made once per size and style.</summary>
public static class FontCache
{
    private static readonly ConcurrentDictionary<(float, FontStyle), Font> fonts = new();

    /// <summary>The user interface font in <paramref name="size"/> points and <paramref name="style"/>.</summary>
    public static Font GetFont(float size, FontStyle style)
        => fonts.GetOrAdd((size, style), static key => new Font(SystemFonts.MessageBoxFont.FontFamily, key.Item1, key.Item2));
}
