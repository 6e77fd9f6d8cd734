/*
 * Holds a set of drawing colors plus a highlight flag, and builds preset tables for a header
 * style. Each instance field starts from its matching static default, so a new table copies
 * whatever the statics hold when it is constructed. CreateForTheme first resolves the Default
 * style through GlobalSettings.HeaderStyle, then creates a table and overwrites each color for the
 * chosen preset.
 */
using System.Diagnostics.CodeAnalysis;
using System.Drawing;

public sealed class ColorTable
{
  public static bool DefaultFlag;
  /// <summary>
  /// Instance initializers read these statics at construction, so changing a static default affects
  /// only tables created afterwards.
  /// </summary>
  public static Color DefaultBackColor = Color.White;
  public Color BackColor = ColorTable.DefaultBackColor;
  public static Color DefaultSelectedColor = Color.FromArgb((int) byte.MaxValue, 241, 244, 251);
  public Color SelectedColor = ColorTable.DefaultSelectedColor;
  public static Color DefaultTextColor = Color.Black;
  public Color TextColor = ColorTable.DefaultTextColor;
  public static Color DefaultBorderColor = Color.Black;
  public Color BorderColor = ColorTable.DefaultBorderColor;
  public static Color DefaultDisabledColor = Color.FromArgb((int) byte.MaxValue, 118, 118, 118);
  public Color DisabledColor = ColorTable.DefaultDisabledColor;
  public static Color DefaultAccentColor = Color.Black;
  public Color AccentColor = ColorTable.DefaultAccentColor;
  public bool IsHighlighted = ColorTable.DefaultFlag;

  public static ColorTable CreateForTheme(HeaderStyleSettings style)
  {
    // Resolving Default first lets the global setting choose the preset; if the global setting is
    // itself Default, the switch still reaches the Blue branch because both cases share it.
    if (style == HeaderStyleSettings.Default)
      style = GlobalSettings.HeaderStyle;
    switch (style)
    {
      case HeaderStyleSettings.Default:
      case HeaderStyleSettings.Blue:
        ColorTable blueTable = new ColorTable();
        blueTable.BorderColor = Color.Black;
        blueTable.TextColor = Color.Black;
        blueTable.DisabledColor = Color.FromArgb((int) byte.MaxValue, 118, 118, 118);
        blueTable.BackColor = Color.White;
        blueTable.SelectedColor = Color.FromArgb((int) byte.MaxValue, 201, 217, 239);
        blueTable.AccentColor = Color.Black;
        return blueTable;
      case HeaderStyleSettings.Light:
        ColorTable lightTable = new ColorTable();
        lightTable.BorderColor = Color.Black;
        lightTable.TextColor = Color.Black;
        lightTable.DisabledColor = Color.FromArgb((int) byte.MaxValue, 118, 118, 118);
        lightTable.BackColor = Color.White;
        lightTable.SelectedColor = Color.FromArgb((int) byte.MaxValue, 241, 244, 251);
        lightTable.AccentColor = Color.Black;
        return lightTable;
      // Dark is the only preset that sets IsHighlighted; it puts white text and borders on a dark
      // gray back color built with full alpha.
      case HeaderStyleSettings.Dark:
        ColorTable darkTable = new ColorTable();
        darkTable.BorderColor = Color.White;
        darkTable.TextColor = Color.White;
        darkTable.DisabledColor = Color.Black;
        darkTable.BackColor = Color.FromArgb(75, 75, 75);
        darkTable.SelectedColor = Color.Black;
        darkTable.AccentColor = Color.Black;
        darkTable.IsHighlighted = true;
        return darkTable;
      // Any other enum value gets a table holding the static defaults as they stand at the time of
      // the call.
      default:
        return new ColorTable();
    }
  }
}
