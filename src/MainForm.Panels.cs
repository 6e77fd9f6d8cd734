/*
 * Manages the main window's panels: status bar grip and layout on window state changes, collapsing
 * the sidebar, and swapping the content panel between the photos, files and map views. It also
 * syncs the view-mode buttons with an access check, disables the commands, and shows status text
 * whose label stretches only when the text is too wide. Shared state links these handlers:
 * sidebarCollapsed drives every sidebar visibility, shownStatusKinds remembers which status kinds
 * have been shown, and pendingTooltipImages holds tooltip images until their item first needs
 * them.
 */
using System;
using DevComponents.DotNetBar;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using DevComponents.DotNetBar.Rendering;
using Dr = System.Drawing.Rectangle;
using Img = System.Drawing.Image;
using System.Collections.Concurrent;
using System.Collections.Immutable;

public partial class MainForm : ThemedRibbonForm {
    /// <summary>
    /// The grip is hidden while maximized. Growing and shrinking each width by one pixel forces a
    /// resize pass on the content panel and on the active tab's control without changing their
    /// final size.
    /// </summary>
    private void RefreshGripStyle(object p, System.EventArgs c) {
        statusBar.GrabHandleStyle = base.WindowState == FormWindowState.Maximized ? eGrabHandleStyle.None : eGrabHandleStyle.ResizeHandle;
        contentPanel.Width++;
        contentPanel.Width--;
        var e = documentDock.ActiveTab?.Control;
        if (e != null) {
            e.Width++;
            e.Width--;
        }
        // lastWindowState is recorded only when the window is minimized; other states just set the
        // item text.
        if (base.WindowState == FormWindowState.Minimized) {
            windowStateItem.Text = Strings.Lookup("");
            lastWindowState = base.WindowState;
            return;
        }
        windowStateItem.Text = Strings.Lookup("");
    }

    protected override bool IsTrayEnabled => false;

    private void OnSidebarToggleClick(object c, System.EventArgs e) => ToggleSidebar();

    /// <summary>
    /// sidebarCollapsed is the single source of truth: image index 1 means collapsed and 0 means
    /// expanded, and the collapsed item shows exactly when the four panels below are hidden.
    /// </summary>
    private void ToggleSidebar() {
        if (!sidebarCollapsed) {
            sidebarToggleButton.ImageIndex = 1;
            sidebarCollapsed = true;
        } else {
            sidebarToggleButton.ImageIndex = 0;
            sidebarCollapsed = false;
        }
        collapsedSidebarItem.Visible = sidebarCollapsed;
        // Layout is suspended so the four visibility changes are laid out in one pass by
        // ResumeLayout(true).
        base.SuspendLayout();
        sidebarPanel.Visible = !sidebarCollapsed;
        sidebarSplitter.Visible = !sidebarCollapsed;
        navigationPanel.Visible = !sidebarCollapsed;
        filterPanel.Visible = !sidebarCollapsed;
        base.ResumeLayout(true);
    }

    private void OnSidebarHeaderClick(object c, System.EventArgs e) => ToggleSidebar();

    private void OnShowPhotosClick(object c, System.EventArgs e) {
        ShowPhotosPanel();
        // The preview is placed over the content panel's screen rectangle, taken after the new
        // view has been docked into it.
        DocumentPreviewForm.ShowAt(Strings.Lookup(""), new Dr(contentPanel.PointToScreen(Point.Empty), contentPanel.Size), Gear.Down);
    }

    private void ShowPhotosPanel() {
        // Clearing first leaves the panel with only the chosen view, so Controls[0] is the view
        // just added; the views live in fields and are re-added on each switch.
        contentPanel.Controls.Clear();
        contentPanel.Controls.Add(photosView);
        contentPanel.Controls[0].Dock = DockStyle.Fill;
        photosButton.Checked = true;
    }

    private void OnShowFilesClick(object c, System.EventArgs e) {
        ShowFilesPanel();
        DocumentPreviewForm.ShowAt(Strings.Lookup(""), new Dr(contentPanel.PointToScreen(Point.Empty), contentPanel.Size), Gear.Down);
    }

    private void ShowFilesPanel() {
        contentPanel.Controls.Clear();
        contentPanel.Controls.Add(filesView);
        contentPanel.Controls[0].Dock = DockStyle.Fill;
        filesButton.Checked = true;
    }

    private void OnShowMapClick(object sender, System.EventArgs p) {
        ShowMapPanel();
        DocumentPreviewForm.ShowAt(Strings.Lookup(""), new Dr(contentPanel.PointToScreen(Point.Empty), contentPanel.Size), Gear.Down);
    }

    private void ShowMapPanel() {
        contentPanel.Controls.Clear();
        contentPanel.Controls.Add(mapView);
        contentPanel.Controls[0].Dock = DockStyle.Fill;
        mapButton.Checked = true;
    }

    /// <summary>
    /// The image is applied once per item: the tooltip is read, given the image and stored again,
    /// and the pending entry is removed so later events leave it alone.
    /// </summary>
    private void ApplyItemTooltipImage(object c, System.EventArgs e) {
        if (c is ButtonItem bi && pendingTooltipImages.TryGetValue(bi.Name, out var img)) {
            SuperTooltipInfo old = tooltipManager.GetSuperTooltip(bi);
            old.BodyImage = img;
            pendingTooltipImages.Remove(bi.Name);
            tooltipManager.SetSuperTooltip(bi, old);
        }
    }

    /// <summary>
    /// The first checked button in this fixed order decides the kind. List, Recent and None have no
    /// setting and switch without a check. When the check fails, the button of CurrentViewKind is
    /// checked again; for example, Threshold refused while List is current re-checks
    /// listModeButton.
    /// </summary>
    private void UpdateSelectedViewMode(object p, System.EventArgs c) {
        ItemKind t;
        if (systemModeButton.Checked) {
            t = ItemKind.System;
        } else if (detailsModeButton.Checked) {
            t = ItemKind.Details;
        } else if (listModeButton.Checked) {
            t = ItemKind.List;
        } else if (thumbnailsModeButton.Checked) {
            t = ItemKind.Thumbnails;
        } else if (pendingModeButton.Checked) {
            t = ItemKind.Pending;
        } else if (recentModeButton.Checked) {
            t = ItemKind.Recent;
        } else if (verboseModeButton.Checked) {
            t = ItemKind.Verbose;
        } else if (currentModeButton.Checked) {
            t = ItemKind.Current;
        } else if (middleModeButton.Checked) {
            t = ItemKind.Middle;
        } else if (thresholdModeButton.Checked) {
            t = ItemKind.Threshold;
        } else if (oldModeButton.Checked) {
            t = ItemKind.Old;
        } else {
            t = ItemKind.None;
        }
        BoolSetting s = t switch {
            ItemKind.Threshold => ProductCatalog.ProductDefinitions.ThresholdSetting,
            ItemKind.System => ProductCatalog.ProductDefinitions.SystemSetting,
            ItemKind.Verbose => ProductCatalog.ProductDefinitions.VerboseSetting,
            ItemKind.Middle => ProductCatalog.ProductDefinitions.MiddleSetting,
            ItemKind.Old => ProductCatalog.ProductDefinitions.OldSetting,
            ItemKind.Current => ProductCatalog.ProductDefinitions.CurrentSetting,
            ItemKind.Pending => ProductCatalog.ProductDefinitions.PendingSetting,
            _ => null
        };
        if (s == null || Guard<bool>.Evaluate(AccessChecker.Check(s, Priority.Normal, new AccessOptions { Owner = this }, null))) {
            SwitchView(t, true, true);
        } else {
            var button = CurrentViewKind switch {
                ItemKind.List => listModeButton,
                ItemKind.Details => detailsModeButton,
                ItemKind.Thumbnails => thumbnailsModeButton,
                ItemKind.Pending => pendingModeButton,
                ItemKind.System => systemModeButton,
                ItemKind.Verbose => verboseModeButton,
                ItemKind.Current => currentModeButton,
                ItemKind.Recent => recentModeButton,
                ItemKind.Middle => middleModeButton,
                ItemKind.Old => oldModeButton,
                ItemKind.Threshold => thresholdModeButton,
                _ => null
            };
            if (button != null) button.Checked = true;
        }
    }

    /// <summary>
    /// Commands 2, 4, 5, 19 and 23 are also hidden and command 13 is only hidden; the empty span
    /// then clears the status text and icons.
    /// </summary>
    private void DisableAllMenuItems() {
        commandItem1.Enabled = false;
        commandItem2.Enabled = commandItem2.Visible = false;
        commandItem3.Enabled = false;
        commandItem4.Enabled = false;
        commandItem5.Enabled = false;
        commandItem4.Visible = false;
        commandItem5.Visible = false;
        commandItem6.Enabled = false;
        commandItem7.Enabled = false;
        commandItem8.Enabled = false;
        commandItem9.Enabled = false;
        sizeMenu.Enabled = false;
        commandItem10.Enabled = commandItem11.Enabled = commandItem12.Enabled = false;
        commandItem13.Visible = false;
        commandItem14.Enabled = false;
        commandItem15.Enabled = false;
        commandItem16.Enabled = false;
        selectionIcon.Enabled = false;
        commandItem17.Enabled = false;
        commandItem18.Enabled = false;
        commandItem19.Enabled = commandItem19.Visible = false;
        commandItem20.Enabled = false;
        commandItem21.Enabled = false;
        commandItem22.Enabled = false;
        commandItem23.Enabled = commandItem23.Visible = false;
        SetStatusText(ItemKind.None, []);
    }

    private void SetSidebarExpanded(bool c) => sidebarPanel.Expanded = c;

    /// <summary>
    /// An empty span clears the icons and texts and returns before anything is recorded.
    /// </summary>
    private void SetStatusText(ItemKind c, ReadOnlySpan<string> e) {
        statusLabel.EnableMarkup = false;
        // Markup and the tooltip are reset here; UpdateLabelStretch sets the tooltip again only
        // when the text needs stretching.
        GlobalSettings.Tooltips.Apply(statusLabel, null);
        if (e.IsEmpty) {
            statusIconLabel.Image = statusTrailingLabel.Image = null;
            statusIconLabel.Text = statusLabel.Text = "";
            return;
        }
        // The first message is shown the first time a kind appears; later, or when the edition
        // level is above 3, a random message is picked. With three messages, index 0 comes first,
        // then 0 to 2; Math.Min keeps the index within the span.
        int index = ActiveEdition.Current.Level > 3 || shownStatusKinds.Contains(c)
            ? Math.Min(e.Length - 1, Random.Shared.Next(e.Length)) : 0;
        var text = e[index];
        shownStatusKinds.Add(c);
        statusLabel.Text = text;
        UpdateLabelStretch();
        statusIconLabel.Image = statusTrailingLabel.Image = AlertStyle.Icon;
        statusIconLabel.Text = Strings.Lookup("");
    }

    private void OnStatusTimerTick(object e, System.EventArgs c) => UpdateLabelStretch();

    /// <summary>
    /// Also runs on each status timer tick, so the stretch follows changes in the host's width.
    /// </summary>
    private void UpdateLabelStretch() {
        // Nothing happens without a label, text or host.
        if (statusLabel is not { } ld || StringExtensions.IsEmpty(ld.Text) || statusHost == null) return;
        var autoStretch = true;
        try {
            // The text is measured with no width limit, falling back to the host font when the
            // label has none.
            var size = DrawingHelpers.MeasureText(statusLabel.Text, statusLabel.Font ?? statusHost.Font, int.MaxValue, default, null, default);
            // 220 pixels of the host are kept for the other status items: with a host 800 wide,
            // text 600 wide exceeds 580, so the label stretches.
            statusLabel.Stretch = autoStretch = size.Width > statusHost.Width - 220;
        }
        catch {statusLabel.Stretch = false; statusLabel.Width = statusHost.Width - 220; }
        // The trailing label and spacer take up the slack only while the status label does not
        // stretch.
        statusTrailingLabel.Stretch = statusSpacer.Stretch = !autoStretch;
        // Text long enough to stretch may be cut off, so the full text is given as its tooltip.
        if (autoStretch) GlobalSettings.Tooltips.Apply(statusLabel, statusLabel.Text);
    }
}
