/*
 * A dialog that loads timeline entries from one or more files into a DataTable shown in a grid,
 * flags cells whose values are invalid with an alert image and tooltip, and on confirmation hands
 * the valid rows back as TimelineEntry objects adjusted to the chosen time zone. AddFiles reads
 * each file and sends its text to one of two loaders, which feed every parsed entry through
 * AddCompletedRow into the table. BeginLoadData and EndLoadData share the isLoading flag, so the
 * loaders can join a batch that AddFiles has already opened. The OK button runs SendToTimeline,
 * which checks access and count limits before closing with OK. Entries rebuilds its array from the
 * table on every read.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using Infragistics.Win.UltraWinEditors;
using Janus.Windows.GridEX;
using ComboBox = System.Windows.Forms.ComboBox;
using Label = System.Windows.Forms.Label;
using OpenFileDialog = System.Windows.Forms.OpenFileDialog;
using Panel = System.Windows.Forms.Panel;
using SaveFileDialog = System.Windows.Forms.SaveFileDialog;

public partial class ZoneSelectionDialog : TooltipHostForm
{
    public ZoneSelectionDialog ()
    {
        // InitializeComponent must run first because every later step uses the controls it
        // creates.
        InitializeComponent ();
        try
        {
            // Preselects the local time zone in the editor. If the lookup throws, the empty catch
            // leaves the editor at whatever value it already had.
            timeZoneEditor.Value = timeZoneEditor.FindByStandardName (MarketFormatting.LocalTimeZone.StandardName);
        }
        catch
        {
        }

        InitTimeline ();
        // InitZones sets SelectedIndex to 0, so the zone list opens with its first name selected.
        InitZones ();
        // The designer section sets no image for these two items, so they are assigned here once
        // the controls exist.
        statusLabelItem.Image = AlertStyle.StatusImage;
        deleteItem.Image = AlertStyle.DeleteImage;
    }

    #region Events

    void timeline_LoadingRow (object sender, RowLoadEventArgs e)
    {
    }

    /// <summary>
    /// Checks each loaded record row against three rules. Column 0 must be non-blank, column 1 must
    /// be a DateTime other than MinValue, and column 2 must equal one of the two kind display
    /// names. A failing cell gets the alert image and tooltip. A passing cell has both set to null,
    /// so a mark from an earlier failure is removed.
    /// </summary>
    void timeline_RowLoaded (object sender, RowLoadEventArgs e)
    {
        // A null row gives null here, which differs from Record, so null rows are skipped just
        // like header or placeholder rows.
        if (e.Row?.RowType != RowType.Record)
            return;

        try
        {
            var row = e.Row;
            var cName = row.Cells [0];
            var cTime = row.Cells [1];
            var cPost = row.Cells [2];

            // Name
            if (cName.Value == null || StringExtensions.IsBlank (cName.Value.ToString ()))
            {
                cName.Image = AlertStyle.AlertImage;
                cName.ToolTipText = Strings.Lookup ("");
            }
            else
            {
                cName.Image = null;
                cName.ToolTipText = null;
            }

            // Time
            var dt = cTime.Value as DateTime?;
            // The "as DateTime?" cast yields null for DBNull or any non-DateTime value, so those
            // cases, and MinValue, all fall into the alert branch.
            if (dt != null && dt != DateTime.MinValue)
            {
                cTime.Image = null;
                cTime.ToolTipText = null;
            }
            else
            {
                cTime.Image = AlertStyle.AlertImage;
                cTime.ToolTipText = Strings.Lookup ("");
            }

            // Kind
            if (cPost.Value?.ToString () != kindOneKey && cPost.Value?.ToString () != kindTwoKey)
            {
                cPost.Image = AlertStyle.AlertImage;
                cPost.ToolTipText = Strings.Lookup ("");
            }
            else
            {
                // A valid kind shows an icon in place of the alert. The two kinds map to different
                // images.
                if (cPost.Value?.ToString () == kindOneKey)
                    cPost.Image = ImageResources2.Image41;
                else if (cPost.Value?.ToString () == kindTwoKey)
                    cPost.Image = ImageResources2.Image30;
                else
                    cPost.Image = null;

                cPost.ToolTipText = null;
            }
        }
        catch
        {
            // Any exception while styling a row is swallowed, so one bad row does not stop the
            // grid from loading the rest.
            ;
        }
    }

    void timeline_CurrentCellChanging (object sender, CurrentCellChangingEventArgs e)
    {
    }

    void timeline_ColumnHeaderClick (object sender, ColumnActionEventArgs e)
    {
    }

    void timeline_ColumnActionCancel (object sender, ColumnActionCancelEventArgs e)
    {
    }

    void timeline_ColumnButtonClick (object sender, ColumnActionEventArgs e)
    {
    }

    void timeline_UpdatingCell (object sender, UpdatingCellEventArgs e)
    {
        // Looks up the cell being edited in the grid's current row. With no current row the edit
        // goes ahead unchecked.
        var cell = grid.CurrentRow?.Cells [e.Column];
        if (cell == null)
            return;

        // Cancelling the update keeps the old cell value whenever UpdateCell rejects the new one.
        e.Cancel = !UpdateCell (cell, e.Value);
    }

    /// <summary>
    /// This dialog is static, so every instance of the form shares it, along with its last file
    /// name and folder. Multiselect lets one pick return several paths, which AddFiles loops over.
    /// </summary>
    static readonly OpenFileDialog openDialog = new OpenFileDialog
    {
        Filter = Strings.Lookup (""),
        Multiselect = true,
        CheckFileExists = true,
        DefaultExt = Strings.Lookup (""),
        ValidateNames = true,
        RestoreDirectory = true,
        Title = Strings.Lookup (""),
    };

    /// <summary>
    /// This save dialog is also static and shared by all instances. OverwritePrompt asks before an
    /// existing file is replaced.
    /// </summary>
    static readonly SaveFileDialog saveDialog = new SaveFileDialog
    {
        Filter = Strings.Lookup (""),
        FileName = Strings.Lookup (""),
        OverwritePrompt = true,
        DefaultExt = Strings.Lookup (""),
        ValidateNames = true,
        RestoreDirectory = true,
        Title = Strings.Lookup (""),
    };

    /// <summary>
    /// Column 2 stores these display-name strings, not enum values. RowLoaded, AddCompletedRow and
    /// GetCompleted all compare against them, so these keys must match what EnumAttributes returns
    /// at load time.
    /// </summary>
    static readonly string kindOneKey = EnumAttributes.GetDisplayName (AppointmentType.Common, null);
    static readonly string kindTwoKey = EnumAttributes.GetDisplayName (AppointmentType.Upper, null);

    /// <summary>
    /// Validates a proposed value by matching the cell's column key. A rejected value sets the
    /// alert image and tooltip and returns false, which makes timeline_UpdatingCell cancel the
    /// edit. An accepted value clears the mark. Columns with no rule, and any exception, return
    /// true, so the edit is kept.
    /// </summary>
    bool UpdateCell (GridEXCell c, object value)
    {
        try
        {
            if (c.Column.Key == Strings.Lookup (""))
            {
                // This rule rejects null or blank text. The rules below reject only null or
                // DBNull.
                if (value == null || StringExtensions.IsBlank (value.ToString ()))
                {
                    c.Image = AlertStyle.AlertImage;
                    c.ToolTipText = Strings.Lookup ("");
                    return false;
                }
                else
                {
                    c.Image = null;
                    c.ToolTipText = null;
                }
            }
            else if (c.Column.Key == Strings.Lookup (""))
            {
                if (DataTableExtensions.IsNullOrDBNull (value))
                {
                    c.Image = AlertStyle.AlertImage;
                    c.ToolTipText = Strings.Lookup ("");
                    return false;
                }
                else
                {
                    c.Image = null;
                    c.ToolTipText = null;
                }
            }
            else if (c.Column.Key == Strings.Lookup (""))
            {
                if (DataTableExtensions.IsNullOrDBNull (value))
                {
                    c.Image = AlertStyle.AlertImage;
                    c.ToolTipText = Strings.Lookup ("");
                    return false;
                }
                else
                {
                    c.Image = null;
                    c.ToolTipText = null;
                }
            }
        }
        catch
        {
            ;
        }

        return true;
    }

    void timeline_ParseEditValue (object sender, ParseEditValueEventArgs e)
    {
    }

    /// <summary>
    /// Fills the zone list with the names of every TreeItem from GetAll(true) except the one whose
    /// Id is 1. If no names remain, setting SelectedIndex to 0 throws ArgumentOutOfRangeException.
    /// </summary>
    void InitZones ()
    {
        var items = zoneComboBox.Items;
        var options = TreeItem.GetAll (true).Where (x => x.Id != 1).Select (x => x.Name).ToArray ();

        items.AddRange (options);
        zoneComboBox.SelectedIndex = 0;
    }

    void butopen_Click (object sender, EventArgs e)
    {
        var fileNames = FileDialogHelper.ShowOpenDialog (openDialog, Strings.Lookup (""), Environment.SpecialFolder.MyDocuments, this, Strings.Lookup (""));
        // A null result means the user cancelled, so nothing is loaded.
        if (fileNames != null)
            AddFiles (fileNames);
    }

    void butsave_Click (object sender, EventArgs e)
    {
        var file = FileDialogHelper.ShowSaveDialog (saveDialog, Strings.Lookup (""), Environment.SpecialFolder.MyDocuments, this, Strings.Lookup (""));
        // Save runs only when a file name was chosen.
        if (file != null)
            Save (file);
    }

    void butadd_Click (object sender, EventArgs e)
    {
        AddProcess ();
    }

    void butedit_Click (object sender, EventArgs e)
    {
        EditProcess ();
    }

    void butdelete_click (object sender, EventArgs e)
    {
        DeleteProcess ();
    }

    #endregion

    #region Common

    /// <summary>
    /// Opens one load batch for all the chosen files and passes false to each loader, so no loader
    /// closes the batch after its own file. The finally block restores the cursor even if reading a
    /// file throws.
    /// </summary>
    void AddFiles (string[] fileNames)
    {
        var wait = CursorAssistant.ShowWaitCursor (this);
        try
        {
            BeginLoadData ();
            foreach (var fileName in fileNames)
            {
                var file = new FileEntry (fileName);
                // Reads the whole file into memory before parsing.
                var text = file.ReadAllText (default, Tier.Normal);

                // Files whose path ends with this segment go to EntryParser. Every other file goes
                // to the delimited-record reader.
                if (PathNames.EndsWithSegment (fileName, Strings.Lookup (""), default))
                    LoadFileMpexp (text, false);
                else
                    LoadFileRsop1 (text, false);
            }

            EndLoadData ();
        }
        finally
        {
            wait.Restore ();
        }
    }

    /// <summary>
    /// Together with EndLoadData, keeps table.BeginLoadData and table.EndLoadData balanced. A
    /// second Begin while loading does nothing, and End does nothing unless a batch is open. While
    /// in load mode, the DataTable suspends notifications, index maintenance and constraints.
    /// </summary>
    void BeginLoadData ()
    {
        if (isLoading)
            return;

        isLoading = true;
        table.BeginLoadData ();
    }

    void EndLoadData ()
    {
        if (!isLoading)
            return;

        table.EndLoadData ();
        isLoading = false;
    }

    /// <summary>
    /// Parses one file's text with EntryParser and adds each item as a row. Blank text adds
    /// nothing. With beginEnd true (the default when called alone) it brackets its own batch. Any
    /// exception is reported through ShowError, and rows already added stay in the table.
    /// </summary>
    void LoadFileMpexp (string text, bool beginEnd = true)
    {
        try
        {
            if (StringExtensions.IsBlank (text))
                return;

            var items = EntryParser.ParseItems (text);

            if (beginEnd)
                BeginLoadData ();

            foreach (var item in items)
                AddCompletedRow (item);

            if (beginEnd)
                EndLoadData ();
        }
        catch (Exception ex)
        {
            AppSettings2.App.ShowError (Strings.Lookup (""), Strings.Lookup (""), ex, null, MessageFlags.None);
        }
    }

    void LoadFileRsop1 (string text, bool beginEnd = true)
    {
        try
        {
            if (StringExtensions.IsBlank (text))
                return;

            // The search box text is passed as the second argument, as null when the box is empty.
            var result = DelimitedRecords.ReadRecords (text, StringExtensions.NullIfEmpty (searchBoxItem.Text));

            if (beginEnd)
                BeginLoadData ();

            foreach (var timeProgram in result)
                AddCompletedRow (timeProgram);

            if (beginEnd)
                EndLoadData ();
        }
        catch (Exception ex)
        {
            AppSettings2.App.ShowError (Strings.Lookup (""), Strings.Lookup (""), ex, null, MessageFlags.None);
        }
    }

    /// <summary>
    /// Entries whose IsValid is false are dropped. The row layout is: column 0 is the name, column
    /// 1 the date, column 2 the kind's display name, and column 3 the source entry itself.
    /// </summary>
    void AddCompletedRow (TimelineEntry timeProgram)
    {
        if (!timeProgram.IsValid)
            return;

        var dr = table.NewRow ();

        dr [0] = timeProgram.Name;
        dr [1] = timeProgram.Date;

        // Only Common and Upper set column 2. Any other type leaves it unset, so RowLoaded flags
        // the row and GetCompleted skips it.
        switch (timeProgram.Type)
        {
        case AppointmentType.Common:
        case AppointmentType.Upper:
            dr [2] = EnumAttributes.GetDisplayName (timeProgram.Type, null);
            break;
        }

        // Keeping the source entry lets GetCompleted carry its Note and Thumbnail into the rebuilt
        // entry.
        dr [3] = timeProgram;

        table.Rows.Add (dr);
    }

    /// <summary>
    /// Lazily walks the table in row order and yields a new TimelineEntry for each row that passes
    /// every check. A row is skipped if its name is blank, its column 1 is not a DateTime, or its
    /// kind is neither key. For example, with four rows where one has a blank name and one has no
    /// kind, two entries come back.
    /// </summary>
    IEnumerable<TimelineEntry> GetCompleted (bool zoned)
    {
        for (int r = 0; r < table.Rows.Count; r++)
        {
            var dr = table.Rows [r];
            var name = dr [0]?.ToString ();
            if (StringExtensions.IsBlank (name))
                continue;

            if (!(dr [1] is DateTime ts))
                continue;

            var proc = dr [2] as string;
            if (proc == null || (proc != kindOneKey && proc != kindTwoKey))
                continue;

            // After the check above, any value that is not kindTwoKey must be kindOneKey, so it
            // maps to Common.
            var kind = proc == kindTwoKey ? AppointmentType.Upper : AppointmentType.Common;
            // With zoned true, the time is read through the time zone editor's selection.
            // Otherwise it is treated as local time.
            ts = zoned ? DateTimeHelper.ReadTimeZoneDate (timeZoneEditor, ts) : DateTimeHelpers.AsLocal (ts);

            string note = null;
            byte[] thumbnail = null;
            // Rows added by hand have no entry in column 3, so their note and thumbnail stay null.
            if (dr [3] is TimelineEntry tp)
            {
                note = tp.Note;
                thumbnail = tp.Thumbnail;
            }

            yield return new TimelineEntry (name, ts, kind, note, thumbnail);
        }
    }

    void DeleteProcess ()
    {
        // Acts only when at least one grid row is selected. Any edit in progress is discarded
        // before the selection is deleted, and failures are swallowed.
        if (grid.SelectedItems?.Count > 0)
        {
            try
            {
                grid.CancelCurrentEdit ();
                grid.Delete ();
            }
            catch
            {
                ;
            }
        }
    }

    string GetPost ()
    {
        // Returns the trimmed search text, or null when the box is empty or holds only whitespace.
        var text = searchBoxItem.Text?.Trim ();
        return string.IsNullOrWhiteSpace (text) ? null : text;
    }

    void SendToTimeline (object sender, EventArgs e)
    {
        SendToTimeline ();
    }

    /// <summary>
    /// With an empty table, closes with Cancel. Otherwise it passes three gates in order. First the
    /// access check: on failure it returns and the dialog stays open. Second, a warning when some
    /// rows are invalid. Third, a limit check on the new total. Only when all three pass does it
    /// set OK and close.
    /// </summary>
    void SendToTimeline ()
    {
        if (table.Rows.Count > 0)
        {
            var options = default (AccessOptions);
            options.Owner = this;
            if (!Guard<bool>.IsSuccess (AccessChecker.Check (ProductCatalog.ProductDefinitions.ArchiveSetting, Priority.Normal, options, null)))
                return;

            // Entries runs GetCompleted again, so cnt counts only rows that pass its checks,
            // converted through the time zone.
            var cnt = Entries.Length;

            // Example: with 10 table rows and 7 valid ones, the message starts with 3 and includes
            // 7. Any result other than Continue returns without closing.
            if (table.Rows.Count != cnt)
            {
                var result = AppSettings2.App.ShowMessage ($"{table.Rows.Count - cnt}{Strings.Lookup ("")}{cnt}{Strings.Lookup ("")}", null, new DialogButtonInfo (MessageResult.Abort, Strings.Lookup ("")), false, null, this, MessageFlags.None, MessageIcon.Error);
                if (result != MessageResult.Continue)
                    return;
            }

            options = default (AccessOptions);
            options.Title = Strings.Lookup ("");
            options.Message = $"{Strings.Lookup ("")}{cnt}{Strings.Lookup ("")}";
            // The limit is checked against the existing count plus the new entries. For example,
            // 40 existing plus 7 new is checked as 47.
            if (!AccessChecker.CheckValue (ProductCatalog.ProductDefinitions.IntervalSetting, DiaryEntry.Current.Count + cnt, out _, Priority.Normal, options, null, true))
                return;

            DialogResult = DialogResult.OK;
        }
        else
            DialogResult = DialogResult.Cancel;

        // Reached only after DialogResult has been set in one of the two branches above.
        Close ();
    }

    #endregion

    #region Public

    /// <summary>
    /// Rebuilds the array from the table on every read, so it reflects edits made since the last
    /// access.
    /// </summary>
    public TimelineEntry[] Entries { get => GetCompleted (true).ToArray (); }

    /// <summary>
    /// Prefers the selected item's text and falls back to the typed text when nothing is selected.
    /// </summary>
    public string SelectedZone { get => zoneComboBox.SelectedItem?.ToString () ?? zoneComboBox.Text; }

    #endregion

    #region Designer

    /// <summary>
    /// AddCompletedRow fills this table and GetCompleted reads it, both using the four-column
    /// layout described at AddCompletedRow.
    /// </summary>
    DataTable table;
    /// <summary>
    /// True only between a BeginLoadData and its matching EndLoadData.
    /// </summary>
    bool isLoading;
    GridEX grid;
    Panel bottomPanel;
    ComboBox zoneComboBox;
    Label titleLabel;
    TableLayoutPanel layoutPanel;
    ButtonX cancelButton;
    ButtonX okButton;
    StyledToolTip styleManager;
    Bar toolBar;
    ButtonItem openItem;
    ButtonItem saveItem;
    ButtonItem refreshItem;
    ButtonItem settingsItem;
    ButtonItem deleteItem;
    LabelItem statusLabelItem;
    TextBoxItem searchBoxItem;
    LabelItem searchLabelItem;
    Label timeZoneLabel;
    UltraTimeZoneEditor timeZoneEditor;

    /// <summary>
    /// BeginInit and SuspendLayout at the start pair with EndInit and ResumeLayout at the end, so
    /// the property settings take effect together. The event wiring is: openItem to butopen_Click,
    /// saveItem to butsave_Click, refreshItem to butadd_Click, settingsItem to butedit_Click,
    /// deleteItem to butdelete_click, and okButton to SendToTimeline.
    /// </summary>
    void InitializeComponent ()
    {
        var colorTable = new ColorTable ();
        var resources = new ComponentResourceManager (typeof (ZoneSelectionDialog));
        grid = new GridEX ();
        bottomPanel = new Panel ();
        timeZoneEditor = new UltraTimeZoneEditor ();
        timeZoneLabel = new Label ();
        cancelButton = new ButtonX ();
        okButton = new ButtonX ();
        titleLabel = new Label ();
        zoneComboBox = new ComboBox ();
        layoutPanel = new TableLayoutPanel ();
        toolBar = new Bar ();
        openItem = new ButtonItem ();
        saveItem = new ButtonItem ();
        refreshItem = new ButtonItem ();
        settingsItem = new ButtonItem ();
        deleteItem = new ButtonItem ();
        searchLabelItem = new LabelItem ();
        searchBoxItem = new TextBoxItem ();
        statusLabelItem = new LabelItem ();
        styleManager = new StyledToolTip ();
        ((ISupportInitialize) grid).BeginInit ();
        bottomPanel.SuspendLayout ();
        ((ISupportInitialize) timeZoneEditor).BeginInit ();
        layoutPanel.SuspendLayout ();
        ((ISupportInitialize) toolBar).BeginInit ();
        SuspendLayout ();
        //
        // grid
        //
        grid.AutoEdit = true;
        grid.BorderStyle = Janus.Windows.GridEX.BorderStyle.Flat;
        grid.CellSelectionMode = Janus.Windows.GridEX.CellSelectionMode.SingleCell;
        grid.Dock = DockStyle.Fill;
        grid.FocusStyle = Janus.Windows.GridEX.FocusStyle.Solid;
        grid.GroupByBoxVisible = false;
        grid.HeaderFormatStyle.FontBold = Janus.Windows.GridEX.TriState.True;
        grid.Location = new Point (3, 37);
        grid.Name = Strings.Lookup ("");
        grid.RecordNavigator = true;
        grid.RowHeaders = Janus.Windows.GridEX.InheritableBoolean.True;
        // Multiple selection lets DeleteProcess remove several rows in one call.
        grid.SelectionMode = Janus.Windows.GridEX.SelectionMode.MultipleSelection;
        grid.Size = new Size (778, 480);
        grid.TabIndex = 1;
        grid.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2007;
        //
        // bottomPanel
        //
        bottomPanel.Controls.Add (timeZoneEditor);
        bottomPanel.Controls.Add (timeZoneLabel);
        bottomPanel.Controls.Add (cancelButton);
        bottomPanel.Controls.Add (okButton);
        bottomPanel.Controls.Add (titleLabel);
        bottomPanel.Controls.Add (zoneComboBox);
        bottomPanel.Dock = DockStyle.Bottom;
        bottomPanel.Location = new Point (0, 520);
        bottomPanel.Name = Strings.Lookup ("");
        bottomPanel.Size = new Size (784, 41);
        bottomPanel.TabIndex = 2;
        //
        // timeZoneEditor
        //
        timeZoneEditor.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
        timeZoneEditor.Location = new Point (391, 7);
        timeZoneEditor.Name = "TZ";
        timeZoneEditor.Size = new Size (212, 21);
        timeZoneEditor.TabIndex = 24;
        styleManager.SetToolTip (timeZoneEditor, Strings.Lookup (""));
        styleManager.SetToolTipTitle (timeZoneEditor, Strings.Lookup (""));
        //
        // timeZoneLabel
        //
        timeZoneLabel.AutoSize = true;
        timeZoneLabel.Location = new Point (297, 10);
        timeZoneLabel.Name = Strings.Lookup ("");
        timeZoneLabel.Size = new Size (85, 13);
        timeZoneLabel.TabIndex = 25;
        timeZoneLabel.Text = Strings.Lookup ("");
        //
        // cancelButton
        //
        cancelButton.AccessibleRole = AccessibleRole.PushButton;
        cancelButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
        cancelButton.BackColor = Color.Transparent;
        cancelButton.ColorTable = eButtonColor.OrangeWithBackground;
        // Because this button carries DialogResult.Cancel, clicking it closes the form without any
        // handler.
        cancelButton.DialogResult = DialogResult.Cancel;
        cancelButton.Location = new Point (700, 7);
        cancelButton.Name = Strings.Lookup ("");
        cancelButton.Size = new Size (75, 23);
        cancelButton.TabIndex = 15;
        cancelButton.Text = Strings.Lookup ("");
        //
        // okButton
        //
        okButton.AccessibleRole = AccessibleRole.PushButton;
        okButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
        okButton.BackColor = Color.Transparent;
        okButton.ColorTable = eButtonColor.OrangeWithBackground;
        okButton.Location = new Point (619, 7);
        okButton.Name = Strings.Lookup ("");
        okButton.Size = new Size (75, 23);
        okButton.TabIndex = 16;
        okButton.Text = Strings.Lookup ("");
        // The OK button has no DialogResult of its own, so the form closes only when
        // SendToTimeline sets one and calls Close.
        okButton.Click += SendToTimeline;
        //
        // titleLabel
        //
        titleLabel.AutoSize = true;
        titleLabel.Location = new Point (12, 11);
        titleLabel.Name = Strings.Lookup ("");
        titleLabel.Size = new Size (39, 13);
        titleLabel.TabIndex = 0;
        titleLabel.Text = Strings.Lookup ("");
        //
        // zoneComboBox
        //
        zoneComboBox.Location = new Point (55, 8);
        zoneComboBox.Name = Strings.Lookup ("");
        zoneComboBox.Size = new Size (216, 21);
        zoneComboBox.TabIndex = 1;
        styleManager.SetToolTip (zoneComboBox, Strings.Lookup (""));
        styleManager.SetToolTipTitle (zoneComboBox, Strings.Lookup (""));
        //
        // layoutPanel
        //
        layoutPanel.ColumnStyles.Add (new ColumnStyle (SizeType.Absolute, 20f));
        // The toolbar sits in row 0 and the grid in row 1. The 100 percent row style below gives
        // the grid all remaining height.
        layoutPanel.Controls.Add (toolBar, 0, 0);
        layoutPanel.Controls.Add (grid, 0, 1);
        layoutPanel.Dock = DockStyle.Fill;
        layoutPanel.Location = new Point (0, 0);
        layoutPanel.Name = Strings.Lookup ("");
        layoutPanel.RowStyles.Add (new RowStyle ());
        layoutPanel.RowStyles.Add (new RowStyle (SizeType.Percent, 100f));
        layoutPanel.Size = new Size (784, 520);
        layoutPanel.TabIndex = 0;
        //
        // toolBar
        //
        toolBar.AntiAlias = true;
        toolBar.BackColor = Color.Transparent;
        toolBar.Dock = DockStyle.Top;
        toolBar.DockSide = eDockSide.Document;
        toolBar.Font = new Font (Strings.Lookup (""), 9f);
        toolBar.Items.AddRange (new BaseItem[] { openItem, saveItem, refreshItem, settingsItem, deleteItem, searchLabelItem, searchBoxItem, statusLabelItem });
        toolBar.Location = new Point (3, 3);
        toolBar.Name = Strings.Lookup ("");
        toolBar.RoundCorners = false;
        toolBar.SingleLineColor = Color.Transparent;
        toolBar.Size = new Size (778, 28);
        toolBar.Stretch = true;
        toolBar.Style = eDotNetBarStyle.StyleManagerControlled;
        toolBar.TabIndex = 2;
        toolBar.TabStop = false;
        toolBar.Text = Strings.Lookup ("");
        toolBar.ThemeAware = true;
        //
        // openItem
        //
        openItem.BeginGroup = true;
        openItem.Image = ImageResources2.Image51;
        openItem.Name = Strings.Lookup ("");
        openItem.Shortcuts.Add (eShortcut.CtrlO);
        openItem.Text = Strings.Lookup ("");
        openItem.ThemeAware = true;
        styleManager.SetItemToolTip (openItem, Strings.Lookup (""));
        openItem.Click += butopen_Click;
        //
        // saveItem
        //
        saveItem.Image = ImageResources2.Image56;
        saveItem.Name = Strings.Lookup ("");
        saveItem.Shortcuts.Add (eShortcut.CtrlS);
        saveItem.Text = Strings.Lookup ("");
        saveItem.ThemeAware = true;
        styleManager.SetItemToolTip (saveItem, Strings.Lookup (""));
        saveItem.Click += butsave_Click;
        //
        // refreshItem
        //
        refreshItem.BeginGroup = true;
        refreshItem.Image = ImageResources2.Image26;
        refreshItem.Name = Strings.Lookup ("");
        refreshItem.Shortcuts.Add (eShortcut.CtrlC);
        refreshItem.Text = Strings.Lookup ("");
        refreshItem.ThemeAware = true;
        styleManager.SetItemToolTip (refreshItem, Strings.Lookup (""));
        // Ctrl+C on this item runs butadd_Click.
        refreshItem.Click += butadd_Click;
        //
        // settingsItem
        //
        settingsItem.Image = ImageResources2.Image53;
        settingsItem.Name = Strings.Lookup ("");
        settingsItem.Shortcuts.Add (eShortcut.CtrlV);
        settingsItem.Text = Strings.Lookup ("");
        settingsItem.ThemeAware = true;
        styleManager.SetItemToolTip (settingsItem, Strings.Lookup (""));
        settingsItem.Click += butedit_Click;
        //
        // deleteItem
        //
        deleteItem.BeginGroup = true;
        deleteItem.Name = Strings.Lookup ("");
        deleteItem.Text = Strings.Lookup ("");
        deleteItem.ThemeAware = true;
        deleteItem.Click += butdelete_click;
        //
        // searchLabelItem
        //
        searchLabelItem.Name = Strings.Lookup ("");
        searchLabelItem.PaddingLeft = 10;
        searchLabelItem.Text = Strings.Lookup ("");
        searchLabelItem.ThemeAware = true;
        styleManager.SetItemToolTip (searchLabelItem, Strings.Lookup (""));
        styleManager.SetItemToolTipTitle (searchLabelItem, Strings.Lookup (""));
        //
        // searchBoxItem
        //
        searchBoxItem.Name = Strings.Lookup ("");
        searchBoxItem.TextBoxWidth = 150;
        searchBoxItem.ThemeAware = true;
        styleManager.SetItemToolTip (searchBoxItem, Strings.Lookup (""));
        styleManager.SetItemToolTipTitle (searchBoxItem, Strings.Lookup (""));
        searchBoxItem.WatermarkColor = SystemColors.GrayText;
        searchBoxItem.WatermarkText = Strings.Lookup ("");
        //
        // statusLabelItem
        //
        statusLabelItem.ItemAlignment = eItemAlignment.Far;
        statusLabelItem.Name = Strings.Lookup ("");
        statusLabelItem.Text = Strings.Lookup ("");
        statusLabelItem.ThemeAware = true;
        //
        // styleManager
        //
        styleManager.InitialDelay = 15;
        styleManager.AutoPopDelay = 30000;
        styleManager.Colors = colorTable;
        styleManager.HeaderStyle = HeaderStyleSettings.Default;
        //
        // ZoneSelectionDialog
        //
        AcceptButton = okButton;
        AutoScaleDimensions = new SizeF (7f, 15f);
        // Pressing Escape triggers cancelButton, which closes the form with Cancel.
        CancelButton = cancelButton;
        ClientSize = new Size (784, 561);
        Controls.Add (layoutPanel);
        Controls.Add (bottomPanel);
        FormBorderStyle = FormBorderStyle.Sizable;
        Icon = (Icon) resources.GetObject (Strings.Lookup (""));
        MaximizeBox = true;
        MinimizeBox = true;
        Name = Strings.Lookup ("");
        ShowIcon = true;
        ShowInTaskbar = true;
        StartPosition = FormStartPosition.CenterScreen;
        Text = Strings.Lookup ("");
        ((ISupportInitialize) grid).EndInit ();
        bottomPanel.ResumeLayout (false);
        bottomPanel.PerformLayout ();
        ((ISupportInitialize) timeZoneEditor).EndInit ();
        layoutPanel.ResumeLayout (false);
        ((ISupportInitialize) toolBar).EndInit ();
        ResumeLayout (false);
    }

    #endregion
}
