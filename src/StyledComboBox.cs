/*
 * Adds a ComboBox subclass that holds shared drop-down and item images and a replaceable font
 * source, plus a helper that measures and draws HTML through HtmlRenderer.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using HtmlRenderer.WinForms;
using ComboBox = System.Windows.Forms.ComboBox;
using Control = System.Windows.Forms.Control;
using Image = System.Drawing.Image;

public class StyledComboBox : ComboBox
{
	/// <summary>
	/// Because it is a writable delegate, it can be swapped to change the font source; by default
	/// it returns Control.DefaultFont.
	/// </summary>
	public static Func<Font> DefaultFontProvider = () => Control.DefaultFont;

	/// <summary>
	/// Static, so each image is assigned once per type and shared by every instance.
	/// </summary>
	private static Image dropDownImage = AlertStyle.ComboDropDownImage;

	private static Image dropDownHoverImage = AlertStyle.ComboDropDownHoverImage;

	private static Bitmap itemBitmap = AlertStyle.ComboItemBitmap;

	private static Bitmap selectedItemBitmap = AlertStyle.ComboSelectedItemBitmap;

	private static Bitmap disabledItemBitmap = AlertStyle.ComboDisabledItemBitmap;
}

public static class HtmlTextHelper
{
    public static SizeF MeasureHtmlSize(string html, int maxWidth = 0)
    {
        SizeF funcSize;
        // Null or empty input returns SizeF.Empty without creating any graphics.
        if (string.IsNullOrEmpty(html))
        {
            funcSize = SizeF.Empty;
        }
        else
        {
            using Bitmap bitmap = new Bitmap(100, 100);
            using Graphics graphics = Graphics.FromImage(bitmap);
            // The 100 by 100 bitmap exists only to supply a Graphics to measure with.
            funcSize = HtmlRender.MeasureGdiPlus(graphics, html, maxWidth);
        }

        return funcSize;
    }

    public static void RenderHtml(string html, Rectangle bounds, Graphics graphics, bool useGdiPlus = true)
    {
        if (useGdiPlus)
            HtmlRender.RenderGdiPlus(graphics, html, PointConverter.ToRectangleF(bounds).Location, PointConverter.ToRectangleF(bounds).Size);
        else
            HtmlRender.Render(graphics, html, PointConverter.ToRectangleF(bounds).Location, PointConverter.ToRectangleF(bounds).Size);
    }
}
