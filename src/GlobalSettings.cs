using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Control = System.Windows.Forms.Control;
using Image = System.Drawing.Image;
using ToolTip = System.Windows.Forms.ToolTip;

/// <summary>
/// The program's tooltip and notification globals: whether tooltips show, the tooltip window, notifications,
/// plain control tooltips, the header style, and the images kept for controls.
/// </summary>
public static partial class GlobalSettings
{
    private static Form tooltipWindow;
    private static ControlTooltips tooltips;

    /// <summary>The style of tooltips.</summary>
    public enum TooltipStyle
    {
        Default = 0,
    }

    /// <summary>Tooltips are shown.</summary>
    public static bool IsActive { get; private set; } = true;

    /// <summary>The header style that "Default" stands for.</summary>
    public static HeaderStyleSettings HeaderStyle { get; set; } = HeaderStyleSettings.Blue;

    /// <summary>Tooltips with several lines number them.</summary>
    public static bool ShowLineCount { get; set; } = true;

    /// <summary>Widest a tooltip's text runs before it wraps.</summary>
    public static int MaxTextWidth { get; set; } = 400;

    /// <summary>Plain tooltips of controls.</summary>
    public static ControlTooltips Tooltips => tooltips ??= new ControlTooltips();

    /// <summary>Images kept for controls (for example the icon drawn in a combo box).</summary>
    public static ControlImages Images { get; } = new ControlImages();

    public static void SetToolTipsActive(bool active)
    {
        IsActive = active;
        if (!active)
            HideToolTip(true);
    }

    /// <summary>Hides the tooltip window; disposes it when asked.</summary>
    public static void HideToolTip(bool dispose)
    {
        if (tooltipWindow == null || tooltipWindow.IsDisposed)
            return;
        tooltipWindow.Hide();
        if (dispose)
        {
            tooltipWindow.Dispose();
            tooltipWindow = null;
        }
    }

    public sealed class ControlTooltips
    {
        private readonly ToolTip toolTip = new ToolTip { ShowAlways = true };

        /// <summary>Gives <paramref name="control"/> the tooltip <paramref name="text"/>, or removes it when null.</summary>
        public void Apply(Control control, string text)
        {
            if (control != null)
                toolTip.SetToolTip(control, text);
        }

        /// <summary>Gives the bar item <paramref name="item"/> the tooltip <paramref name="text"/>, or removes it when null.</summary>
        public void Apply(DevComponents.DotNetBar.BaseItem item, string text)
        {
            if (item != null)
                item.Tooltip = text;
        }
    }

    public sealed class ControlImages
    {
        private readonly ConditionalWeakTable<Control, ControlImage> images = new();

        /// <summary>The image a control shows while none is set for it.</summary>
        public Image DefaultImage { get; set; }

        /// <summary>The image entry of <paramref name="control"/>.</summary>
        public ControlImage GetEntry(Control control) => images.GetValue(control, static _ => new ControlImage());

        /// <summary>Draws <paramref name="control"/> again with its image.</summary>
        public void Redraw(Control control) => control?.Invalidate();
    }

    public sealed class ControlImage
    {
        public Image Image { get; set; }
    }
}
