// Stand-in for the DevComponents DotNetBar style objects (ElementStyle, ItemStyle, ColorEx, ColorScheme): hold the colours that the stand-in controls paint with.
using System.Collections.Generic;
using System.Drawing;

namespace DevComponents.DotNetBar
{
    public class ColorEx
    {
        public Color Color { get; set; } = Color.Empty;
        public eColorSchemePart ColorSchemePart { get; set; }
        /// <summary>The opacity of Color.</summary>
        public byte Alpha { get => Color.A; set => Color = Color.FromArgb(value, Color); }
    }

    public class BackgroundColorBlend
    {
        public BackgroundColorBlend(Color color, float position) { Color = color; Position = position; }
        public Color Color { get; }
        public float Position { get; }
    }

    /// <summary>Style of panels and containers (GroupPanel, ItemContainer, CheckBoxX...).</summary>
    public class ElementStyle
    {
        public Color BackColor { get; set; } = Color.Empty;
        public Color BackColor2 { get; set; } = Color.Empty;
        public int BackColorGradientAngle { get; set; }
        public eColorSchemePart BackColorSchemePart { get; set; }
        public eColorSchemePart BackColor2SchemePart { get; set; }
        public eBackgroundImagePosition BackgroundImagePosition { get; set; }
        public Color BorderColor { get; set; } = Color.Empty;
        public Color BorderBottomColor { get; set; } = Color.Empty;
        public Color BorderLeftColor { get; set; } = Color.Empty;
        public Color BorderRightColor { get; set; } = Color.Empty;
        public eColorSchemePart BorderColorSchemePart { get; set; }
        public eStyleBorderType BorderTop { get; set; }
        public eStyleBorderType BorderBottom { get; set; }
        public eStyleBorderType BorderLeft { get; set; }
        public eStyleBorderType BorderRight { get; set; }
        public int BorderTopWidth { get; set; }
        public int BorderBottomWidth { get; set; }
        public int BorderLeftWidth { get; set; }
        public int BorderRightWidth { get; set; }
        public int CornerDiameter { get; set; }
        public eCornerType CornerType { get; set; }
        public int PaddingTop { get; set; }
        public int PaddingBottom { get; set; }
        public int PaddingLeft { get; set; }
        public int PaddingRight { get; set; }
        public eStyleTextAlignment TextAlignment { get; set; }
        public eStyleTextAlignment TextLineAlignment { get; set; }
        public eColorSchemePart TextColorSchemePart { get; set; }
        public Color TextColor { get; set; } = Color.Empty;

        internal void Paint(Graphics g, Rectangle r, Color fallback)
        {
            var back = BackColor.IsEmpty ? fallback : BackColor;
            if (!back.IsEmpty && r.Width > 0 && r.Height > 0)
            {
                if (!BackColor2.IsEmpty)
                    using (var b = new System.Drawing.Drawing2D.LinearGradientBrush(r, back, BackColor2, BackColorGradientAngle))
                        g.FillRectangle(b, r);
                else
                    using (var b = new SolidBrush(back))
                        g.FillRectangle(b, r);
            }
            var border = BorderColor.IsEmpty ? Color.FromArgb(146, 165, 199) : BorderColor;
            // Borders here are always one pixel wide whatever the width set, and corners stay
            // square even when CornerType is Rounded, unlike DotNetBar.
            using var pen = new Pen(border);
            if (BorderTop != eStyleBorderType.None && BorderTopWidth > 0) g.DrawLine(pen, r.Left, r.Top, r.Right - 1, r.Top);
            if (BorderBottom != eStyleBorderType.None && BorderBottomWidth > 0) g.DrawLine(pen, r.Left, r.Bottom - 1, r.Right - 1, r.Bottom - 1);
            if (BorderLeft != eStyleBorderType.None && BorderLeftWidth > 0) g.DrawLine(pen, r.Left, r.Top, r.Left, r.Bottom - 1);
            if (BorderRight != eStyleBorderType.None && BorderRightWidth > 0) g.DrawLine(pen, r.Right - 1, r.Top, r.Right - 1, r.Bottom - 1);
        }
    }

    /// <summary>Style of PanelEx-type panels and their titles.</summary>
    public class ItemStyle
    {
        public ColorEx BackColor1 { get; } = new ColorEx();
        public ColorEx BackColor2 { get; } = new ColorEx();
        public ColorEx BorderColor { get; } = new ColorEx();
        public ColorEx ForeColor { get; } = new ColorEx();
        public int GradientAngle { get; set; }
        public eCornerType CornerType { get; set; }
        public int CornerDiameter { get; set; }
        public eBorderType Border { get; set; }
        public eBorderSide BorderSide { get; set; } = eBorderSide.All;
        public int BorderWidth { get; set; } = 1;
        public StringAlignment Alignment { get; set; }
        public Font Font { get; set; }
        public int MarginLeft { get; set; }
        public int MarginRight { get; set; }
        public eBackgroundImagePosition BackgroundImagePosition { get; set; }

        internal void Paint(Graphics g, Rectangle r, Color fallback)
        {
            // A ColorSchemePart is not resolved here: an empty colour falls back to the caller's
            // colour, unlike DotNetBar, which takes the scheme colour.
            var c1 = BackColor1.Color.IsEmpty ? fallback : BackColor1.Color;
            if (r.Width <= 0 || r.Height <= 0) return;
            if (!BackColor2.Color.IsEmpty && !c1.IsEmpty)
                using (var b = new System.Drawing.Drawing2D.LinearGradientBrush(r, c1, BackColor2.Color, GradientAngle))
                    g.FillRectangle(b, r);
            else if (!c1.IsEmpty)
                using (var b = new SolidBrush(c1))
                    g.FillRectangle(b, r);
            // CornerType and CornerDiameter are ignored, so corners are always square, unlike
            // DotNetBar.
            if (Border == eBorderType.None) return;
            using var pen = new Pen(BorderColor.Color.IsEmpty ? Color.FromArgb(146, 165, 199) : BorderColor.Color, BorderWidth);
            if ((BorderSide & eBorderSide.Top) != 0) g.DrawLine(pen, r.Left, r.Top, r.Right - 1, r.Top);
            if ((BorderSide & eBorderSide.Bottom) != 0) g.DrawLine(pen, r.Left, r.Bottom - 1, r.Right - 1, r.Bottom - 1);
            if ((BorderSide & eBorderSide.Left) != 0) g.DrawLine(pen, r.Left, r.Top, r.Left, r.Bottom - 1);
            if ((BorderSide & eBorderSide.Right) != 0) g.DrawLine(pen, r.Right - 1, r.Top, r.Right - 1, r.Bottom - 1);
        }
    }

    /// <summary>Colours of bars, dock sites and tabs.</summary>
    public class ColorScheme
    {
        public Color AutoHidePanelBackground { get; set; }
        public Color AutoHidePanelBackground2 { get; set; }
        public Color BarBackground { get; set; }
        public Color BarBackground2 { get; set; }
        public Color BarCaptionBackground { get; set; }
        public Color BarCaptionBackground2 { get; set; }
        public Color BarDockedBorder { get; set; }
        public Color BarPopupBackground { get; set; }
        public Color BarPopupBorder { get; set; }
        public Color BarStripeColor { get; set; }
        public Color DockSiteBackColor { get; set; }
        public Color DockSiteBackColor2 { get; set; }
        public Color ItemBackground { get; set; }
        public Color PanelBackground { get; set; }
        public Color PanelBackground2 { get; set; }
        public Color PanelBorder { get; set; }
        public Color TabBackground { get; set; }
        public Color TabBackground2 { get; set; }
        public Color TabPanelBackground { get; set; }
        public Color TabPanelBackground2 { get; set; }
        public Color TabBorder { get; set; }
        public Color TabPanelBorder { get; set; }
        public List<BackgroundColorBlend> TabItemBackgroundColorBlend { get; } = new List<BackgroundColorBlend>();
        public List<BackgroundColorBlend> TabItemHotBackgroundColorBlend { get; } = new List<BackgroundColorBlend>();
        public List<BackgroundColorBlend> TabItemSelectedBackgroundColorBlend { get; } = new List<BackgroundColorBlend>();
    }
}
