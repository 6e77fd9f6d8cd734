/*
 * A modal dialog that lists session values, activity occurrences and calendar days in a date
 * range, and edits a set of saved preferences. exportUiWindow checks access, builds the dialog and
 * calls exportPreView. exportPreView loads the settings into the controls, fits the date pickers
 * and toggles to the active view, fills the table and chooses between the results view and the
 * edit view. Each toggle or date change rebuilds resultTable through fillinTable unless
 * suppressEvents is set. preview passes every flagged row to UserPreferences2.shareRecord and then
 * empties the table and the grid; the save button writes the controls back through saveLocal.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using Infragistics.Win.UltraWinEditors;
using Janus.Windows.GridEX;
using ComboBoxItem = DevComponents.DotNetBar.ComboBoxItem;

internal partial class DateRangeDialog : TooltipHostForm
{
    /// <summary>
    /// Backing store for pageGrid; fillinTable rebuilds its columns and rows on each call, and
    /// preview empties it after sharing.
    /// </summary>
    private DataTable resultTable;
    /// <summary>
    /// UTC copies of the picker values; only the ValueChanged handlers assign them, and fillinTable
    /// reads them to build its search range.
    /// </summary>
    private DateTime fromDate;
    private DateTime toDate;
    /// <summary>
    /// These three flags mirror the Checked state of sessionsItem, eventsItem and daysItem and
    /// choose which sources fillinTable adds rows from.
    /// </summary>
    private bool includeSessions;
    private bool includeEvents;
    private bool includeDays;
    /// <summary>
    /// While true, date and toggle handlers still update their fields but skip the rebuild, so
    /// exportPreView can set many values and then fill the table once.
    /// </summary>
    private bool suppressEvents;
    /// <summary>
    /// tipPending is set only on the results-view path of exportPreView; tipShown keeps the tip
    /// from showing more than once per dialog.
    /// </summary>
    private bool tipPending;
    private bool tipShown;

    /// <summary>
    /// Designer-created controls, built and wired in InitializeComponent.
    /// </summary>
    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.ImageList smallImages;
    private Janus.Windows.GridEX.GridEX pageGrid;
    private System.Windows.Forms.ImageList gridImages;
    private System.Windows.Forms.Label statusLabel;
    private System.Windows.Forms.Label pathLabel;
    private System.Windows.Forms.OpenFileDialog fileDialog;
    private ButtonX helpButton;
    private ButtonX saveButton;
    private GroupPanel settingsPanel;
    private ItemPanel sidePanel;
    private ButtonItem resultsViewItem;
    private ButtonItem editViewItem;
    private DevComponents.DotNetBar.TabItem tabItem;
    private TabControlPanel tabPanel;
    private Bar toolBar2;
    private ItemContainer sessionContainer;
    private ButtonItem sessionsItem;
    private ButtonItem eventsItem;
    private ItemContainer comboContainer;
    private ComboBoxItem rangeCombo;
    private ItemContainer labelContainer;
    private ItemContainer buttonContainer;
    private ButtonItem refreshItem2;
    private ButtonItem daysItem;
    private GroupPanel editPanel;
    private GroupPanel choicesGroup;
    private DevComponents.Editors.ComboItem firstChoice;
    private UltraCheckEditor enabledCheck;
    private DevComponents.Editors.ComboItem secondChoice;
    private DevComponents.Editors.ComboItem thirdChoice;
    private UltraComboEditor periodCombo;
    private UltraComboEditor modeCombo;
    private GroupPanel valuesGroup;
    private UltraCheckEditor limitCheck;
    private UltraCheckEditor enableCheck;
    private UltraNumericEditor minutesEditor;
    private UltraTextEditor pathEditor;
    private ButtonX closeButton;
    private System.Windows.Forms.PictureBox bannerPicture;
    private System.Windows.Forms.PictureBox logoPicture;
    private GroupPanel resultsPanel;
    private System.Windows.Forms.Panel footerPanel;
    private System.Windows.Forms.Label countLabel;
    private LabelItem toLabel;
    private UltraDateTimeEditor toDatePicker;
    private UltraDateTimeEditor fromDatePicker;
    private System.Windows.Forms.Label minutesLabel;

    internal DateRangeDialog()
    {
        InitializeComponent();
        // Only the empty table is made here; fillinTable adds the columns each time it runs.
        resultTable = new DataTable(Strings.Lookup(""));
    }


    #region Save      
    /// <summary>
    /// The picker holds local time; the field keeps the UTC form used for the search range.
    /// </summary>
    private void timeStartGroup_ValueChanged(object X, EventArgs Χ)
    {
        fromDate = MarketFormatting.ToUtcTime(fromDatePicker.DateTime);
        if (!suppressEvents)
        {
            fillinTable();
        }
    }

    private void endTimeGroup_ValueChanged(object c, EventArgs e)
    {
        toDate = MarketFormatting.ToUtcTime(toDatePicker.DateTime);
        if (!suppressEvents)
        {
            fillinTable();
        }
    }

    /// <summary>
    /// suppressEvents stays true from loading the settings to choosing the view, so picker and
    /// toggle changes made by updateCalendars do not each rebuild the table; fillinTable then runs
    /// once explicitly. With DatagridMode the edit view is shown and the results button is
    /// disabled; otherwise the results view is shown and the tip is armed.
    /// </summary>
    internal void exportPreView(bool DatagridMode = false)
    {
        suppressEvents = true;
        fillinLocal();

        updateCalendars();
        fillinTable();

        if (DatagridMode)
        {
            editViewItem.Checked = true;
            resultsViewItem.Enabled = false;
            viewPreview();
        }
        else
        {
            tipPending = true;
            resultsViewItem.Checked = true;
            resultsViewItem.Enabled = true;
            viewDataGrid();
        }
        suppressEvents = false;
    }
    /// <summary>
    /// Copies stored settings into the edit controls; saveLocal writes the same values back,
    /// control for control.
    /// </summary>
    internal void fillinLocal()
    {
        enabledCheck.Checked = AppSettings2.AppSettings.externalViewOpen;

        modeCombo.SelectedIndex = AppSettings2.AppSettings.backupFormat;
        periodCombo.SelectedIndex = UserPreferences2.saveFormatSharing;

        enableCheck.Checked = AppSettings2.AppSettings.backupTimeOut;
        minutesEditor.Value = AppSettings2.AppSettings.backupTimeSpan.TotalMinutes;

        limitCheck.Checked = UserPreferences2.autoReportSocialMedia;
        pathEditor.Text = UserPreferences2.saveFolderSocialMedia;
    }
    internal void saveLocal()
    {
        AppSettings2.AppSettings.externalViewOpen = enabledCheck.Checked;
        AppSettings2.AppSettings.backupFormat = modeCombo.SelectedIndex;
        UserPreferences2.saveFormatSharing = periodCombo.SelectedIndex;

        AppSettings2.AppSettings.backupTimeOut = enableCheck.Checked;
        // The minutes value becomes a whole number of minutes, with 0 used when it cannot be
        // converted; for example 15 gives a 15-minute span. The designer limits the editor to 1
        // through 999.
        AppSettings2.AppSettings.backupTimeSpan = new TimeSpan(0, ValueConversions.ToIntFromNumeric((object)minutesEditor.Value, 0), 0);

        UserPreferences2.autoReportSocialMedia = limitCheck.Checked;
        UserPreferences2.saveFolderSocialMedia = pathEditor.Text;
    }

    #endregion


    #region General
    /// <summary>
    /// Any exception while setting the picker bounds is swallowed, leaving the earlier bounds in
    /// place. The rest of the method reads ActiveView outside that try.
    /// </summary>
    internal void updateCalendars()
    {
        try
        {
            fromDatePicker.MaxDate = MarketFormatting.ToLocalTime(MainForm.Instance.ActiveView.Session.Scope.End);
            fromDatePicker.MinDate = MarketFormatting.ToLocalTime(MainForm.Instance.ActiveView.Session.Scope.Start);
            toDatePicker.MaxDate = MarketFormatting.ToLocalTime(MainForm.Instance.ActiveView.Session.Scope.End);
            toDatePicker.MinDate = MarketFormatting.ToLocalTime(MainForm.Instance.ActiveView.Session.Scope.Start);

        }
        catch { }

        
        ExportableView sdataExport = MainForm.Instance.ActiveView;
        // Each toggle is enabled and checked exactly when the view supports that source, and its
        // flag is set to match, so unsupported sources add no rows.
        sessionsItem.Enabled = sdataExport.IsAvailable;
        sessionsItem.Checked = sdataExport.IsAvailable;
        includeSessions = sdataExport.IsAvailable;
        eventsItem.Enabled = sdataExport.CanPrint;
        eventsItem.Checked = sdataExport.CanPrint;
        includeEvents = sdataExport.CanPrint;
        daysItem.Enabled = sdataExport.CanExportData;
        daysItem.Checked = sdataExport.CanExportData;
        includeDays = sdataExport.CanExportData;
        // The range combo only ever holds one item, the current session entry's name, and it is
        // selected.
        rangeCombo.Items.Clear();
        rangeCombo.Items.Add(sdataExport.Session.Entry.Name);
        rangeCombo.SelectedIndex = 0;
        fromDatePicker.Value = MarketFormatting.ToLocalTime(sdataExport.Session.Scope.Start);
        toDatePicker.Value = MarketFormatting.ToLocalTime(sdataExport.Session.Scope.End);
    }
    /// <summary>
    /// Clearing both rows and columns first means repeated calls never stack duplicate columns.
    /// With all three flags false the table stays empty and the label reads "0 readings".
    /// </summary>
    private void fillinTable()
    {
        resultTable.Rows.Clear();
        resultTable.Columns.Clear();
        resultTable.Columns.Add(Strings.Lookup(""), typeof(bool));
        resultTable.Columns.Add(Strings.Lookup(""), typeof(DateTime));
        resultTable.Columns.Add(Strings.Lookup(""), typeof(DateTime));
        resultTable.Columns.Add(Strings.Lookup(""), typeof(string));
        resultTable.Columns.Add(Strings.Lookup(""), typeof(string));
        resultTable.Columns.Add(Strings.Lookup(""), typeof(string));

        var sdataExport = MainForm.Instance.ActiveView;
        DiaryEntry datagroup = sdataExport.Session.Entry;
        DateTimeRange searchPeriod = new DateTimeRange(fromDate, toDate);

        if (includeSessions)
        {
            double categoryValue;
            // One row per value inside each day view; both times are that day's CreatedAt, and the
            // detail text uses a label computed for the moment one day later.
            foreach (EntryView day in sdataExport.Session.GetEntryViews(datagroup, searchPeriod, DateTimeHelpers.Day))
            {
                foreach (PageValue result in day)
                {
                    var row = resultTable.NewRow();
                    row[Strings.Lookup("")] = true;
                    DateTime eventTime = day.CreatedAt;
                    row[Strings.Lookup("")] = eventTime;
                    row[Strings.Lookup("")] = eventTime;
                    categoryValue = result.CurrentValue;
                    Cycle2 unit = result.Page;
                    row[Strings.Lookup("")] = TextFormatter.FormatValue(unit, categoryValue);
                    row[Strings.Lookup("")] = TextFormatter.FormatDetail(unit, new Nullable<DateTime>(eventTime), datagroup, categoryValue, unit.ShortLabel(eventTime + DateTimeHelpers.Day, datagroup.Date));
                    row[Strings.Lookup("")] = Strings.Lookup("");
                    resultTable.Rows.Add(row);
                }
            }
        }
        if (includeEvents)
        {
            // One row per occurrence, using the start and end of its span.
            foreach (ActivityOccurrence activity in sdataExport.Session.GetActivityOccurrences(datagroup, searchPeriod, DateTimeHelpers.Day, true))
            {
                Activity occurred;
                DateTimeRange span;
                activity.Deconstruct(out occurred, out span);
                var row = resultTable.NewRow();
                row[Strings.Lookup("")] = true;
                row[Strings.Lookup("")] = span.Start;
                row[Strings.Lookup("")] = span.End;
                row[Strings.Lookup("")] = occurred.Name;
                row[Strings.Lookup("")] = occurred.Label4;
                row[Strings.Lookup("")] = Strings.Lookup("");
                resultTable.Rows.Add(row);
            }
        }
        if (includeDays)
        {
            DateTimeRange dayPeriod = searchPeriod;
            // One row per day stepped through the search range, with the time-zone name and
            // abbreviation for that day.
            foreach (DateTime day in dayPeriod.EnumerateByStep(DateTimeHelpers.Day, false))
            {
                LocalMoment moment = new LocalMoment(day);

                var row = resultTable.NewRow();
                row[Strings.Lookup("")] = true;
                row[Strings.Lookup("")] = day;
                row[Strings.Lookup("")] = day;
                row[Strings.Lookup("")] = moment.ZoneName;
                row[Strings.Lookup("")] = moment.ZoneAbbreviation;
                row[Strings.Lookup("")] = Strings.Lookup("");
                resultTable.Rows.Add(row);
            }
        }
        pageGrid.DataSource = resultTable;
        // The structure retrieved from the table is replaced at once by an explicit column set:
        // one checkbox column, two read-only text columns, two text-box columns and one default
        // column.
        pageGrid.RetrieveStructure();
        pageGrid.RootTable.Columns.Clear();
        pageGrid.RootTable.Columns.Add(Strings.Lookup(""), ColumnType.CheckBox, EditType.CheckBox);
        pageGrid.RootTable.Columns.Add(Strings.Lookup(""), ColumnType.Text, EditType.NoEdit);
        pageGrid.RootTable.Columns.Add(Strings.Lookup(""), ColumnType.Text, EditType.NoEdit);
        pageGrid.RootTable.Columns.Add(Strings.Lookup(""), ColumnType.Text, EditType.TextBox);
        pageGrid.RootTable.Columns.Add(Strings.Lookup(""), ColumnType.Text, EditType.TextBox);
        pageGrid.RootTable.Columns.Add(Strings.Lookup(""), ColumnType.Text, EditType.Default);
        pageGrid.RootTable.SortKeys.Clear();
        pageGrid.RootTable.SortKeys.Add(new GridEXSortKey(pageGrid.RootTable.Columns[Strings.Lookup("")], Janus.Windows.GridEX.SortOrder.Ascending));
        pageGrid.RootTable.Columns[Strings.Lookup("")].Caption = Strings.Lookup("");
        pageGrid.RootTable.Columns[Strings.Lookup("")].Caption = Strings.Lookup("");
        pageGrid.RootTable.Columns[Strings.Lookup("")].Caption = Strings.Lookup("");
        pageGrid.RootTable.Columns[Strings.Lookup("")].Width = 40;
        pageGrid.RootTable.Columns[Strings.Lookup("")].Visible = false;
        // The row count is prefixed to the suffix, so 12 rows give "12 readings".
        countLabel.Text = resultTable.Rows.Count.ToString() + Strings.Lookup(" readings");
    }
    #endregion
    
    #region PreView
    /// <summary>
    /// A row is shared only when its flag converts to true, with false used when it cannot be
    /// converted; unconvertible times fall back to default(DateTime). The last argument is true
    /// only when one field matches one of two looked-up texts and externalViewOpen is set. If an
    /// exception occurs, rows already shared stay shared, the table is not cleared and a message is
    /// shown.
    /// </summary>
    private void preview()
    {
        try
        {
            countLabel.Text = Strings.Lookup("");
            var fillinGlucose = AppSettings2.AppSettings.externalViewOpen;
            for (int i = 0, loopTo = resultTable.Rows.Count - 1; i <= loopTo; i++)
            {
                if (ValueConversions.ToBool(resultTable.Rows[i][Strings.Lookup("")], false))
                {
                    UserPreferences2.shareRecord(new DateTimeRange(ValueConversions.ToDateTime(resultTable.Rows[i][Strings.Lookup("")], default(DateTime)), ValueConversions.ToDateTime(resultTable.Rows[i][Strings.Lookup("")], default(DateTime))), resultTable.Rows[i][Strings.Lookup("")]?.ToString(), resultTable.Rows[i][Strings.Lookup("")]?.ToString(), (resultTable.Rows[i][Strings.Lookup("")]?.ToString() == Strings.Lookup("") || resultTable.Rows[i][Strings.Lookup("")]?.ToString() == Strings.Lookup("")) & fillinGlucose);
                }
            }
            resultTable.Rows.Clear();
            resultTable.Columns.Clear();
            pageGrid.DataSource = null;
            pageGrid.Refresh();
            countLabel.Text = Strings.Lookup("");
        }
        catch
        {
            DateTimeHelper.ShowMessage(this);
        }
    }

    /// <summary>
    /// Reloads the edit controls from the stored settings.
    /// </summary>
    private void fillinTable(object c, EventArgs e)
    {
        fillinLocal();
    }

    /// <summary>
    /// Bound to the save button; writes the edit controls to the stored settings.
    /// </summary>
    private void updateSettings(object H, EventArgs Н)
    {
        saveLocal();
    }

    /// <summary>
    /// The minutes editor and limitCheck depend on enableCheck alone, while the path editor needs
    /// both enableCheck and limitCheck.
    /// </summary>
    private void externalViewTimeOut_CheckedChanged(object c, EventArgs e)
    {
        minutesEditor.Enabled = enableCheck.Checked;
        limitCheck.Enabled = enableCheck.Checked;
        pathEditor.Enabled = enableCheck.Checked & limitCheck.Checked;
    }

    /// <summary>
    /// The results panel is placed beneath the settings bar. With sidePanel at top 76 and height
    /// 342, its bottom is 418, so the height is 418 - 127 = 291, the same as the designed size.
    /// </summary>
    private void viewDataGrid()
    {
        SuspendLayout();
        resultsPanel.Visible = true;
        resultsPanel.Top = 127;
        resultsPanel.Left = settingsPanel.Left;
        resultsPanel.Height = sidePanel.Bottom - 127;
        settingsPanel.Visible = true;
        editPanel.Visible = false;
        saveButton.Visible = false;
        ResumeLayout();
    }

    private void switchToExport(object z, EventArgs ⲍ)
    {
        viewDataGrid();
    }

    /// <summary>
    /// The edit panel takes the settings bar's place, starting at its top and using the side
    /// panel's height, so both views end at the same bottom edge.
    /// </summary>
    private void viewPreview()
    {
        SuspendLayout();
        resultsPanel.Visible = false;
        settingsPanel.Visible = false;
        editPanel.Visible = true;
        editPanel.Top = settingsPanel.Top;
        editPanel.Height = sidePanel.Height;
        saveButton.Visible = true;
        ResumeLayout();
    }

    private void viewPreview(object P_0, EventArgs P_1)
    {
        viewPreview();
    }

    private void button1_Click(object c, EventArgs e)
    {
        ShowHelp();
    }

    /// <summary>
    /// Bound to limitCheck; applies the same path-editor rule as the enableCheck handler.
    /// </summary>
    private void fillinDate(object e, EventArgs c)
    {
        pathEditor.Enabled = enableCheck.Checked & limitCheck.Checked;
    }

    private void buttonOk_Click()
    {
    }

    private void buttonOk(object c, EventArgs e)
    {
        buttonOk_Click();
    }

    /// <summary>
    /// Any exception from pre-filling the dialog's file name is ignored. The path changes only when
    /// a file is returned, so cancelling keeps the current text.
    /// </summary>
    private void textEditorPathSocial_EditorButtonClick(object ο, EditorButtonEventArgs о)
    {
        try
        {
            fileDialog.FileName = pathEditor.Text;
        }
        catch
        {
        }
        var selectFile = fileDialog;
        bool multiSelect = false;
        IWin32Window owner = this;
        FileEntry selectedFile = FileDialogHelper.ShowFileDialog(selectFile, multiSelect, null, Environment.SpecialFolder.MyDocuments, owner, Strings.Lookup(""));
        if (selectedFile != null)
        {
            pathEditor.Text = selectedFile.PathText;
        }
    }

    /// <summary>
    /// All three toggle handlers follow one pattern: flip the item, copy its state to the flag, and
    /// rebuild unless suppressEvents is set.
    /// </summary>
    private void button1_Click_1(object у, EventArgs y)
    {
        sessionsItem.Checked = !sessionsItem.Checked;
        includeSessions = sessionsItem.Checked;
        if (!suppressEvents)
        {
            fillinTable();
        }
    }

    private void sharingPrewView_Click(object A_1, EventArgs A_0)
    {
        preview();
    }

    private void exportBolusButton_Click(object H, EventArgs c)
    {
        eventsItem.Checked = !eventsItem.Checked;
        includeEvents = eventsItem.Checked;
        if (!suppressEvents)
        {
            fillinTable();
        }
    }

    private void graphPatientPartner_Click(object ο, EventArgs о)
    {
        daysItem.Checked = !daysItem.Checked;
        includeDays = daysItem.Checked;
        if (!suppressEvents)
        {
            fillinTable();
        }
    }

    /// <summary>
    /// Attached to the form's Shown event, so the tip can appear once after the dialog opens in the
    /// results view.
    /// </summary>
    private void panel4_MouseHover(object c, EventArgs e)
    {
        if (tipPending && !tipShown)
        {
            DocumentPreviewForm.ShowAt(Strings.Lookup(""), new Rectangle(PointToScreen(new Point(0, 0)), TipSize), Gear.None);
            tipShown = true;
        }
    }

    /// <summary>
    /// Returns without showing anything when the access check does not resolve to true. The using
    /// block disposes the dialog after ShowDialog returns, and MainForm.Instance is the owner when
    /// none is given.
    /// </summary>
    internal static void exportUiWindow(bool mainform = false, Form owner = null)
    {
        if (!Guard<bool>.Resolve(AccessChecker.Check(ProductCatalog.ProductDefinitions.PolicySetting, Priority.Normal, default(AccessOptions), null)))
        {
            return;
        }
        using (var exportUi = new DateRangeDialog())
        {
            exportUi.exportPreView(mainform);
            exportUi.ShowDialog(owner ?? MainForm.Instance);
        }
    }
    #endregion

    protected override void Dispose(bool disposing)
    {
        if (disposing && (components is object))
        {
            components.Dispose();
        }

        base.Dispose(disposing);
    }

    /// <summary>
    /// Event handlers are attached right after each control is created; the form's Shown event is
    /// hooked last, just before layout resumes.
    /// </summary>
    private void InitializeComponent()
    {
        components = new System.ComponentModel.Container();
        var resources = new System.ComponentModel.ComponentResourceManager(typeof(DateRangeDialog));
        var editorButton1 = new EditorButton();
        var appearance1 = new Infragistics.Win.Appearance();
        var valueListItem1 = new Infragistics.Win.ValueListItem();
        var valueListItem2 = new Infragistics.Win.ValueListItem();
        var valueListItem3 = new Infragistics.Win.ValueListItem();
        var valueListItem4 = new Infragistics.Win.ValueListItem();
        var valueListItem5 = new Infragistics.Win.ValueListItem();
        var valueListItem6 = new Infragistics.Win.ValueListItem();
        var valueListItem7 = new Infragistics.Win.ValueListItem();
        pageGrid = new Janus.Windows.GridEX.GridEX();
        gridImages = new System.Windows.Forms.ImageList(components);
        statusLabel = new System.Windows.Forms.Label();
        pathLabel = new System.Windows.Forms.Label();
        smallImages = new System.Windows.Forms.ImageList(components);
        fileDialog = new System.Windows.Forms.OpenFileDialog();
        saveButton = new ButtonX();
        saveButton.Click += updateSettings;
        helpButton = new ButtonX();
        helpButton.Click += button1_Click;
        settingsPanel = new GroupPanel();
        toDatePicker = new UltraDateTimeEditor();
        toDatePicker.ValueChanged += endTimeGroup_ValueChanged;
        fromDatePicker = new UltraDateTimeEditor();
        fromDatePicker.ValueChanged += timeStartGroup_ValueChanged;
        toolBar2 = new Bar();
        sessionContainer = new ItemContainer();
        sessionsItem = new ButtonItem();
        sessionsItem.Click += button1_Click_1;
        eventsItem = new ButtonItem();
        eventsItem.Click += exportBolusButton_Click;
        daysItem = new ButtonItem();
        daysItem.Click += graphPatientPartner_Click;
        comboContainer = new ItemContainer();
        rangeCombo = new ComboBoxItem();
        labelContainer = new ItemContainer();
        toLabel = new LabelItem();
        buttonContainer = new ItemContainer();
        refreshItem2 = new ButtonItem();
        refreshItem2.Click += sharingPrewView_Click;
        sidePanel = new ItemPanel();
        resultsViewItem = new ButtonItem();
        resultsViewItem.Click += switchToExport;
        editViewItem = new ButtonItem();
        editViewItem.Click += viewPreview;
        tabItem = new DevComponents.DotNetBar.TabItem(components);
        tabPanel = new TabControlPanel();
        editPanel = new GroupPanel();
        valuesGroup = new GroupPanel();
        pathEditor = new UltraTextEditor();
        pathEditor.EditorButtonClick += textEditorPathSocial_EditorButtonClick;
        minutesEditor = new UltraNumericEditor();
        limitCheck = new UltraCheckEditor();
        limitCheck.CheckedChanged += fillinDate;
        enableCheck = new UltraCheckEditor();
        enableCheck.CheckedChanged += externalViewTimeOut_CheckedChanged;
        choicesGroup = new GroupPanel();
        minutesLabel = new System.Windows.Forms.Label();
        periodCombo = new UltraComboEditor();
        modeCombo = new UltraComboEditor();
        enabledCheck = new UltraCheckEditor();
        firstChoice = new DevComponents.Editors.ComboItem();
        secondChoice = new DevComponents.Editors.ComboItem();
        thirdChoice = new DevComponents.Editors.ComboItem();
        closeButton = new ButtonX();
        closeButton.Click += buttonOk;
        bannerPicture = new System.Windows.Forms.PictureBox();
        logoPicture = new System.Windows.Forms.PictureBox();
        resultsPanel = new GroupPanel();
        footerPanel = new System.Windows.Forms.Panel();
        countLabel = new System.Windows.Forms.Label();
        ((System.ComponentModel.ISupportInitialize)pageGrid).BeginInit();
        settingsPanel.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)toDatePicker).BeginInit();
        ((System.ComponentModel.ISupportInitialize)fromDatePicker).BeginInit();
        ((System.ComponentModel.ISupportInitialize)toolBar2).BeginInit();
        editPanel.SuspendLayout();
        valuesGroup.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)pathEditor).BeginInit();
        ((System.ComponentModel.ISupportInitialize)minutesEditor).BeginInit();
        choicesGroup.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)periodCombo).BeginInit();
        ((System.ComponentModel.ISupportInitialize)modeCombo).BeginInit();
        ((System.ComponentModel.ISupportInitialize)bannerPicture).BeginInit();
        ((System.ComponentModel.ISupportInitialize)logoPicture).BeginInit();
        resultsPanel.SuspendLayout();
        footerPanel.SuspendLayout();
        SuspendLayout();
        //		
        // pageGrid
        //		
        pageGrid.AutoEdit = true;
        pageGrid.Dock = System.Windows.Forms.DockStyle.Fill;
        pageGrid.GroupByBoxVisible = false;
        pageGrid.Location = new System.Drawing.Point(0, 0);
        pageGrid.Name = Strings.Lookup("");
        pageGrid.Size = new System.Drawing.Size(468, 262);
        pageGrid.TabIndex = 8;
        pageGrid.UpdateMode = Janus.Windows.GridEX.UpdateMode.CellUpdate;
        pageGrid.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2007;
        //		
        // gridImages
        //		
        gridImages.ImageStream = (System.Windows.Forms.ImageListStreamer)(resources.GetObject((Strings.Lookup(""))));
        ImagePlaceholders.Fill(gridImages, 6);
        gridImages.TransparentColor = System.Drawing.Color.Transparent;
        gridImages.Images.SetKeyName(0, Strings.Lookup(""));
        gridImages.Images.SetKeyName(1, Strings.Lookup(""));
        gridImages.Images.SetKeyName(2, Strings.Lookup(""));
        gridImages.Images.SetKeyName(3, Strings.Lookup(""));
        gridImages.Images.SetKeyName(4, Strings.Lookup(""));
        gridImages.Images.SetKeyName(5, Strings.Lookup(""));
        //		
        // statusLabel
        //		
        statusLabel.AutoSize = true;
        statusLabel.Location = new System.Drawing.Point(8, 62);
        statusLabel.Name = Strings.Lookup("");
        statusLabel.Size = new System.Drawing.Size(57, 13);
        statusLabel.TabIndex = 2;
        statusLabel.Text = Strings.Lookup("");
        statusLabel.Visible = false;
        //		
        // pathLabel
        //		
        pathLabel.AutoSize = true;
        pathLabel.Location = new System.Drawing.Point(8, 37);
        pathLabel.Name = Strings.Lookup("");
        pathLabel.Size = new System.Drawing.Size(63, 13);
        pathLabel.TabIndex = 1;
        pathLabel.Text = Strings.Lookup("");
        pathLabel.Visible = false;
        //		
        // smallImages
        //		
        smallImages.ImageStream = (System.Windows.Forms.ImageListStreamer)(resources.GetObject((Strings.Lookup(""))));
        ImagePlaceholders.Fill(smallImages, 4);
        smallImages.TransparentColor = System.Drawing.Color.Transparent;
        smallImages.Images.SetKeyName(0, Strings.Lookup(""));
        smallImages.Images.SetKeyName(1, Strings.Lookup(""));
        smallImages.Images.SetKeyName(2, Strings.Lookup(""));
        smallImages.Images.SetKeyName(3, Strings.Lookup(""));
        //		
        // fileDialog
        //		
        fileDialog.DefaultExt = Strings.Lookup("");
        fileDialog.FileName = Strings.Lookup("");
        fileDialog.Filter = Strings.Lookup("");
        //		
        // saveButton
        //		
        saveButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
        saveButton.BackColor = System.Drawing.Color.Transparent;
        saveButton.ColorTable = DevComponents.DotNetBar.eButtonColor.Office2007WithBackground;
        saveButton.Location = new System.Drawing.Point(416, 424);
        saveButton.Name = Strings.Lookup("");
        saveButton.Size = new System.Drawing.Size(75, 23);
        saveButton.TabIndex = 1;
        saveButton.Text = Strings.Lookup("");
        //		
        // helpButton
        //		
        helpButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
        helpButton.BackColor = System.Drawing.Color.Transparent;
        helpButton.ColorTable = DevComponents.DotNetBar.eButtonColor.Office2007WithBackground;
        helpButton.Location = new System.Drawing.Point(497, 424);
        helpButton.Name = Strings.Lookup("");
        helpButton.Size = new System.Drawing.Size(75, 23);
        helpButton.TabIndex = 0;
        helpButton.Text = Strings.Lookup("");
        //		
        // settingsPanel
        //		
        settingsPanel.BackColor = System.Drawing.Color.Transparent;
        settingsPanel.CanvasColor = System.Drawing.SystemColors.Control;
        settingsPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
        settingsPanel.Controls.Add(toDatePicker);
        settingsPanel.Controls.Add(fromDatePicker);
        settingsPanel.Controls.Add(toolBar2);
        settingsPanel.Location = new System.Drawing.Point(96, 76);
        settingsPanel.Name = Strings.Lookup("");
        settingsPanel.Size = new System.Drawing.Size(476, 43);
        settingsPanel.Style.BackColor = System.Drawing.Color.FromArgb(80, 255, 255, 255);
        settingsPanel.Style.BackColorGradientAngle = 90;
        settingsPanel.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
        settingsPanel.Style.BorderBottomWidth = 1;
        settingsPanel.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
        settingsPanel.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
        settingsPanel.Style.BorderLeftWidth = 1;
        settingsPanel.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
        settingsPanel.Style.BorderRightWidth = 1;
        settingsPanel.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
        settingsPanel.Style.BorderTopWidth = 1;
        settingsPanel.Style.CornerDiameter = 7;
        settingsPanel.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
        settingsPanel.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
        settingsPanel.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
        settingsPanel.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
        settingsPanel.TabIndex = 15;
        //		
        // toDatePicker
        //		
        toDatePicker.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
        toDatePicker.Location = new System.Drawing.Point(334, 7);
        toDatePicker.Name = Strings.Lookup("");
        toDatePicker.Size = new System.Drawing.Size(90, 21);
        toDatePicker.TabIndex = 18;
        //		
        // fromDatePicker
        //		
        fromDatePicker.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
        fromDatePicker.Location = new System.Drawing.Point(219, 7);
        fromDatePicker.Name = Strings.Lookup("");
        fromDatePicker.Size = new System.Drawing.Size(90, 21);
        fromDatePicker.TabIndex = 17;
        //		
        // toolBar2
        //		
        toolBar2.BackColor = System.Drawing.Color.Transparent;
        toolBar2.FadeEffect = true;
        toolBar2.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] { sessionContainer, comboContainer, labelContainer, buttonContainer });
        toolBar2.Location = new System.Drawing.Point(1, 2);
        toolBar2.Name = Strings.Lookup("");
        toolBar2.Size = new System.Drawing.Size(540, 33);
        toolBar2.Stretch = true;
        toolBar2.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
        toolBar2.TabIndex = 16;
        toolBar2.TabStop = false;
        toolBar2.Text = Strings.Lookup("");
        //		
        // sessionContainer
        //		
        sessionContainer.BeginGroup = true;
        sessionContainer.Name = Strings.Lookup("");
        sessionContainer.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] { sessionsItem, eventsItem, daysItem });
        //		
        // sessionsItem
        //		
        sessionsItem.Image = ((System.Drawing.Image)(resources.GetObject((Strings.Lookup("")))));
        sessionsItem.Name = Strings.Lookup("");
        sessionsItem.Text = Strings.Lookup("");
        sessionsItem.Tooltip = Strings.Lookup("");
        //		
        // eventsItem
        //		
        eventsItem.Image = ((System.Drawing.Image)(resources.GetObject((Strings.Lookup("")))));
        eventsItem.Name = Strings.Lookup("");
        eventsItem.Text = Strings.Lookup("");
        eventsItem.Tooltip = Strings.Lookup("");
        //		
        // daysItem
        //		
        daysItem.Image = ((System.Drawing.Image)(resources.GetObject((Strings.Lookup("")))));
        daysItem.Name = Strings.Lookup("");
        daysItem.Text = Strings.Lookup("");
        daysItem.Tooltip = Strings.Lookup("");
        //		
        // comboContainer
        //		
        comboContainer.BeginGroup = true;
        comboContainer.Name = Strings.Lookup("");
        comboContainer.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] { rangeCombo });
        //		
        // rangeCombo
        //		
        rangeCombo.Caption = Strings.Lookup("");
        rangeCombo.ComboWidth = 100;
        rangeCombo.DropDownHeight = 106;
        rangeCombo.ItemHeight = 17;
        rangeCombo.Name = Strings.Lookup("");
        //		
        // labelContainer
        //		
        labelContainer.BeginGroup = true;
        labelContainer.Name = Strings.Lookup("");
        labelContainer.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] { toLabel });
        //		
        // toLabel
        //		
        toLabel.Height = 28;
        toLabel.Name = Strings.Lookup("");
        toLabel.Text = "to";
        toLabel.TextAlignment = System.Drawing.StringAlignment.Center;
        toLabel.Width = 215;
        //		
        // buttonContainer
        //		
        buttonContainer.BeginGroup = true;
        buttonContainer.Name = Strings.Lookup("");
        buttonContainer.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] { refreshItem2 });
        //		
        // refreshItem2
        //		
        refreshItem2.Image = ((System.Drawing.Image)(resources.GetObject((Strings.Lookup("")))));
        refreshItem2.Name = Strings.Lookup("");
        refreshItem2.Text = Strings.Lookup("");
        refreshItem2.Tooltip = Strings.Lookup("");
        //		
        // sidePanel
        //		
        sidePanel.BackColor = System.Drawing.Color.Transparent;
        sidePanel.BackgroundStyle.BackColor = System.Drawing.Color.FromArgb(80, 255, 255, 255);
        sidePanel.BackgroundStyle.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
        sidePanel.BackgroundStyle.BorderBottomWidth = 1;
        sidePanel.BackgroundStyle.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
        sidePanel.BackgroundStyle.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
        sidePanel.BackgroundStyle.BorderLeftWidth = 1;
        sidePanel.BackgroundStyle.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
        sidePanel.BackgroundStyle.BorderRightWidth = 1;
        sidePanel.BackgroundStyle.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
        sidePanel.BackgroundStyle.BorderTopWidth = 1;
        sidePanel.BackgroundStyle.CornerDiameter = 7;
        sidePanel.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
        sidePanel.BackgroundStyle.PaddingBottom = 1;
        sidePanel.BackgroundStyle.PaddingLeft = 1;
        sidePanel.BackgroundStyle.PaddingRight = 1;
        sidePanel.BackgroundStyle.PaddingTop = 1;
        sidePanel.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] { resultsViewItem, editViewItem });
        sidePanel.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
        sidePanel.LicenseKey = Strings.Lookup("");
        sidePanel.Location = new System.Drawing.Point(7, 76);
        sidePanel.Name = Strings.Lookup("");
        sidePanel.Size = new System.Drawing.Size(83, 342);
        sidePanel.TabIndex = 9;
        sidePanel.Text = Strings.Lookup("");
        //		
        // resultsViewItem
        //		
        resultsViewItem.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
        resultsViewItem.Checked = true;
        resultsViewItem.Image = ((System.Drawing.Image)(resources.GetObject((Strings.Lookup("")))));
        resultsViewItem.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
        resultsViewItem.Name = Strings.Lookup("");
        resultsViewItem.OptionGroup = "mb";
        resultsViewItem.Text = Strings.Lookup("");
        //		
        // editViewItem
        //		
        editViewItem.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
        editViewItem.Image = ((System.Drawing.Image)(resources.GetObject((Strings.Lookup("")))));
        editViewItem.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
        editViewItem.Name = Strings.Lookup("");
        editViewItem.OptionGroup = "mb";
        editViewItem.Text = Strings.Lookup("");
        //		
        // tabItem
        //		
        tabItem.Name = Strings.Lookup("");
        tabItem.Text = "";
        //		
        // tabPanel
        //		
        tabPanel.Dock = System.Windows.Forms.DockStyle.Fill;
        tabPanel.Location = new System.Drawing.Point(0, 26);
        tabPanel.Name = Strings.Lookup("");
        tabPanel.Padding = new System.Windows.Forms.Padding(1);
        tabPanel.Size = new System.Drawing.Size(221, 225);
        tabPanel.Style.BackColor1.Color = System.Drawing.Color.FromArgb(163, 209, 255);
        tabPanel.Style.BackColor2.Color = System.Drawing.Color.FromArgb(234, 244, 255);
        tabPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
        tabPanel.Style.BorderColor.Color = System.Drawing.SystemColors.ControlDark;
        tabPanel.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Bottom;
        tabPanel.Style.GradientAngle = 90;
        tabPanel.TabIndex = 4;
        tabPanel.TabItem = tabItem;
        //		
        // editPanel
        //		
        editPanel.BackColor = System.Drawing.Color.Transparent;
        editPanel.CanvasColor = System.Drawing.SystemColors.Control;
        editPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
        editPanel.Controls.Add(valuesGroup);
        editPanel.Controls.Add(choicesGroup);
        editPanel.Location = new System.Drawing.Point(96, 127);
        editPanel.Name = Strings.Lookup("");
        editPanel.Size = new System.Drawing.Size(476, 291);
        editPanel.Style.BackColor = System.Drawing.Color.FromArgb(80, 255, 255, 255);
        editPanel.Style.BackColorGradientAngle = 90;
        editPanel.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
        editPanel.Style.BorderBottomWidth = 1;
        editPanel.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
        editPanel.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
        editPanel.Style.BorderLeftWidth = 1;
        editPanel.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
        editPanel.Style.BorderRightWidth = 1;
        editPanel.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
        editPanel.Style.BorderTopWidth = 1;
        editPanel.Style.CornerDiameter = 7;
        editPanel.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
        editPanel.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
        editPanel.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
        editPanel.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
        editPanel.TabIndex = 17;
        //		
        // valuesGroup
        //		
        valuesGroup.CanvasColor = System.Drawing.SystemColors.Control;
        valuesGroup.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
        valuesGroup.Controls.Add(pathEditor);
        valuesGroup.Controls.Add(minutesEditor);
        valuesGroup.Controls.Add(limitCheck);
        valuesGroup.Controls.Add(enableCheck);
        valuesGroup.Location = new System.Drawing.Point(237, 3);
        valuesGroup.Name = Strings.Lookup("");
        valuesGroup.Size = new System.Drawing.Size(228, 133);
        valuesGroup.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
        valuesGroup.Style.BackColorGradientAngle = 90;
        valuesGroup.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
        valuesGroup.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
        valuesGroup.Style.BorderBottomWidth = 1;
        valuesGroup.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
        valuesGroup.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
        valuesGroup.Style.BorderLeftWidth = 1;
        valuesGroup.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
        valuesGroup.Style.BorderRightWidth = 1;
        valuesGroup.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
        valuesGroup.Style.BorderTopWidth = 1;
        valuesGroup.Style.CornerDiameter = 4;
        valuesGroup.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
        valuesGroup.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
        valuesGroup.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
        valuesGroup.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
        valuesGroup.TabIndex = 4;
        valuesGroup.Text = Strings.Lookup("");
        //		
        // pathEditor
        //		
        appearance1.TextHAlignAsString = Strings.Lookup("");
        appearance1.TextVAlignAsString = Strings.Lookup("");
        editorButton1.Appearance = appearance1;
        editorButton1.Text = Strings.Lookup("");
        editorButton1.Width = 19;
        pathEditor.ButtonsRight.Add(editorButton1);
        pathEditor.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
        pathEditor.Location = new System.Drawing.Point(76, 29);
        pathEditor.Name = Strings.Lookup("");
        pathEditor.Size = new System.Drawing.Size(134, 21);
        pathEditor.TabIndex = 3;
        pathEditor.Visible = false;
        //		
        // minutesEditor
        //		
        minutesEditor.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
        minutesEditor.Location = new System.Drawing.Point(129, 4);
        minutesEditor.MaskInput = Strings.Lookup("");
        minutesEditor.MaxValue = 999;
        minutesEditor.MinValue = 1;
        minutesEditor.Name = Strings.Lookup("");
        minutesEditor.PromptChar = ' ';
        minutesEditor.Size = new System.Drawing.Size(81, 21);
        minutesEditor.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
        minutesEditor.TabIndex = 2;
        minutesEditor.Value = 15;
        //		
        // limitCheck
        //		
        limitCheck.Location = new System.Drawing.Point(11, 32);
        limitCheck.Name = Strings.Lookup("");
        limitCheck.Size = new System.Drawing.Size(102, 20);
        limitCheck.TabIndex = 1;
        limitCheck.Text = Strings.Lookup("");
        limitCheck.Visible = false;
        //		
        // enableCheck
        //		
        enableCheck.Location = new System.Drawing.Point(11, 5);
        enableCheck.Name = Strings.Lookup("");
        enableCheck.Size = new System.Drawing.Size(199, 20);
        enableCheck.TabIndex = 0;
        enableCheck.Text = Strings.Lookup("");
        //		
        // choicesGroup
        //		
        choicesGroup.CanvasColor = System.Drawing.SystemColors.Control;
        choicesGroup.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
        choicesGroup.Controls.Add(minutesLabel);
        choicesGroup.Controls.Add(periodCombo);
        choicesGroup.Controls.Add(modeCombo);
        choicesGroup.Controls.Add(enabledCheck);
        choicesGroup.Controls.Add(pathLabel);
        choicesGroup.Controls.Add(statusLabel);
        choicesGroup.Location = new System.Drawing.Point(3, 3);
        choicesGroup.Name = Strings.Lookup("");
        choicesGroup.Size = new System.Drawing.Size(228, 133);
        choicesGroup.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
        choicesGroup.Style.BackColorGradientAngle = 90;
        choicesGroup.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
        choicesGroup.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
        choicesGroup.Style.BorderBottomWidth = 1;
        choicesGroup.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
        choicesGroup.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
        choicesGroup.Style.BorderLeftWidth = 1;
        choicesGroup.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
        choicesGroup.Style.BorderRightWidth = 1;
        choicesGroup.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
        choicesGroup.Style.BorderTopWidth = 1;
        choicesGroup.Style.CornerDiameter = 4;
        choicesGroup.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
        choicesGroup.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
        choicesGroup.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
        choicesGroup.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
        choicesGroup.TabIndex = 3;
        choicesGroup.Text = Strings.Lookup("");
        //		
        // minutesLabel
        //		
        minutesLabel.AutoSize = true;
        minutesLabel.Location = new System.Drawing.Point(8, 87);
        minutesLabel.Name = Strings.Lookup("");
        minutesLabel.Size = new System.Drawing.Size(52, 13);
        minutesLabel.TabIndex = 5;
        minutesLabel.Text = Strings.Lookup("");
        minutesLabel.Visible = false;
        //		
        // periodCombo
        //		
        periodCombo.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
        periodCombo.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
        valueListItem1.DataValue = Strings.Lookup("");
        valueListItem1.DisplayText = Strings.Lookup("");
        valueListItem2.DataValue = Strings.Lookup("");
        valueListItem2.DisplayText = Strings.Lookup("");
        valueListItem3.DataValue = Strings.Lookup("");
        valueListItem3.DisplayText = Strings.Lookup("");
        valueListItem4.DataValue = Strings.Lookup("");
        valueListItem4.DisplayText = Strings.Lookup("");
        periodCombo.Items.AddRange(new Infragistics.Win.ValueListItem[] { valueListItem1, valueListItem2, valueListItem3, valueListItem4 });
        periodCombo.Location = new System.Drawing.Point(77, 59);
        periodCombo.Name = Strings.Lookup("");
        periodCombo.Size = new System.Drawing.Size(133, 21);
        periodCombo.TabIndex = 4;
        periodCombo.Visible = false;
        //		
        // modeCombo
        //		
        modeCombo.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
        modeCombo.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
        valueListItem5.DataValue = Strings.Lookup("");
        valueListItem5.DisplayText = Strings.Lookup("");
        valueListItem6.DataValue = Strings.Lookup("");
        valueListItem6.DisplayText = Strings.Lookup("");
        valueListItem7.DataValue = Strings.Lookup("");
        valueListItem7.DisplayText = Strings.Lookup("");
        modeCombo.Items.AddRange(new Infragistics.Win.ValueListItem[] { valueListItem5, valueListItem6, valueListItem7 });
        modeCombo.Location = new System.Drawing.Point(77, 34);
        modeCombo.Name = Strings.Lookup("");
        modeCombo.Size = new System.Drawing.Size(133, 21);
        modeCombo.TabIndex = 3;
        modeCombo.Visible = false;
        //		
        // enabledCheck
        //		
        enabledCheck.Location = new System.Drawing.Point(11, 5);
        enabledCheck.Name = Strings.Lookup("");
        enabledCheck.Size = new System.Drawing.Size(199, 20);
        enabledCheck.TabIndex = 0;
        enabledCheck.Text = Strings.Lookup("");
        //		
        // firstChoice
        //		
        firstChoice.Text = Strings.Lookup("");
        //		
        // secondChoice
        //		
        secondChoice.Text = Strings.Lookup("");
        //		
        // thirdChoice
        //		
        thirdChoice.Text = Strings.Lookup("");
        //		
        // closeButton
        //		
        closeButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
        closeButton.BackColor = System.Drawing.Color.Transparent;
        closeButton.ColorTable = DevComponents.DotNetBar.eButtonColor.Office2007WithBackground;
        closeButton.Location = new System.Drawing.Point(7, 424);
        closeButton.Name = Strings.Lookup("");
        closeButton.Size = new System.Drawing.Size(75, 23);
        closeButton.TabIndex = 18;
        closeButton.Text = Strings.Lookup("");
        closeButton.Visible = false;
        //		
        // bannerPicture
        //		
        bannerPicture.BackColor = System.Drawing.Color.Transparent;
        bannerPicture.Image = ((System.Drawing.Image)(resources.GetObject((Strings.Lookup("")))));
        bannerPicture.Location = new System.Drawing.Point(-17, -7);
        bannerPicture.Name = Strings.Lookup("");
        bannerPicture.Size = new System.Drawing.Size(550, 103);
        bannerPicture.TabIndex = 19;
        bannerPicture.TabStop = false;
        //		
        // logoPicture
        //		
        logoPicture.BackColor = System.Drawing.Color.Transparent;
        logoPicture.Image = ((System.Drawing.Image)(resources.GetObject((Strings.Lookup("")))));
        logoPicture.Location = new System.Drawing.Point(501, 6);
        logoPicture.Name = Strings.Lookup("");
        logoPicture.Size = new System.Drawing.Size(64, 64);
        logoPicture.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
        logoPicture.TabIndex = 20;
        logoPicture.TabStop = false;
        //		
        // resultsPanel
        //		
        resultsPanel.BackColor = System.Drawing.Color.Transparent;
        resultsPanel.CanvasColor = System.Drawing.SystemColors.Control;
        resultsPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
        resultsPanel.Controls.Add(pageGrid);
        resultsPanel.Controls.Add(footerPanel);
        resultsPanel.Location = new System.Drawing.Point(89, 127);
        resultsPanel.Name = Strings.Lookup("");
        resultsPanel.Size = new System.Drawing.Size(476, 291);
        resultsPanel.Style.BackColor = System.Drawing.Color.FromArgb(80, 255, 255, 255);
        resultsPanel.Style.BackColorGradientAngle = 90;
        resultsPanel.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
        resultsPanel.Style.BorderBottomWidth = 1;
        resultsPanel.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
        resultsPanel.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
        resultsPanel.Style.BorderLeftWidth = 1;
        resultsPanel.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
        resultsPanel.Style.BorderRightWidth = 1;
        resultsPanel.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
        resultsPanel.Style.BorderTopWidth = 1;
        resultsPanel.Style.CornerDiameter = 7;
        resultsPanel.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
        resultsPanel.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
        resultsPanel.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
        resultsPanel.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
        resultsPanel.TabIndex = 21;
        //		
        // footerPanel
        //		
        footerPanel.Controls.Add(countLabel);
        footerPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
        footerPanel.Location = new System.Drawing.Point(0, 262);
        footerPanel.Name = Strings.Lookup("");
        footerPanel.Size = new System.Drawing.Size(468, 21);
        footerPanel.TabIndex = 9;
        //		
        // countLabel
        //		
        countLabel.AutoSize = true;
        countLabel.Location = new System.Drawing.Point(1, 5);
        countLabel.Name = Strings.Lookup("");
        countLabel.Size = new System.Drawing.Size(36, 13);
        countLabel.TabIndex = 10;
        countLabel.Text = Strings.Lookup("");
        //		
        // DateRangeDialog
        //		
        AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        ClientSize = new System.Drawing.Size(579, 456);
        Controls.Add(logoPicture);
        Controls.Add(closeButton);
        Controls.Add(editPanel);
        Controls.Add(settingsPanel);
        Controls.Add(helpButton);
        Controls.Add(saveButton);
        Controls.Add(sidePanel);
        Controls.Add(bannerPicture);
        Controls.Add(resultsPanel);
        Name = Strings.Lookup("");
        StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
        Text = Strings.Lookup("");
        TopMost = true;
        ((System.ComponentModel.ISupportInitialize)pageGrid).EndInit();
        settingsPanel.ResumeLayout(false);
        settingsPanel.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)toDatePicker).EndInit();
        ((System.ComponentModel.ISupportInitialize)fromDatePicker).EndInit();
        ((System.ComponentModel.ISupportInitialize)toolBar2).EndInit();
        editPanel.ResumeLayout(false);
        valuesGroup.ResumeLayout(false);
        valuesGroup.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)pathEditor).EndInit();
        ((System.ComponentModel.ISupportInitialize)minutesEditor).EndInit();
        choicesGroup.ResumeLayout(false);
        choicesGroup.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)periodCombo).EndInit();
        ((System.ComponentModel.ISupportInitialize)modeCombo).EndInit();
        ((System.ComponentModel.ISupportInitialize)bannerPicture).EndInit();
        ((System.ComponentModel.ISupportInitialize)logoPicture).EndInit();
        resultsPanel.ResumeLayout(false);
        footerPanel.ResumeLayout(false);
        footerPanel.PerformLayout();
        Shown += panel4_MouseHover;
        ResumeLayout(false);
        PerformLayout();
    }
}
