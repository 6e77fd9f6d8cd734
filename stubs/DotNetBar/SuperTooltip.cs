// Stand-in for the DevComponents DotNetBar SuperTooltip, SuperTooltipInfo and TaskDialog: a WinForms ToolTip with header and body, and a task dialog form.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public class SuperTooltipInfo
    {
        public SuperTooltipInfo() { }
        public SuperTooltipInfo(string headerText, string footerText, string bodyText, Image bodyImage, Image footerImage, eTooltipColor color)
        {
            HeaderText = headerText; FooterText = footerText; BodyText = bodyText; BodyImage = bodyImage; FooterImage = footerImage; Color = color;
        }
        public SuperTooltipInfo(string headerText, string footerText, string bodyText, Image bodyImage, Image footerImage, eTooltipColor color, bool headerVisible, bool footerVisible, Size customSize)
            : this(headerText, footerText, bodyText, bodyImage, footerImage, color)
        {
            HeaderVisible = headerVisible; FooterVisible = footerVisible; CustomSize = customSize;
        }
        public string HeaderText { get; set; } = string.Empty;
        public string FooterText { get; set; } = string.Empty;
        public string BodyText { get; set; } = string.Empty;
        public Image BodyImage { get; set; }
        public Image FooterImage { get; set; }
        public eTooltipColor Color { get; set; }
        public bool HeaderVisible { get; set; } = true;
        public bool FooterVisible { get; set; } = true;
        public Size CustomSize { get; set; }
    }

    public class SuperTooltipEventArgs : CancelEventArgs
    {
        public SuperTooltipEventArgs(object source, SuperTooltipInfo info, Point location) { Source = source; TooltipInfo = info; Location = location; }
        public object Source { get; }
        public SuperTooltipInfo TooltipInfo { get; set; }
        public Point Location { get; set; }
    }

    public delegate void SuperTooltipEventHandler(object sender, SuperTooltipEventArgs e);

    /// <summary>Shows a header/body tooltip for controls and items.</summary>
    public class SuperTooltip : Component
    {
        private readonly Dictionary<IComponent, SuperTooltipInfo> infos = new Dictionary<IComponent, SuperTooltipInfo>();
        private readonly ToolTip tip = new ToolTip { OwnerDraw = true };

        public SuperTooltip()
        {
            tip.Popup += OnPopup;
            tip.Draw += OnDraw;
        }

        public bool AntiAlias { get; set; }
        public Font DefaultFont { get; set; } = SystemFonts.StatusFont;
        public string LicenseKey { get; set; }
        public Size MinimumTooltipSize { get; set; }
        public bool PositionBelowControl { get; set; }
        public int TooltipDuration { get => tip.AutoPopDelay / 1000; set => tip.AutoPopDelay = Math.Max(1, value) * 1000; }
        public event SuperTooltipEventHandler BeforeTooltipDisplay;

        public SuperTooltipInfo GetSuperTooltip(IComponent component) => component != null && infos.TryGetValue(component, out var info) ? info : null;

        public void SetSuperTooltip(IComponent component, SuperTooltipInfo info)
        {
            if (component == null) return;
            if (info == null) infos.Remove(component); else infos[component] = info;
            var text = info == null ? null : string.IsNullOrEmpty(info.BodyText) ? info.HeaderText : info.BodyText;
            switch (component)
            {
                case Control control:
                    tip.SetToolTip(control, text);
                    break;
                case BaseItem item:
                    item.Tooltip = info == null ? string.Empty : string.IsNullOrEmpty(info.HeaderText) ? text : info.HeaderText + Environment.NewLine + info.BodyText;
                    break;
                case ToolStripItem stripItem:
                    stripItem.ToolTipText = text;
                    break;
            }
        }

        /// <summary>Shows the tooltip set for a control or item at a screen point, for TooltipDuration seconds.</summary>
        public void ShowTooltip(object component, Point screenLocation)
        {
            var info = component is IComponent c ? GetSuperTooltip(c) : null;
            Control owner = component as Control ?? (Control)(component as ComboBoxItem)?.ComboBox ?? (component as BaseItem)?.view?.Owner;
            if (info == null || owner == null || !owner.IsHandleCreated) return;
            var text = string.IsNullOrEmpty(info.HeaderText) ? info.BodyText : info.HeaderText + Environment.NewLine + info.BodyText;
            tip.Show(text, owner, owner.PointToClient(screenLocation), tip.AutoPopDelay);
        }

        private SuperTooltipInfo InfoOf(Control control) => control != null && infos.TryGetValue(control, out var info) ? info : null;

        private void OnPopup(object sender, PopupEventArgs e)
        {
            var info = InfoOf(e.AssociatedControl);
            if (info == null) return;
            var args = new SuperTooltipEventArgs(e.AssociatedControl, info, Cursor.Position);
            BeforeTooltipDisplay?.Invoke(this, args);
            if (args.Cancel) { e.Cancel = true; return; }
            e.ToolTipSize = Measure(args.TooltipInfo);
        }

        private Size Measure(SuperTooltipInfo info)
        {
            using var bold = new Font(DefaultFont, FontStyle.Bold);
            var header = TextRenderer.MeasureText(info.HeaderText ?? string.Empty, bold);
            var body = TextRenderer.MeasureText(info.BodyText ?? string.Empty, DefaultFont, new Size(300, 0), TextFormatFlags.WordBreak);
            var image = info.BodyImage?.Size ?? Size.Empty;
            int w = Math.Max(header.Width, body.Width + image.Width + (image.Width > 0 ? 6 : 0)) + 12;
            int h = header.Height + Math.Max(body.Height, image.Height) + 14;
            return new Size(Math.Max(w, MinimumTooltipSize.Width), Math.Max(h, MinimumTooltipSize.Height));
        }

        private void OnDraw(object sender, DrawToolTipEventArgs e)
        {
            var info = InfoOf(e.AssociatedControl);
            e.DrawBackground();
            e.DrawBorder();
            if (info == null) { e.DrawText(); return; }
            using var bold = new Font(DefaultFont, FontStyle.Bold);
            var r = e.Bounds;
            var headerHeight = TextRenderer.MeasureText(info.HeaderText ?? string.Empty, bold).Height;
            TextRenderer.DrawText(e.Graphics, info.HeaderText, bold, new Rectangle(r.X + 6, r.Y + 4, r.Width - 12, headerHeight), SystemColors.InfoText, TextFormatFlags.Left);
            int x = r.X + 6, y = r.Y + 8 + headerHeight;
            if (info.BodyImage != null) { e.Graphics.DrawImage(info.BodyImage, x, y, info.BodyImage.Width, info.BodyImage.Height); x += info.BodyImage.Width + 6; }
            TextRenderer.DrawText(e.Graphics, info.BodyText, DefaultFont, new Rectangle(x, y, r.Right - x - 6, r.Bottom - y - 4), SystemColors.InfoText, TextFormatFlags.WordBreak);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) tip.Dispose();
            base.Dispose(disposing);
        }
    }

    public class TaskDialogInfo
    {
        public string Title { get; set; } = string.Empty;
        public string Header { get; set; } = string.Empty;
        public string Text { get; set; } = string.Empty;
        public string FooterText { get; set; } = string.Empty;
        public eTaskDialogIcon TaskDialogIcon { get; set; }
        public eTaskDialogButton DialogButtons { get; set; }
        public eTaskDialogBackgroundColor DialogColor { get; set; }
        /// <summary>Command buttons; clicking one runs its command.</summary>
        public Command[] Buttons { get; set; } = Array.Empty<Command>();
    }

    /// <summary>Shows a TaskDialogInfo in a modal form and returns the button that closed it.</summary>
    public static class TaskDialog
    {
        private static Form current;
        private static eTaskDialogResult currentResult;

        public static eTaskDialogResult Show(IWin32Window owner, TaskDialogInfo info)
        {
            using var form = new Form
            {
                Text = info.Title, FormBorderStyle = FormBorderStyle.FixedDialog, MinimizeBox = false, MaximizeBox = false,
                StartPosition = owner == null ? FormStartPosition.CenterScreen : FormStartPosition.CenterParent, AutoSize = true,
                AutoSizeMode = AutoSizeMode.GrowAndShrink, ShowInTaskbar = owner == null,
                BackColor = info.DialogColor == eTaskDialogBackgroundColor.DarkBlue ? Color.FromArgb(32, 48, 80) : SystemColors.Window,
                ForeColor = info.DialogColor == eTaskDialogBackgroundColor.DarkBlue ? Color.White : SystemColors.WindowText
            };
            var layout = new FlowLayoutPanel { FlowDirection = FlowDirection.TopDown, AutoSize = true, Padding = new Padding(12), MaximumSize = new Size(480, 0) };
            form.Controls.Add(layout);
            if (!string.IsNullOrEmpty(info.Header))
                layout.Controls.Add(new Label { Text = info.Header, AutoSize = true, MaximumSize = new Size(450, 0), Font = new Font(form.Font.FontFamily, 11f, FontStyle.Bold) });
            if (!string.IsNullOrEmpty(info.Text))
                layout.Controls.Add(new Label { Text = info.Text, AutoSize = true, MaximumSize = new Size(450, 0), Margin = new Padding(3, 6, 3, 6) });
            foreach (var command in info.Buttons ?? Array.Empty<Command>())
            {
                var button = new Button { Text = command.Text, Image = command.Image, AutoSize = true, TextImageRelation = TextImageRelation.ImageBeforeText, TextAlign = ContentAlignment.MiddleLeft, MinimumSize = new Size(300, 0) };
                var c = command;
                button.Click += (s, e) => c.Execute(c);
                layout.Controls.Add(button);
            }
            var buttons = new FlowLayoutPanel { FlowDirection = FlowDirection.RightToLeft, AutoSize = true, Dock = DockStyle.Bottom };
            foreach (var (flag, result, text) in new[] {
                (eTaskDialogButton.Close, eTaskDialogResult.Close, "Close"), (eTaskDialogButton.Cancel, eTaskDialogResult.Cancel, "Cancel"),
                (eTaskDialogButton.No, eTaskDialogResult.No, "No"), (eTaskDialogButton.Yes, eTaskDialogResult.Yes, "Yes"), (eTaskDialogButton.Ok, eTaskDialogResult.Ok, "OK") })
            {
                if ((info.DialogButtons & flag) == 0) continue;
                var r = result;
                var button = new Button { Text = text, AutoSize = true };
                button.Click += (s, e) => Close(r);
                buttons.Controls.Add(button);
            }
            layout.Controls.Add(buttons);
            if (!string.IsNullOrEmpty(info.FooterText))
                layout.Controls.Add(new Label { Text = info.FooterText, AutoSize = true, MaximumSize = new Size(450, 0), ForeColor = SystemColors.GrayText });
            var previous = current;
            current = form;
            currentResult = eTaskDialogResult.None;
            try
            {
                form.ShowDialog(owner);
                return currentResult;
            }
            finally
            {
                current = previous;
            }
        }

        public static void Close(eTaskDialogResult result = eTaskDialogResult.None)
        {
            if (current == null) return;
            currentResult = result;
            current.Close();
        }
    }
}
