/*
 * Adds saving, exporting, printing and action handling to views, and embeds an Avalonia control in
 * a Windows Forms host. The generic subclass forwards the hosted control's focus and pointer-enter
 * events as WinForms focus. Config events pass through overlay cleanup into virtual action hooks.
 * Saving first runs a per-kind access check. The chosen file's extension then selects one of three
 * outputs: report text built from filtered export cells, an image drawn from a control, or an XML
 * data set. Print and preview documents come from overridable hooks, and a shared save dialog is
 * built once by the static constructor.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using SaveFileDialog = System.Windows.Forms.SaveFileDialog;
using Control = System.Windows.Forms.Control;

abstract partial class HostedControlView<T> : ExportableView where T : Avalonia.Controls.Control, new()
{
    /// <summary>
    /// Builds the host with its layout suspended so that docking and the optional content size
    /// apply in one pass. The view's own layout is suspended while the host is added, and both
    /// resume without forcing an immediate layout. ContentSize is set only when size has a value;
    /// capabilities, size and count also pass to the base constructor.
    /// </summary>
    public HostedControlView(SeriesCollection collection, Grade2 capabilities = Grade2.Frames, System.Drawing.Size? size = default, int? count = 1)
    : base(collection, capabilities, size, count)
    {
        this.host = new ControlHost2<T>(HostOptions.Standard);
        this.host.SuspendLayout();
        this.host.Dock = System.Windows.Forms.DockStyle.Fill;
        if (size.HasValue)
        {
            this.host.ContentSize = size.Value;
        }

        this.SuspendLayout();
        base.Controls.Add(this.host);
        this.ResumeLayout(false);
        this.host.ResumeLayout(false);
        // Both subscriptions test the same hosted control, so a control that is not an
        // InputElement gets neither handler.
        if (this.host.HostedControl is Avalonia.Input.InputElement focusElement)
        {
            focusElement.GotFocus += this.OnHostedGotFocus;
        }

        if (this.host.HostedControl is Avalonia.Input.InputElement pointerElement)
        {
            pointerElement.PointerEntered += this.OnHostedPointerEntered;
        }
    }

    protected override void OnGotFocus(EventArgs e)
    {
        base.OnGotFocus(e);
    }

    protected override void OnLostFocus(EventArgs e)
    {
        base.OnLostFocus(e);
    }

    /// <summary>
    /// Disposes the host whatever the value of disposing, then lets the base release the rest.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        this.host.Dispose();
        base.Dispose(disposing);
    }

    private void OnHostedGotFocus(object _, Avalonia.Input.GotFocusEventArgs e)
    {
        this.OnGotFocus(EventArgs.Empty);
    }

    /// <summary>
    /// Pointer entry is handled like focus: both handlers raise the view's own OnGotFocus, so
    /// listeners see a single kind of event.
    /// </summary>
    private void OnHostedPointerEntered(object _, Avalonia.Input.PointerEventArgs __)
    {
        this.OnGotFocus(EventArgs.Empty);
    }
}

abstract partial class ExportableView : ActivatableView
{
    /// <summary>
    /// Raised by RaiseSourceChanged with the view as both sender and argument.
    /// </summary>
    internal event EventHandler<ExportableView> SourceChanged;

    internal event EventHandler<ItemTarget> SelectionChanged;

    protected void RaiseSelectionChanged(ItemTarget target)
    {
        this.SelectionChanged?.Invoke(this, target);
    }

    private void FocusView(object sender, EventArgs e)
    {
        this.Focus();
    }

    private void ClearBorder()
    {
        this.BorderStyle = BorderStyle.None;
    }

    protected internal bool IsActive
    {
        get => this.isActive;
        private set => this.isActive = value;
    }

    /// <summary>
    /// Returns null by default, meaning no view-specific format; subclasses may return an adjusted
    /// viewport.
    /// </summary>
    protected internal virtual TimeViewport? GetDefaultFormat(TimeViewport viewport)
    {
        return null;
    }

    internal bool IsAvailable => this.ViewKind != ItemKind.None;

    /// <summary>
    /// Printing needs extended views enabled in the session config and a table, report or chart
    /// kind, either single or comparison.
    /// </summary>
    internal bool CanPrint => this.Session.Config.ExtendedViewsEnabled && (this.ViewKind is ItemKind.Table || this.ViewKind is ItemKind.TableComparison || this.ViewKind is ItemKind.Report || this.ViewKind is ItemKind.ReportComparison || this.ViewKind is ItemKind.Chart || this.ViewKind is ItemKind.ChartComparison);

    /// <summary>
    /// True when the Blocks capability flag is set, or for table, report and None kinds whatever
    /// the flags; chart kinds count only through the flag.
    /// </summary>
    internal bool IsLimited => FlagHelper.IsSet(this.Capabilities, Grade2.Blocks) || (this.ViewKind is ItemKind.Table || this.ViewKind is ItemKind.TableComparison || this.ViewKind is ItemKind.Report || this.ViewKind is ItemKind.ReportComparison || this.ViewKind is ItemKind.None);

    internal bool CanExportData => this.Session.Config.DataExportEnabled && (this.ViewKind is ItemKind.Table || this.ViewKind is ItemKind.TableComparison);

    internal event EventHandler<ScopeStamp> ValueChanged;

    internal ScopeStamp CurrentValue
    {
        get => this.currentValue;
        private set => this.currentValue = value;
    }

    /// <summary>
    /// The value is stored and ValueChanged raised only when the host is ready and SetIfChanged
    /// reports a change. Before the host is ready the short-circuit skips the assignment too, and
    /// repeated equal values stay silent.
    /// </summary>
    protected internal void SetValue(ScopeStamp value)
    {
        if (ViewHost.IsReady && CoreUtilities.SetIfChanged(value, ref this.currentValue))
        {
            this.ValueChanged?.Invoke(this, value);
        }
    }

    protected void RaiseSourceChanged()
    {
        this.SourceChanged?.Invoke(this, this);
    }

    protected virtual void OnRunAction(string action)
    {
    }

    /// <summary>
    /// The action handlers share one order: close an open overlay and refresh data first, then run
    /// the hook. An exception from the hook is reported instead of escaping the config event.
    /// </summary>
    private void HandleActionRequested(string action)
    {
        if (this.TryCloseOverlay())
        {
            // TryCloseOverlay has already restored the controls and cleared the flag, so here
            // FlushPending in effect only refreshes data.
            this.FlushPending();
        }

        try
        {
            this.OnRunAction(action);
        }
        catch (Exception ex)
        {
            this.ReportError(ex);
        }
    }

    protected virtual void OnRunAlternateAction(string action)
    {
    }

    private void HandleAlternateActionRequested(string action)
    {
        if (this.TryCloseOverlay())
        {
            this.FlushPending();
        }

        try
        {
            this.OnRunAlternateAction(action);
        }
        catch (Exception ex)
        {
            this.ReportError(ex);
        }
    }

    protected virtual void OnRunDefaultAction()
    {
    }

    private void HandleDefaultActionRequested()
    {
        if (this.TryCloseOverlay())
        {
            this.FlushPending();
        }

        try
        {
            this.OnRunDefaultAction();
        }
        catch (Exception ex)
        {
            this.ReportError(ex);
        }
    }

    /// <summary>
    /// Also subscribed to ViewOptionsChanged. Errors from RefreshData are reported, while errors
    /// from restoring the overlay propagate to the caller.
    /// </summary>
    protected void FlushPending()
    {
        this.RestoreFromOverlay();
        try
        {
            this.RefreshData();
        }
        catch (Exception ex)
        {
            this.ReportError(ex);
        }
    }

    /// <summary>
    /// Returns whether an overlay was open. RestoreFromOverlay must run before the flag is cleared,
    /// because it checks the same flag and would otherwise do nothing.
    /// </summary>
    private bool TryCloseOverlay()
    {
        if (!this.overlayVisible)
        {
            return false;
        }

        this.RestoreFromOverlay();
        this.overlayVisible = false;
        return true;
    }

    private void RestoreFromOverlay()
    {
        if (!this.overlayVisible)
        {
            return;
        }

        // Redraw and layout are suspended so that removing the overlay and showing the hidden
        // controls paint once. The overlay is disposed and nulled so a later call cannot remove it
        // again.
        RedrawHelper.SetRedraw(this, false);
        this.SuspendLayout();
        if (this.overlay != null)
        {
            base.Controls.Remove(this.overlay);
            this.overlay.Dispose();
            this.overlay = null;
        }

        foreach (Control hidden in this.hiddenControls)
        {
            hidden.Visible = true;
        }

        // Clearing the list makes the restore one-shot; resetting overlayVisible is left to the
        // caller.
        this.hiddenControls.Clear();
        base.ResumeLayout();
        RedrawHelper.ResumeRedraw(this, true, true, false);
    }

    internal Grade2 Capabilities => this.capabilities;

    internal SeriesCollection Session { get; set; }

    /// <summary>
    /// Does nothing unless Frames is set. With Frames, frames are always rebuilt. Blocks are
    /// touched only when Blocks is set, and then become null if extended views are off. Slices are
    /// rebuilt or set to null according to the Slices flag, so a view without Slices clears any
    /// existing slices.
    /// </summary>
    private void RebuildCatalog()
    {
        if (FlagHelper.IsSet(this.Capabilities, Grade2.Frames))
        {
            this.Session.Catalog.Frames = this.Session.BuildFrames(null, null);
            if (FlagHelper.IsSet(this.Capabilities, Grade2.Blocks)) this.Session.Catalog.Blocks = this.Session.Config.ExtendedViewsEnabled ? this.Session.BuildBlocks(null, null, true) : null;
            this.Session.Catalog.Slices = FlagHelper.IsSet(this.Capabilities, Grade2.Slices) ? this.Session.BuildSlices(null) : null;
        }
    }

    /// <summary>
    /// Combines the kind's display name with looked-up text; SaveWithDialog uses it in the dialog
    /// title.
    /// </summary>
    public string StateText
    {
        get => EnumAttributes.GetDisplayName(this.ViewKind, null) + Strings.Lookup("");
    }

    public virtual string DisplayTitle
    {
        // Joins the kind's display name and a description of the session's sources with looked-up
        // text.
        get => Strings.Lookup("") + EnumAttributes.GetDisplayName(this.ViewKind, null) + Strings.Lookup("") + TextFormatter.Describe(this.Session.Sources);
    }

    public string BrandingUrl
    {
        // Uses the report branding URL setting when the profile access check passes, and otherwise
        // the product homepage.
        get => Guard<bool>.IsTrue(AccessChecker.Check(ProductCatalog.ProductDefinitions.ProfileSetting, Priority.Low, default(AccessOptions), null)) ? AppSettings2.AppSettings.ReportBrandingURL : AppSettings2.Product.HomepageUrl;
    }

    internal virtual bool IsSaveEnabled => true;

    /// <summary>
    /// Unsubscribes the four config handlers, so a disposed view no longer reacts to option,
    /// layout, data or mode changes. This requires Session to be non-null at disposal.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            this.Session.Config.ViewOptionsChanged -= this.FlushPending;
            this.Session.Config.LayoutChanged -= this.HandleActionRequested;
            this.Session.Config.DataChanged -= this.HandleAlternateActionRequested;
            this.Session.Config.ModeChanged -= this.HandleDefaultActionRequested;
        }

        base.Dispose(disposing);
    }

    protected void ShowHelp()
    {
        MainForm.ClosePopups();
    }

    /// <summary>
    /// Returns a new dialog that has not been shown and that the caller owns; it prompts before
    /// overwriting and appends the default extension when none is typed.
    /// </summary>
    protected static SaveFileDialog CreateSaveDialog(string filter, string defaultExtension, string title = "Save View")
    {
        return new SaveFileDialog
        {
            DefaultExt = defaultExtension,
            Title = title,
            AddExtension = true,
            OverwritePrompt = true,
            Filter = filter,
            FilterIndex = 0,
            SupportMultiDottedExtensions = true,
            ValidateNames = true
        };
    }

    /// <summary>
    /// With includeExcel, an xls entry is placed between the image and all-files entries, giving
    /// three filter entries instead of two.
    /// </summary>
    protected static SaveFileDialog CreateImageSaveDialog(bool includeExcel = false)
    {
        return CreateSaveDialog("Image Files (BMP, GIF, JPG, PNG)|*.bmp;*.gif;*.jpg;*.jpeg;*.png" + (includeExcel ? "|Excel Files (*.xls)|*.xls" : "") + "|All Files (*.*)|*.*", "png");
    }

    /// <summary>
    /// Each group of view kinds needs its own access check, and a failed check returns silently;
    /// kinds not listed skip the check entirely. Errors from SaveCurrent are shown in a message,
    /// not rethrown.
    /// </summary>
    internal void TryRunAction()
    {
        if (this.CanSave == false)
        {
            return;
        }

        switch (this.ViewKind)
        {
            case ItemKind.Chart:
            case ItemKind.ChartComparison:
                if (!Guard<bool>.IsTrue(AccessChecker.Check(ProductCatalog.ProductDefinitions.RegionSetting, Priority.Normal, default(AccessOptions), null)))
                {
                    return;
                }

                break;
            case ItemKind.Calendar:
            case ItemKind.Timeline:
            case ItemKind.Summary:
            case ItemKind.None:
            case ItemKind.Notes:
                if (!Guard<bool>.IsTrue(AccessChecker.Check(ProductCatalog.ProductDefinitions.ZoneSetting, Priority.Normal, default(AccessOptions), null)))
                {
                    return;
                }

                break;
            case ItemKind.Report:
            case ItemKind.ReportComparison:
                if (!Guard<bool>.IsTrue(AccessChecker.Check(ProductCatalog.ProductDefinitions.LocaleSetting, Priority.Normal, default(AccessOptions), null)))
                {
                    return;
                }

                break;
            case ItemKind.Table:
            case ItemKind.TableComparison:
                if (!Guard<bool>.IsTrue(AccessChecker.Check(ProductCatalog.ProductDefinitions.TierSetting, Priority.Normal, default(AccessOptions), null)))
                {
                    return;
                }

                break;
        }

        try
        {
            this.SaveCurrent();
        }
        catch (Exception E)
        {
            AppSettings2.Messages.ShowError("Error saving to file", "Save file", E, null, MessageFlags.None);
        }
    }

    /// <summary>
    /// Renders the control at its current size into a bitmap and passes the bitmap's Save as the
    /// writer. The bitmap is disposed once SaveWithDialog returns, so the write must finish inside
    /// that call.
    /// </summary>
    protected void SaveControlImage(SaveFileDialog SaveFileDialog, Control c)
    {
        using (Bitmap b = new Bitmap(c.Width, c.Height))
        {
            c.DrawToBitmap(b, new Rectangle(0, 0, c.Width, c.Height));
            this.SaveWithDialog(SaveFileDialog, b.Save);
        }
    }

    protected virtual void OnSaveCustom(FileEntry file)
    {
    }

    /// <summary>
    /// The default returns no cells, so WriteExport writes nothing for views that do not override
    /// this.
    /// </summary>
    protected virtual IEnumerable<MeasurementCell> GetExportItems()
    {
        return Array.Empty<MeasurementCell>();
    }

    /// <summary>
    /// Requires the tier access check and a chosen file. The static defaultSaveDialog is reused on
    /// each call rather than recreated.
    /// </summary>
    internal void ExportToFile(ByteMask mask = ByteMask.All)
    {
        FileEntry file;
        if (Guard<bool>.IsTrue(AccessChecker.Check(ProductCatalog.ProductDefinitions.TierSetting, Priority.Normal, default(AccessOptions), null)))
        {
            file = FileDialogHelper.ShowSaveDialog(defaultSaveDialog, "Epub Documents (*.epub)|*.epub", Environment.SpecialFolder.MyDocuments, null, "epub");
            if (file == null)
            {
                return;
            }
        }
        else
        {
            return;
        }

        this.WriteExport(file, mask);
    }

    protected void WriteExport(FileEntry file, ByteMask mask = ByteMask.All)
    {
        // Grouped cells pass when the mask overlaps their group's export mask. Other cells pass
        // when the record is unrestricted or its mask overlaps. For example, ByteMask.None keeps
        // only unrestricted ungrouped cells.
        var items = this.GetExportItems().Where(cell => cell.Kind == Stage2.Grouped ? (mask & cell.Group.ExportMask) != ByteMask.None : !cell.Record.IsRestricted || (mask & cell.Record.ExportMask) != ByteMask.None).ToArray();
        // When no cell passes, no write happens, so an existing file at that path is left
        // untouched.
        if (items.Length == 0)
        {
            return;
        }

        ReportBuilder report = new ReportBuilder($"{Strings.Lookup("")}{Strings.Lookup("")}//{AppSettings2.Product.Summary}//{"en".ToUpperInvariant()}", AppSettings2.Product.Summary + Strings.Lookup(""));
        // Cells render into one builder in the order GetExportItems yields them, and the text is
        // then written in a single call.
        foreach (var cell in items)
        {
            cell.Render(report);
        }

        file.WriteText(report.ToString(), false, default(TextEncoding));
    }

    protected void SaveByExtension(SaveFileDialog SaveFileDialog, Control c)
    {
        // The chosen extension selects the output: xps and epub write the report with every export
        // flag, the looked-up extension goes to OnSaveCustom, and anything else becomes an image
        // of the control.
        FileEntry file = FileDialogHelper.ShowSaveDialog(SaveFileDialog, "Preferred File Format|*.xps;*.epub;*.bmp;*.gif;*.jpg;*.jpeg;*.png|XPS Documents (*.xps)|*.xps|Epub Documents (*.epub)|*.epub|Windows Bitmaps (*.bmp)|*.bmp|Graphics Interchange Format (*.gif)|*.gif|JPEG Format (*.jpg,*.jpeg)|*.jpg;*.jpeg|Portable Network Graphics (*.png)|*.png|All Files (*.*)|*.*", Environment.SpecialFolder.MyDocuments, null, "xps");
        if (file == null)
        {
            return;
        }

        string extension = file.ExtensionWithoutDot.ToLowerInvariant();
        switch (extension)
        {
            case "xps":
                this.WriteExport(file, ByteMask.All);
                return;
            case "epub":
                this.WriteExport(file);
                return;
        }

        // Checked after the switch, so this extension cannot take over xps or epub.
        if (extension == Strings.Lookup(""))
        {
            this.OnSaveCustom(file);
            return;
        }

        // Unrecognised extensions also land here and, through SaveImageAs, are written as JPEG.
        using (Bitmap b = new Bitmap(c.Width, c.Height))
        {
            c.DrawToBitmap(b, new Rectangle(0, 0, c.Width, c.Height));
            this.SaveImageAs(file, b.Save);
        }
    }

    /// <summary>
    /// Sets the title and file name on the passed dialog before showing it, replacing any title
    /// given by CreateSaveDialog.
    /// </summary>
    protected void SaveWithDialog(SaveFileDialog c, Action<string, System.Drawing.Imaging.ImageFormat> save)
    {
        c.Title = "Save " + this.StateText;
        c.FileName = this.DefaultFileName;
        FileEntry file = FileDialogHelper.ShowSaveDialog(c, "Image Files (BMP, GIF, JPG, PNG)|*.bmp;*.gif;*.jpg;*.jpeg;*.png|All Files (*.*)|*.*", Environment.SpecialFolder.MyDocuments, null, "png");
        if (file == null)
        {
            return;
        }

        this.SaveImageAs(file, save);
    }

    protected void SaveImageAs(FileEntry file, Action<string, System.Drawing.Imaging.ImageFormat> save)
    {
        // The match ignores case. jpg, jpeg and every other extension fall to JPEG; for example,
        // "Chart.TIFF" is written as JPEG data.
        System.Drawing.Imaging.ImageFormat format = file.ExtensionWithoutDot.ToLowerInvariant() switch {
            "png" => System.Drawing.Imaging.ImageFormat.Png,
            "gif" => System.Drawing.Imaging.ImageFormat.Gif,
            "bmp" => System.Drawing.Imaging.ImageFormat.Bmp,
            _ => System.Drawing.Imaging.ImageFormat.Jpeg
        };

        save(file.PathText, format);
    }

    /// <summary>
    /// Merges the series tables into one DataTable, which is disposed after the export; a null
    /// array returns without doing anything.
    /// </summary>
    protected void ExportDataTables(SaveFileDialog c, SeriesTable[] tables, string name = "BiorhythmsTable")
    {
        if (tables == null)
        {
            return;
        }

        using DataTable table = SeriesTable.Combine(tables);
        this.ExportDataTable(c, table, name);
    }

    protected void ExportDataTable(SaveFileDialog dialog, DataTable table, string name = "BiorhythmsTable")
    {
        if (table == null)
        {
            return;
        }

        FileEntry file = FileDialogHelper.ShowSaveDialog(dialog, "XML Files (*.xml)|*.xml", Environment.SpecialFolder.MyDocuments, null, "xml");
        // A cancelled dialog, or a path that fails the .xml ending check, returns without writing
        // or raising an error.
        if (file == null || !PathNames.EndsWithSegment(file.PathText, ".xml", default(bool?)))
        {
            return;
        }

        this.WriteDataSetXml(file, table, name);
    }

    /// <summary>
    /// Adds the table to a new data set named by name and writes the data without a schema. DataSet
    /// throws if the table already belongs to another data set.
    /// </summary>
    protected void WriteDataSetXml(FileEntry file, DataTable table, string name = "BiorhythmsTable")
    {
        if (table == null)
        {
            return;
        }

        using DataSet dataSet = new DataSet(name);
        dataSet.Tables.Add(table);
        dataSet.WriteXml(file.PathText, XmlWriteMode.IgnoreSchema);
    }

    /// <summary>
    /// Runs only when the view has an optional action and the batch access check passes; any
    /// exception from RunOptional is discarded.
    /// </summary>
    internal void RunOptionalAction()
    {
        if (!(this.HasOptionalAction && Guard<bool>.IsTrue(AccessChecker.Check(ProductCatalog.ProductDefinitions.BatchSetting, Priority.Normal, default(AccessOptions), null))))
        {
            return;
        }

        try
        {
            this.RunOptional();
        }
        catch
        {
        }
    }

    /// <summary>
    /// Returns true only when printing is supported, the queue access check passes, and the hook
    /// completes without throwing and yields a non-null document.
    /// </summary>
    internal bool TryGetPrintDocument(out System.Drawing.Printing.PrintDocument document)
    {
        document = null;
        if (!this.SupportsPrinting)
        {
            return false;
        }

        if (!Guard<bool>.IsTrue(AccessChecker.Check(ProductCatalog.ProductDefinitions.QueueSetting, Priority.Normal, default(AccessOptions), null)))
        {
            return false;
        }

        bool succeeded = false;
        try
        {
            this.OnGetPrintDocument(out document);
            succeeded = true;
        }
        catch
        {
        }

        return succeeded && document != null;
    }

    /// <summary>
    /// By default this uses PrintableDocument, which is null in the base class, so the base view
    /// reports no print document.
    /// </summary>
    protected virtual void OnGetPrintDocument(out System.Drawing.Printing.PrintDocument c)
    {
        c = this.PrintableDocument;
    }

    /// <summary>
    /// Follows the same steps as TryGetPrintDocument, gated by SupportsPreview and the same queue
    /// access check.
    /// </summary>
    internal bool TryGetPreviewDocument(out System.Drawing.Printing.PrintDocument document)
    {
        document = null;
        if (!this.SupportsPreview)
        {
            return false;
        }

        if (!Guard<bool>.IsTrue(AccessChecker.Check(ProductCatalog.ProductDefinitions.QueueSetting, Priority.Normal, default(AccessOptions), null)))
        {
            return false;
        }

        bool succeeded = false;
        try
        {
            this.OnGetPreviewDocument(out document);
            succeeded = true;
        }
        catch
        {
        }

        return succeeded && document != null;
    }

    protected virtual void OnGetPreviewDocument(out System.Drawing.Printing.PrintDocument B)
    {
        B = this.PrintableDocument;
    }

    public virtual System.Drawing.Printing.PrintDocument PrintableDocument => null;

    /// <summary>
    /// Builds the shared dialog used by ExportToFile once, from looked-up strings, before any
    /// member of the class is used.
    /// </summary>
    static ExportableView()
    {
        defaultSaveDialog = CreateSaveDialog(Strings.Lookup(""), Strings.Lookup(""), Strings.Lookup(""));
    }
}
