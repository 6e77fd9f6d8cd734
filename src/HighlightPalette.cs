/*
 * Defines a palette of named colors grouped by hue (yellows, light grays, greens, blues, pinks and
 * reds, then creams to golds), each built from red, green and blue values when the class is first
 * used and read directly by other code.
 */
using System.Drawing;

/// <summary>
/// The members are writable static fields, so assigning one changes what all later readers get,
/// while a Color already copied out keeps its old value.
/// </summary>
public static class HighlightPalette
{
	#region My Colors

	/// <summary>
	/// Color.FromArgb with three arguments sets alpha to 255, so every entry is fully opaque; here
	/// red is 252, green 233 and blue 157.
	/// </summary>
	public static Color NoteYellowLight = Color.FromArgb(252, 233, 157);
	public static Color NoteYellow = Color.FromArgb(252, 225, 125);
	public static Color NoteCream = Color.FromArgb(252, 237, 173);
	public static Color StrongYellow = Color.FromArgb(246, 212, 0);
	public static Color PaleYellow = Color.FromArgb(255, 240, 186);
	public static Color SoftYellow = Color.FromArgb(255, 232, 148);
	public static Color PaleCream = Color.FromArgb(255, 244, 210);
	public static Color BrightYellow = Color.FromArgb(250, 228, 30);


	public static Color LightYellow = Color.FromArgb(255, 255, 200);
	public static Color PaleLemon = Color.FromArgb(255, 255, 171);
	public static Color IvoryYellow = Color.FromArgb(255, 255, 215);

	public static Color DeepYellow = Color.FromArgb(255, 245, 50);

	/// <summary>
	/// The grays have equal red, green and blue channels, so they carry no tint.
	/// </summary>
	public static Color BackColor = Color.FromArgb(245, 245, 245);
	public static Color SilverGray = Color.FromArgb(220, 220, 220);
	public static Color WhiteSmoke = Color.FromArgb(252, 252, 252);
	public static Color DimGray = Color.FromArgb(217, 217, 217);


	public static Color MintGreenPale = Color.FromArgb(205, 255, 205);
	public static Color SeaGreen = Color.FromArgb(156, 235, 171);
	public static Color BrightGreen = Color.FromArgb(0, 209, 40);
	public static Color VividGreen = Color.FromArgb(28, 225, 51);

	public static Color SkyBlueLight = Color.FromArgb(199, 234, 251);
	public static Color SteelBlueLight = Color.FromArgb(167, 208, 241);
	public static Color StrongBlue = Color.FromArgb(3, 129, 233);
	public static Color OceanBlue = Color.FromArgb(40, 158, 232);


	public static Color RosePink = Color.FromArgb(255, 205, 208);
	public static Color SalmonPink = Color.FromArgb(238, 171, 163);
	public static Color BrickRed = Color.FromArgb(218, 68, 47);
	public static Color CrimsonRed = Color.FromArgb(223, 37, 25);


	public static Color PeachCream = Color.FromArgb(255, 239, 205);
	public static Color KhakiYellow = Color.FromArgb(238, 227, 163);
	public static Color GoldenOchre = Color.FromArgb(218, 196, 47);
	public static Color AmberGold = Color.FromArgb(223, 185, 25);

	#endregion
}
