/*
 * Extends the main form with docking support and defines a fixed-size dialog that hosts a super
 * tooltip. The BarManager property attaches dock and tab-closing handlers to whichever manager is
 * assigned. GetDockedViews walks that manager's bars to find the exportable views held in docked
 * panels. TooltipHostForm refreshes tips and builds tooltip content each time its tooltip is about
 * to show.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using Panel = System.Windows.Forms.Panel;

public partial class MainForm : ThemedRibbonForm
{
    private DevComponents.DotNetBar.DotNetBarManager _barManager;

    /// <summary>
    /// Both accessors lock on the form instance through the Synchronized option. The setter
    /// detaches the handlers from the previous manager before attaching them to the new one, so a
    /// replaced manager no longer raises events into this form. Assigning null only detaches.
    /// </summary>
    internal DevComponents.DotNetBar.DotNetBarManager BarManager
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        get
        {
            return _barManager;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        set
        {
            if (_barManager is not null)
            {
                _barManager.BarDock -= RebindDockTabEvents;
                _barManager.DockTabClosing -= OnDockTabClosing;
            }
            _barManager = value;
            if (_barManager is not null)
            {
                _barManager.BarDock += RebindDockTabEvents;
                _barManager.DockTabClosing += OnDockTabClosing;
            }
        }
    }

    private static Color PanelBackColor;
    /// <summary>
    /// Runs once before MainForm is first used and fixes the light blue used for panels;
    /// TooltipHostForm sets the same RGB value directly.
    /// </summary>
    static MainForm()
    {
        PanelBackColor = Color.FromArgb(207, 228, 248);
    }

    /// <summary>
    /// Lazily yields each exportable view paired with the dock item hosting it. Only
    /// DockContainerItems whose control is a Panel are considered, and only the panel's first child
    /// is checked: a panel whose child at index 0 is not an ExportableView is skipped even if a
    /// later child is one. The bars are read when iteration starts, not when the method is called.
    /// </summary>
    private IEnumerable<(ExportableView, DevComponents.DotNetBar.DockContainerItem)> GetDockedViews ()
    {
        foreach( DevComponents.DotNetBar.Bar item in BarManager.Bars )
        {
            foreach( DevComponents.DotNetBar.BaseItem i in item.Items )
            {
                if (!(i is DevComponents.DotNetBar.DockContainerItem did))
                {
                    continue;
                }
                if (!(did.Control is Panel panel))
                {
                    continue;
                }
                if (CoreUtilities.TryGetAt (panel.Controls, 0, out object obj2) && obj2 is ExportableView view)
                {
                    yield return (view, did);
                }
            }
        }
    }
}

public class TooltipHostForm : StatusView
{
    private System.ComponentModel.IContainer components;
    private DevComponents.DotNetBar.SuperTooltip superTooltip;

    public TooltipHostForm()
    {
        this.InitializeComponent();
        // Before each display, tips are refreshed first so that ComposeTooltip builds the content
        // from current data.
        this.superTooltip.BeforeTooltipDisplay += delegate(object sender, SuperTooltipEventArgs e)
        {
            TipsHost.RefreshTips(true);
            GlobalSettings.ComposeTooltip(sender, e);
        };
        this.StartPosition = FormStartPosition.CenterParent;
    }

    internal void OnBeforeTooltipDisplay(object sender, SuperTooltipEventArgs e)
    {
        TipsHost.RefreshTips(true);
        GlobalSettings.ComposeTooltip(sender, e);
    }

    /// <summary>
    /// Closes this dialog, then gives focus back to the main window.
    /// </summary>
    protected virtual void CloseDialog()
    {
        this.Close();
        ((Form)MainForm.Instance).Activate();
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && this.components is not null)
        {
            this.components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Builds a fixed-border dialog with no maximize or minimize box that is hidden from the
    /// taskbar and opens centered on its parent. Layout is suspended while the properties are set.
    /// </summary>
    private void InitializeComponent ()
    {
        this.superTooltip = new DevComponents.DotNetBar.SuperTooltip();
        this.SuspendLayout();
        this.superTooltip.AntiAlias = false;
        this.superTooltip.DefaultFont = new System.Drawing.Font("宋体", 8F);
        this.superTooltip.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
        this.superTooltip.MinimumTooltipSize = new System.Drawing.Size(150, 50);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.BackColor = Color.FromArgb(207, 228, 248);
        this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
        this.ClientSize = new System.Drawing.Size(292, 266);
        this.DoubleBuffered = true;
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = "检查更新";
        this.ShowIcon = false;
        this.ShowInTaskbar = false;
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
        this.ResumeLayout(false);
    }
}
