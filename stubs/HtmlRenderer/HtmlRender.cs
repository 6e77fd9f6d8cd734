// Stand-in for HtmlRenderer.WinForms (HtmlRender): draws and measures the HTML as plain text.
using System.Drawing;
using System.Net;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace HtmlRenderer.WinForms
{
    public static class HtmlRender
    {
        private static Font DefaultFont => Control.DefaultFont;

        internal static string ToPlainText(string html)
        {
            if (string.IsNullOrEmpty(html))
                return string.Empty;
            // Markup is reduced to text here: br and block-closing tags become line breaks and
            // every other tag is dropped, so styles, images and tables have no effect, unlike HTML
            // Renderer, which lays them out.
            var text = Regex.Replace(html, @"<\s*(br|/p|/div|/li|/tr|/h[1-6])\b[^>]*>", "\n", RegexOptions.IgnoreCase);
            text = Regex.Replace(text, @"<[^>]*>", string.Empty);
            return WebUtility.HtmlDecode(text).Trim();
        }

        public static SizeF MeasureGdiPlus(Graphics g, string html, float maxWidth = 0)
        {
            var text = ToPlainText(html);
            return maxWidth > 0 ? g.MeasureString(text, DefaultFont, (int)maxWidth) : g.MeasureString(text, DefaultFont);
        }

        public static SizeF RenderGdiPlus(Graphics g, string html, PointF location, SizeF maxSize)
        {
            var text = ToPlainText(html);
            var size = MeasureGdiPlus(g, html, maxSize.Width);
            g.DrawString(text, DefaultFont, Brushes.Black, new RectangleF(location, maxSize.IsEmpty ? size : maxSize));
            return size;
        }

        public static SizeF Render(Graphics g, string html, PointF location, SizeF maxSize)
        {
            var text = ToPlainText(html);
            var size = maxSize.IsEmpty ? TextRenderer.MeasureText(g, text, DefaultFont) : TextRenderer.MeasureText(g, text, DefaultFont, Size.Ceiling(maxSize), TextFormatFlags.WordBreak);
            TextRenderer.DrawText(g, text, DefaultFont, new Rectangle(Point.Round(location), maxSize.IsEmpty ? size : Size.Ceiling(maxSize)), Color.Black, TextFormatFlags.WordBreak);
            return size;
        }
    }
}
