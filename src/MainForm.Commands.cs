/*
 * Handles the main window's ribbon, tray and menu commands. Most handlers follow one pattern: flip
 * or read a button's Checked state and then, only when a view is active, copy it into
 * ActiveView.Session.Config. With no view open, only the button changes. Several commands first
 * pass an AccessChecker gate on a product setting and stop if it fails. Print commands ask the
 * active view for a PrintDocument and show a dialog only when one is supplied. Tray handlers
 * switch between a minimized, taskbar-hidden window and a restored one, and the remaining handlers
 * forward fixed arguments to static dialog helpers.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using DevComponents.DotNetBar;

public partial class MainForm : ThemedRibbonForm
{
    /// <summary>
    /// Forces the ribbon bars to lay out again by temporarily adjusting their widths.
    /// </summary>
    private void NudgeRibbonWidths()
    {
        // Layout is suspended on both controls so each one-pixel widening and its undo form a
        // pair; ResumeLayout then performs the pending layout at the unchanged final width, which
        // makes the bars re-measure themselves.
        _ribbon.SuspendLayout();
        _ribbonWorkPanel.SuspendLayout();

        _ribbon.Width++;
        _ribbon.Width--;

        _ribbonWorkPanel.Width++;
        _ribbonWorkPanel.Width--;

        _ribbon.ResumeLayout();
        _ribbonWorkPanel.ResumeLayout();
        // Repaints the work zone after the ribbon and its panel have laid out again.
        _workZone.Refresh();
    }

    /// <summary>
    /// The _minimizeToTray flag picks the direction: when set, the window is maximized and returned
    /// to the taskbar; otherwise it is minimized and removed from it. Restoring always goes to
    /// Maximized, not to the state saved by ToggleWindowVisibility.
    /// </summary>
    internal void ToggleMinimizeToTray()
    {
        if (_minimizeToTray)
        {
            _minimizeToTray = false;
            WindowState = FormWindowState.Maximized;
            ShowInTaskbar = true;
        }
        else
        {
            _minimizeToTray = true;
            WindowState = FormWindowState.Minimized;
            ShowInTaskbar = false;
        }
    }

    private void OnTrayMiddleClick(object? sender, MouseEventArgs e)
    {
        // Only the left button restores the window; any other button is ignored.
        if (e.Button != MouseButtons.Left) return;

        RestoreWindow();
    }

    private void HandleIdyClick(object? sender, EventArgs e)
    {
        TutorTipGroup.ShowNext();
    }

    private void ShowPopupIfAllowed(object? sender, EventArgs e)
    {
        // Access gate: the setting is checked with Required priority and this form as Owner; if
        // the check does not succeed, no view is built and no popup appears.
        BoolSetting setting = ProductCatalog.ProductDefinitions.WaitingSetting;
        var options = default(AccessOptions);
        options.Owner = this;
        if (!Guard<bool>.Succeeded(AccessChecker.Check(setting, Priority.Required, options, null)))
        {
            return;
        }

        // A new series collection is built from the active view's session for the current view
        // kind and handed to CreateView before the popup opens.
        var view = new SeriesCollection(ActiveView.Session, CurrentViewKind);
        CreateView(CurrentViewKind, view);
        // The rectangle is the anchor's client origin converted to screen coordinates plus its
        // size, so the popup lines up with _popupAnchor wherever the form is placed.
        DocumentPreviewForm.ShowAt(Strings.Lookup(""), new Rectangle(_popupAnchor.PointToScreen(new Point(0, 0)), _popupAnchor.Size), Gear.Normal);
    }

    private void ShowPrintPreview()
    {
        // Stays null unless the view fills it through the out parameter.
        PrintDocument printDocument = default;

        // The null-conditional with ?? false treats a missing view the same as a view that returns
        // no document, so nothing is shown in either case.
        if (ActiveView?.TryGetPreviewDocument(out printDocument) ?? false)
        {
            _printPreviewDialog1.Document = printDocument;
            _printPreviewDialog1.ShowDialog();
        }
    }

    private void ShowPrintDialog()
    {
        PrintDocument printDocument = default;

        if (ActiveView?.TryGetPrintDocument(out printDocument) ?? false)
        {
            // UseEXDialog = false selects the classic print dialog. The dialog is given the
            // document's own PrinterSettings, so the printer and options chosen in it are the ones
            // the Print call below uses.
            var dlg = new PrintDialog
            {
                Document = printDocument,
                UseEXDialog = false,
                PrinterSettings = printDocument.PrinterSettings
            };

            // The using block disposes the dialog once it closes, whatever result it returns.
            using (dlg)
            {
                // Printing happens only on OK; Cancel or closing the dialog leaves the document
                // unprinted.
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    dlg.Document.Print();
                }
            }
        }
    }

    private void OnPrintPreviewClick(object? sender, EventArgs e)
    {
        ShowPrintPreview();
    }

    private void OnPrintDialogClick(object? sender, EventArgs e)
    {
        ShowPrintDialog();
    }

    /// <summary>
    /// Print setup runs the same path as the print command, so it can also end in printing.
    /// </summary>
    private void OnPrintSetupClick(object? sender, EventArgs e)
    {
        ShowPrintDialog();
    }

    private void RunJgfCommand(object? sender, EventArgs e)
    {
        // Expects an open view, because ActiveView is used here without the HasActiveView check
        // that other handlers make.
        ActiveView.TryRunAction();
    }

    private void ApplyCheckedFlags(object? sender, EventArgs e)
    {
        // The mask starts at ByteMask.None and passes through three nested FlagHelper.Set calls,
        // each given one copy menu item's Checked value with its flag: Results, then Header, then
        // Remark.
        ActiveView.ExportToFile(
            FlagHelper.Set(FlagHelper.Set(FlagHelper.Set(ByteMask.None, _copyResultsMenuItem.Checked, ByteMask.Results), _copyHeaderMenuItem.Checked, ByteMask.Header), _copyRemarkMenuItem.Checked, ByteMask.Remark));
    }

    private void RunJgpCommand(object? sender, EventArgs e)
    {
        ActiveView.RunOptionalAction();
    }

    private void SetModeFromSelection(object? sender, EventArgs e)
    {
        if (!HasActiveView)
        {
            return;
        }

        // Third is the default, so any sender other than the two named scale buttons selects it.
        var slot = Slot.Third;
        if (sender == _secondScaleButton)
        {
            slot = Slot.Second;
        }
        else if (sender == _firstScaleButton)
        {
            slot = Slot.First;
        }

        // The new scale is stored first; ApplyStyleToPages then receives the current ValueFormat
        // together with the same slot.
        ActiveView.Session.Config.TrendScale = slot;
        ApplyStyleToPages(ActiveView.Session.Config.ValueFormat, slot);
    }

    private void ToggleOptionCp(object? sender, EventArgs e)
    {
        // The button is inverted before the view check, so with no active view the button still
        // changes while no config is updated; the later Toggle handlers follow the same order.
        _showGridBandsButton.Checked = !_showGridBandsButton.Checked;
        if (HasActiveView)
        {
            ActiveView.Session.Config.ShowGridBands = _showGridBandsButton.Checked;
        }
    }

    private void ToggleOptionCb(object? sender, EventArgs e)
    {
        _showAxisTitlesButton.Checked = !_showAxisTitlesButton.Checked;
        if (HasActiveView)
        {
            ActiveView.Session.Config.ShowAxisTitles = _showAxisTitlesButton.Checked;
        }
    }

    private void SaveButtonCheckedState(object? sender, EventArgs e)
    {
        // Only ButtonItem senders are handled; any other sender, or no active view, returns with
        // nothing changed.
        var item = sender as ButtonItem;
        if (item is null || !HasActiveView) return;

        // Branches compare the item's Name exactly and case-sensitively, copy its Checked value
        // into one config flag and return on the first match; a name that matches nothing changes
        // nothing.
        if (item.Name == "asq")
        {
            ActiveView.Session.Config.SmoothCurves = item.Checked;
            return;
        }

        if (item.Name == "ast")
        {
            ActiveView.Session.Config.ShowMinorTicks = item.Checked;
            return;
        }

        if (item.Name == "asr")
        {
            ActiveView.Session.Config.ShowTooltips = item.Checked;
            return;
        }

        // The last three branches compare against Strings.Lookup results rather than literals, so
        // they match whatever those lookups return at run time.
        if (item.Name == Strings.Lookup(""))
        {
            ActiveView.Session.Config.ShowLegend = item.Checked;
            return;
        }

        if (item.Name == Strings.Lookup(""))
        {
            ActiveView.Session.Config.ShowMarkers = item.Checked;
            return;
        }

        if (item.Name == Strings.Lookup(""))
        {
            ActiveView.Session.Config.ShowDataLabels = item.Checked;
        }
    }

    private void SaveSecondaryCheckedState(object? sender, EventArgs e)
    {
        var item = sender as ButtonItem;
        if (item is null || !HasActiveView) return;

        // Same matching as above, for the three trend flags.
        if (item.Name == "atf")
        {
            ActiveView.Session.Config.ShowTrendRange = item.Checked;
            return;
        }

        if (item.Name == "ate")
        {
            ActiveView.Session.Config.ShowTrendArea = item.Checked;
            return;
        }

        if (item.Name == "ath")
        {
            ActiveView.Session.Config.ShowTrendMarkers = item.Checked;
        }
    }

    private void SetPositionFromItemName(object? sender, EventArgs e)
    {
        if (!HasActiveView)
        {
            return;
        }

        TrendViewSettings settings = ActiveView.Session.Config;
        Transform transform;

        // Unlike the checked-state handlers, the name is lower-cased with the invariant culture,
        // so matching ignores case. A sender that is not a ButtonItem, or has no name, yields null
        // and falls through to Transform.None.
        var name = (sender as ButtonItem)?.Name?.ToLowerInvariant();

        if (name == "asz")
        {
            transform = Transform.Solid;
        }
        else if (name == "ata")
        {
            transform = Transform.Dashed;
        }
        else if (name == "atb")
        {
            transform = Transform.Dotted;
        }
        else if (name == "atc")
        {
            transform = Transform.DashDot;
        }
        else
        {
            transform = Transform.None;
        }

        // The line style is written on every path, so an unrecognized sender resets it to None
        // rather than leaving it as it was.
        settings.LineStyle = transform;
    }

    private void ToggleOptionCr(object? sender, EventArgs e)
    {
        _showBaselineButton.Checked = !_showBaselineButton.Checked;
        if (HasActiveView)
        {
            ActiveView.Session.Config.ShowBaseline = _showBaselineButton.Checked;
        }
    }

    private void ToggleOptionCo(object? sender, EventArgs e)
    {
        _showZeroLineButton.Checked = !_showZeroLineButton.Checked;
        if (HasActiveView)
        {
            ActiveView.Session.Config.ShowZeroLine = _showZeroLineButton.Checked;
        }
    }

    private void SetDisplayModeOne(object? sender, EventArgs e)
    {
        if (HasActiveView)
        {
            // With no active view the click has no effect; the other point-style handlers differ
            // only in the DisplayMode they store.
            ActiveView.Session.Config.PointStyle = DisplayMode.Dot;
        }
    }

    private void SetDisplayModeTwo(object? sender, EventArgs e)
    {
        if (HasActiveView)
        {
            ActiveView.Session.Config.PointStyle = DisplayMode.Square;
        }
    }

    private void SaveGwqOption(object? sender, EventArgs e)
    {
        if (HasActiveView)
        {
            // Copies the button's current Checked value as it stands, without inverting it as the
            // Toggle handlers do.
            ActiveView.Session.Config.ShowPointLabels = _showPointLabelsButton.Checked;
        }
    }

    private void SaveRadioIndex(object? sender, EventArgs e)
    {
        if (!HasActiveView) return;

        // 5 is the fallback when none of the size 2, 3 or 4 buttons is checked. The checks run in
        // order and the first checked one wins: with both size 3 and size 4 checked, the stored
        // size is 3.
        var scale = 5;

        if (_markerSize2Button.Checked)
        {
            scale = 2;
        }
        else if (_markerSize3Button.Checked)
        {
            scale = 3;
        }
        else if (_markerSize4Button.Checked)
        {
            scale = 4;
        }

        ActiveView.Session.Config.MarkerSize = scale;
    }

    private void SetDisplayModeFour(object? sender, EventArgs e)
    {
        if (HasActiveView)
        {
            ActiveView.Session.Config.PointStyle = DisplayMode.Diamond;
        }
    }

    private void OpenGiyWindow(object? sender, EventArgs e)
    {
        // Same access gate as the popup command, using PolicySetting; preferences open only when
        // the check succeeds.
        BoolSetting setting = ProductCatalog.ProductDefinitions.PolicySetting;
        var options = default(AccessOptions);
        options.Owner = this;
        if (!Guard<bool>.Succeeded(AccessChecker.Check(setting, Priority.Required, options, null)))
        {
            return;
        }

        UserPreferences2.Open(_preferences);
    }

    private void RunIlrAction(object? sender, EventArgs e)
    {
        DateRangeDialog.exportUiWindow(false, null);
    }

    private void RunAictAction(object? sender, EventArgs e)
    {
        AppSettings2.Current.Apply(default(StatusCode5), MergeMode.None);
    }

    private void OnRestoreRequested(object? sender, EventArgs e)
    {
        RestoreWindow();
    }

    /// <summary>
    /// Any state other than Minimized counts as visible. Hiding saves the current state in
    /// _previousWindowState before minimizing, and showing restores it, so a window hidden while
    /// Maximized comes back Maximized. The restore menu item's text is replaced on both paths.
    /// </summary>
    private void ToggleWindowVisibility()
    {
        if (WindowState != FormWindowState.Minimized)
        {
            _restoreMenuItem.Text = Strings.Lookup("");
            _previousWindowState = WindowState;
            WindowState = FormWindowState.Minimized;
            ShowInTaskbar = false;
            return;
        }

        _restoreMenuItem.Text = Strings.Lookup("");
        WindowState = _previousWindowState;
        // Activate brings the restored window forward; the taskbar button is turned back on only
        // if it was off.
        Activate();
        if (!ShowInTaskbar)
        {
            ShowInTaskbar = true;
        }
    }

    private void OnTrayDoubleClick(object? sender, EventArgs e)
    {
        ToggleWindowVisibility();
    }

    private void OnTrayRestoreClick(object? sender, EventArgs e)
    {
        ToggleWindowVisibility();
    }

    private void NavigatePrevious(object? sender, EventArgs e)
    {
        // The handlers that call ShowIndexedDialog differ only in the integer they pass: -1 and 1
        // here, 3, 6 and 5 in the view-mode handlers below.
        DateTimeHelper.ShowIndexedDialog(-1);
    }

    private void NavigateNext(object? sender, EventArgs e)
    {
        DateTimeHelper.ShowIndexedDialog(1);
    }

    private void SelectViewModeThree(object? sender, EventArgs e)
    {
        DateTimeHelper.ShowIndexedDialog(3);
    }

    private void SelectViewModeSix(object? sender, EventArgs e)
    {
        DateTimeHelper.ShowIndexedDialog(6);
    }

    private void SelectViewModeFive(object? sender, EventArgs e)
    {
        DateTimeHelper.ShowIndexedDialog(5);
    }

    /// <summary>
    /// The report and status handlers pass fixed arguments to BrandingText, and each Alt variant
    /// passes exactly the same arguments as its counterpart.
    /// </summary>
    private void ShowReportDialog(object? sender, EventArgs e)
    {
        BrandingText.ShowReport("", "", null, "", null, AccessMask.All);
    }

    private void ShowSettingsDialog(object? sender, EventArgs e)
    {
        BrandingText.ShowStatus(HttpStatus.BadRequest, "", "", null, "", null, AccessMask.All);
    }

    private void ShowSettingsDialogAlt(object? sender, EventArgs e)
    {
        BrandingText.ShowStatus(HttpStatus.BadRequest, "", "", null, "", null, AccessMask.All);
    }

    private void ShowReportDialogAlt(object? sender, EventArgs e)
    {
        BrandingText.ShowReport("", "", null, "", null, AccessMask.All);
    }

    private void ShowPanelTwo(object? sender, EventArgs e)
    {
        BrandingText.ShowPanel(StatusCode6.Secondary, null, null, null, null, AccessMask.All);
    }

    private void ShowNullableDialog(object? sender, EventArgs e)
    {
        BrandingText.ShowOptional(default(StatusCode6?), null, null, null, null, AccessMask.All);
    }

    private void ShowHelpDialog(object? sender, EventArgs e)
    {
        BrandingText.ShowStatus(HttpStatus.PreconditionFailed, "", "", null, "", null, AccessMask.All);
    }

    private void ShowFormViaIe(object? sender, EventArgs e)
    {
        DateTimeHelper.OpenManualForForm(this);
    }

    private void RunIeHvo(object? sender, EventArgs e)
    {
        DateTimeHelper.ShowPickerAndApply();
    }

    private void ShowPanelPopup(object? sender, EventArgs e)
    {
        // Anchors on the ribbon's currently selected panel instead of a fixed control, and passes
        // Gear.Docked where the other popups pass Gear.Normal.
        DocumentPreviewForm.ShowAt("ip", new Rectangle(_ribbonControl.SelectedPanel.PointToScreen(new Point(0, 0)), _ribbonControl.SelectedPanel.Size), Gear.Docked);
    }

    private void ShowSdPopup(object? sender, EventArgs e)
    {
        DocumentPreviewForm.ShowAt("sd", new Rectangle(_sdAnchor.PointToScreen(new Point(0, 0)), _sdAnchor.Size), Gear.Normal);
    }

    private void ShowTiPopup(object? sender, EventArgs e)
    {
        DocumentPreviewForm.ShowAt("ti", new Rectangle(_tiAnchor.PointToScreen(new Point(0, 0)), _tiAnchor.Size), Gear.Normal);
    }

    private void ShowNePopup(object? sender, EventArgs e)
    {
        DocumentPreviewForm.ShowAt(Strings.Lookup(""), new Rectangle(_neAnchor.PointToScreen(new Point(0, 0)), _neAnchor.Size), Gear.Normal);
    }

    private void ShowNcPopup(object? sender, EventArgs e)
    {
        DocumentPreviewForm.ShowAt(Strings.Lookup(""), new Rectangle(_ncAnchor.PointToScreen(new Point(0, 0)), _ncAnchor.Size), Gear.Normal);
    }

    private void ShowLyPopup(object? sender, EventArgs e)
    {
        DocumentPreviewForm.ShowAt(Strings.Lookup(""), new Rectangle(_lyAnchor.PointToScreen(new Point(0, 0)), _lyAnchor.Size), Gear.Normal);
    }

    private void ShowRlPopup(object? sender, EventArgs e)
    {
        DocumentPreviewForm.ShowAt(Strings.Lookup(""), new Rectangle(_rlAnchor.PointToScreen(new Point(0, 0)), _rlAnchor.Size), Gear.Normal);
    }

    private void RunIeHvk(object? sender, MouseEventArgs e)
    {
        DateTimeHelper.ShowSimpleDialog();
    }

    private void ShowSuperTooltip(object? sender, EventArgs e)
    {
        // The sender is cast to IComponent, so this must be wired to a component's event; that
        // component becomes the tooltip's target.
        tooltipManager.SetSuperTooltip((IComponent)sender, new SuperTooltipInfo(Strings.Lookup(""), "", Strings.Lookup(""), null, null, (eTooltipColor)18));
    }

    private void ShowInfoDialog(object? sender, EventArgs e)
    {
        BrandingText.ShowStatus(HttpStatus.ResetContent, "", Strings.Lookup(""), null, "", null, AccessMask.All);
    }

    /// <summary>
    /// Passes the _instance field by reference, with a factory that creates a new MainForm, to
    /// SingletonHelper.GetOrCreate, and returns its result.
    /// </summary>
    public static MainForm Instance
    {
        get
        {
            return SingletonHelper.GetOrCreate(ref _instance, () => new MainForm());
        }
    }

    public bool IsAlive
    {
        get
        {
            return this != null;
        }
    }

    /// <summary>
    /// Gives the base form the tray icon held in _notifyIcon.
    /// </summary>
    protected override NotifyIcon TrayIcon
    {
        get
        {
            return _notifyIcon;
        }
    }

    private void ToggleGwbOption(object? sender, EventArgs e)
    {
        _showGridLinesButton.Checked = !_showGridLinesButton.Checked;
        if (HasActiveView)
        {
            ActiveView.Session.Config.ShowGridLines = _showGridLinesButton.Checked;
        }
    }

    private void ToggleOptionCs(object? sender, EventArgs e)
    {
        _showHighlightsButton.Checked = !_showHighlightsButton.Checked;
        if (HasActiveView)
        {
            ActiveView.Session.Config.ShowHighlights = _showHighlightsButton.Checked;
        }
    }

    private void ToggleOptionQf(object? sender, EventArgs e)
    {
        // If the access check fails, the average-line button is forced unchecked and the config is
        // left alone. Only on success does the button toggle and, with an active view, get
        // mirrored into ShowAverageLine.
        BoolSetting setting = ProductCatalog.ProductDefinitions.AnnualSetting;
        var options = default(AccessOptions);
        options.Owner = this;
        if (!Guard<bool>.Succeeded(AccessChecker.Check(setting, Priority.Required, options, null)))
        {
            _showAverageLineButton.Checked = false;
            return;
        }

        _showAverageLineButton.Checked = !_showAverageLineButton.Checked;
        if (HasActiveView)
        {
            ActiveView.Session.Config.ShowAverageLine = _showAverageLineButton.Checked;
        }
    }

    private void ToggleOptionBy(object? sender, EventArgs e)
    {
        _trendNextToValueButton.Checked = !_trendNextToValueButton.Checked;
        if (HasActiveView)
        {
            ActiveView.Session.Config.TrendNextToValue = _trendNextToValueButton.Checked;
        }
    }

    private void ApplyDefaultLayout(object? sender, EventArgs e)
    {
        ApplyBasicMode(true, true, false);
    }

    private void ShowAdvancedDialog(object? sender, EventArgs e)
    {
        BrandingText.ShowStatus(HttpStatus.LengthRequired, "", "", null, "", null, AccessMask.All);
    }

    private void ShowActivationDialog(object? sender, EventArgs e)
    {
        BrandingText.ShowError(ErrorCode2.ActivationRequired, null, null, AccessMask.All);
    }

    private void ShowRegistrationDialog(object? sender, EventArgs e)
    {
        BrandingText.ShowError(ErrorCode2.RegistrationRequired, null, null, AccessMask.All);
    }

    /// <summary>
    /// Releases the unmanaged resources used by the Form and optionally releases the managed resources.
    /// </summary>
    /// <param name="disposing">
    /// <c>true</c> to release both managed and unmanaged resources; otherwise, <c>false</c> to release
    /// only unmanaged resources.
    /// </param>
    protected override void Dispose(bool disposing)
    {
        // The designer components container is disposed only when disposing is true; base.Dispose
        // runs in both cases.
        if (disposing && components != null)
        {
            components.Dispose();
        }

        base.Dispose(disposing);
    }
}
