using System.Drawing;
using System.Windows.Forms;
using Image = System.Drawing.Image;

public static partial class GlobalSettings
{
    /// <summary>Short notifications near a point of the screen.</summary>
    public static Notifications Notifier { get; } = new Notifications();

    public static Notifications Current => Notifier;

    /// <summary>Shows <paramref name="content"/> in the tooltip window at <paramref name="placement"/>; replaces a shown one only when asked.</summary>
    public static void ShowToolTip(ContentItem content, Placement placement, bool replace)
    {
        if (!IsActive || content == null || !content.HasContent())
            return;
        if (tooltipWindow is { IsDisposed: false, Visible: true } && !replace)
            return;
        if (tooltipWindow is not TooltipWindow window || window.IsDisposed)
            tooltipWindow = window = new TooltipWindow();
        window.ShowContent(content, placement);
    }

    public sealed class Notifications
    {
        /// <summary>Shows a notification with an icon at a point of the screen; keeps a shown one when <paramref name="keep"/> is set.</summary>
        public void Show(string title, string text, Image icon, Point location, bool keep)
            => ShowAlert(new ContentItem(title, text, icon), new Placement(location), !keep);

        public void ShowNotification(string title, string text, Image icon, Point location, bool keep) => Show(title, text, icon, location, keep);

        public void ShowAlert(ContentItem content, Placement placement) => ShowAlert(content, placement, true);

        /// <summary>Notifications show even while tooltips are switched off.</summary>
        private static void ShowAlert(ContentItem content, Placement placement, bool replace)
        {
            bool active = IsActive;
            IsActive = true;
            ShowToolTip(content, placement, replace);
            IsActive = active;
        }
    }
}
