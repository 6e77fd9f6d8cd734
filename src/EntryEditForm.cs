/*
 * A dialog for adding or editing an activity. LoadEntry fills the folder list from the database
 * and the cycle column from Cycle2.Registry. It then either sets defaults for a new activity or
 * copies an existing activity's fields and criteria into the controls. OK runs SaveEntry, which
 * checks access, validates the name, folder and criteria, then inserts or updates the activity,
 * rebuilds the main window's activity tree and closes with OK. The folder list is filled only by
 * LoadEntry, so without that call no folder can be selected and SaveEntry's check fails.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using Infragistics.Win;
using Infragistics.Win.UltraWinEditors;
using Color = System.Drawing.Color;
using Label = System.Windows.Forms.Label;

/// <summary>
///     Диалоговое окно добавления/редактирования активности.
/// </summary>
internal class EntryEditForm : TooltipHostForm
{
    /// <summary>
    ///     Режим добавления/редактирования активности.
    /// </summary>
    private bool isAdd = true;

    /// <summary>
    ///     Активность для редактирования.
    /// </summary>
    private int editId;

    private IContainer components;
    private GroupPanel grpParameters;
    private Label lblName;
    private Label lblDescription;
    private Label lblFolder;
    private Label lblColor;
    private Label lblCriteria;
    private UltraTextEditor txtName;
    private UltraTextEditor txtDescription;
    private UltraComboEditor cboFolder;
    private UltraColorPicker colorPicker;
    private UltraCheckEditor chkEnabled;
    private UltraCheckEditor chkRecurring;
    private UltraCheckEditor chkCustomised;
    private DataGridView grdCriteria;
    private DataGridViewComboBoxColumn colCycle;
    private DataGridViewTextBoxColumn colMin;
    private DataGridViewTextBoxColumn colMax;
    private DataGridViewCheckBoxColumn colOutside;
    private ButtonX btnOK;
    private ButtonX btnCancel;

    public EntryEditForm()
    {
        InitializeComponent();
    }

    /// <summary>
    ///     Загрузка активности в форму.
    /// </summary>
    /// <param name="id"> Идентификатор активности; -1 — новая активность. </param>
    internal void LoadEntry(int id = -1)
    {
        // Folder items are rebuilt from the database on each call, before a folder is chosen
        // below.
        FillFolders();
        // The cycle column binds to the registry's values. Its DisplayMember and ValueMember make
        // each cell show a cycle's Name and hold its Id2.
        colCycle.DataSource = Cycle2.Registry.Values.ToList();
        // The recurring option is shown only when the SeqTrans setting is on.
        chkRecurring.Visible = AppSettings2.AppSettings.SeqTrans;

        // Any id other than -1 is looked up; if the lookup yields null, the form falls into add
        // mode as well.
        Activity activity = id == -1 ? null : Activity.Instances[id];
        if (activity == null) // режим добавления
        {
            isAdd = true;
            chkEnabled.Checked = true;
            colorPicker.Color = ColorValue.ToDrawingColor(Activity.DefaultMode);
            cboFolder.SelectedIndex = 0;
            Text = Strings.Lookup("");
            return;
        }

        isAdd = false;
        // SaveEntry reads editId back to find the activity to update.
        editId = id;
        txtName.Text = activity.Name;
        txtDescription.Text = activity.Label4;
        // SortOrder is matched against the folder ID values added by FillFolders, and SaveEntry
        // writes the chosen folder ID back into SortOrder.
        cboFolder.Value = activity.SortOrder;
        colorPicker.Color = ColorValue.ToDrawingColor(activity.Color);
        chkEnabled.Checked = activity.IsEnabled;
        chkRecurring.Checked = activity.IsRecurring;
        chkCustomised.Checked = activity.IsCustomised;
        foreach (PageBand band in activity.Criteria)
        {
            int row = grdCriteria.Rows.Add();
            // If a criterion's cycle is no longer registered, its cycle cell stays empty, so
            // ReadCriteria rejects that row until the user picks a cycle.
            if (Cycle2.Registry.ContainsKey(band.Page.Id2))
                grdCriteria.Rows[row].Cells[colCycle.Index].Value = band.Page.Id2;
            grdCriteria.Rows[row].Cells[colMin.Index].Value = band.Band.Min;
            grdCriteria.Rows[row].Cells[colMax.Index].Value = band.Band.Max;
            // ReadCriteria maps this check box back to Toggle3.On or Toggle3.Off.
            grdCriteria.Rows[row].Cells[colOutside.Index].Value = band.HasPositiveRange;
        }
        Text = Strings.Lookup("") + activity.Id2;
    }

    /// <summary>
    ///     Заполнение списка папок активностей.
    /// </summary>
    private void FillFolders()
    {
        cboFolder.Items.Clear();
        // Each folders row becomes an item whose data value is its ID (0 when it cannot be read as
        // an int) and whose text is its name.
        foreach (DataRow folder in SqliteHelpers.FillTable(LegacyDataImporter.Connection, SqlBuilder<IJoinedQuery, IDefaultEntity>.Render(SqlFragments.AppendClause<ColumnList, IDefaultEntity>(SqliteHelpers.SelectAllColumns("*"), "folders"))).Rows)
            cboFolder.Items.Add(LegacyDataImporter.ToIntOrDefault(folder["ID"], 0), folder["name"].ToString());
    }

    /// <summary>
    ///     Условия активности из таблицы; null, если строка заполнена неверно.
    /// </summary>
    private List<PageBand> ReadCriteria()
    {
        List<PageBand> criteria = [];
        foreach (DataGridViewRow row in grdCriteria.Rows)
        {
            // Skips the grid's empty placeholder row for new entries.
            if (row.IsNewRow) continue;
            object cycleId = row.Cells[colCycle.Index].Value;
            // An empty cycle cell, or an id that is not registered, makes the whole list invalid.
            if (cycleId == null || !Cycle2.Registry.TryGetValue((int)cycleId, out Cycle2 cycle)) return null;
            // Both bounds must hold doubles; an empty cell fails the pattern and the list is
            // rejected.
            if (row.Cells[colMin.Index].Value is not double min || row.Cells[colMax.Index].Value is not double max) return null;
            // Bounds must lie within -100 to 100 with min not above max, so min 20 with max 10
            // returns null.
            if (min < -100d || max > 100d || min > max) return null;
            bool outside = row.Cells[colOutside.Index].Value is true;
            criteria.Add(new PageBand(cycle, new Interval<double>(min, max), 0, outside ? Toggle3.On : Toggle3.Off));
        }
        // An empty grid also counts as invalid, so an activity needs at least one criterion.
        return criteria.Count == 0 ? null : criteria;
    }

    /// <summary>
    ///     Сохранение активности.
    /// </summary>
    private void SaveEntry()
    {
        AccessOptions options = default;
        options.Owner = this;
        // Saving goes ahead only if the access check against DuplicateRule passes, with this form
        // given as owner.
        if (!Guard<bool>.Passed(AccessChecker.Check(ProductCatalog.ProductDefinitions.DuplicateRule, Priority.Normal, options, null)))
            return;

        List<PageBand> criteria = ReadCriteria();
        // The name needs at least 3 characters (null counts as 0), a folder must be selected and
        // the criteria must be valid; otherwise a warning is shown and the form stays open.
        if ((txtName.Text?.Length ?? 0) < 3 || cboFolder.SelectedItem == null || criteria == null)
        {
            MessageBox.Show(this, new MessageOptions(Strings.Lookup(""), Strings.Lookup(""), MessageIcon.Warning, MessageButtons.OK, null), default(DialogButtonInfo), MessageFlags.None);
            return;
        }

        // The folder ID is the data value that FillFolders gave the item.
        int folderId = (int)cboFolder.SelectedItem.DataValue;
        ToggleState2 flags = chkCustomised.Checked ? ToggleState2.Active : ToggleState2.Inactive;
        if (isAdd) // добавляем новую активность
        {
            Activity activity = new Activity(txtName.Text, txtDescription.Text, criteria, chkEnabled.Checked, 0, folderId,
                                             chkRecurring.Checked, ColorValue.FromDrawingColor(colorPicker.Color), flags);
            Activity.Instances.Insert(activity);
        }
        else // редактируем существующую активность
        {
            Activity activity = Activity.Instances[editId];
            // If the activity is gone by save time, nothing is updated, but the tree is still
            // refreshed and the form closes.
            if (activity != null)
            {
                activity.Name = txtName.Text;
                activity.Label4 = txtDescription.Text;
                activity.SortOrder = folderId;
                activity.Color = ColorValue.FromDrawingColor(colorPicker.Color);
                activity.IsEnabled = chkEnabled.Checked;
                activity.IsRecurring = chkRecurring.Checked;
                activity.Flags = flags;
                activity.Criteria = criteria;
            }
        }

        // On both paths, the activity tree is rebuilt and its checks are set from the active
        // view's session activities.
        PageNavigator navigator = MainForm.Instance.ActivityPanel;
        navigator.RebuildTree();
        navigator.CheckPages(MainForm.Instance.ActiveView.Session.Activities);
        DialogResult = DialogResult.OK;
        DateTimeHelper.SetDockItemsPinned(true);
        Close();
    }

    private void OnOkClick(object sender, EventArgs e) => SaveEntry();

    /// <summary>
    /// btnCancel also carries DialogResult.Cancel; this handler closes the form directly.
    /// </summary>
    private void OnCancelClick(object sender, EventArgs e) => Close();

    /// <summary>
    ///     Неверное значение ячейки: остаёмся в ячейке до исправления.
    /// </summary>
    private void OnGridDataError(object sender, DataGridViewDataErrorEventArgs e) => e.Cancel = true;

    protected override void Dispose(bool disposing)
    {
        // components is disposed only on an explicit Dispose call.
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Builds and lays out the controls inside BeginInit/EndInit and SuspendLayout/ResumeLayout
    /// brackets. It types colMin and colMax as double, which ReadCriteria's pattern checks rely on,
    /// and wires DataError to OnGridDataError.
    /// </summary>
    private void InitializeComponent()
    {
        components = new Container();
        grpParameters = new GroupPanel();
        lblName = new Label();
        lblDescription = new Label();
        lblFolder = new Label();
        lblColor = new Label();
        lblCriteria = new Label();
        txtName = new UltraTextEditor();
        txtDescription = new UltraTextEditor();
        cboFolder = new UltraComboEditor();
        colorPicker = new UltraColorPicker();
        chkEnabled = new UltraCheckEditor();
        chkRecurring = new UltraCheckEditor();
        chkCustomised = new UltraCheckEditor();
        grdCriteria = new DataGridView();
        colCycle = new DataGridViewComboBoxColumn();
        colMin = new DataGridViewTextBoxColumn();
        colMax = new DataGridViewTextBoxColumn();
        colOutside = new DataGridViewCheckBoxColumn();
        btnOK = new ButtonX();
        btnCancel = new ButtonX();
        ((ISupportInitialize)txtName).BeginInit();
        ((ISupportInitialize)txtDescription).BeginInit();
        ((ISupportInitialize)cboFolder).BeginInit();
        ((ISupportInitialize)colorPicker).BeginInit();
        ((ISupportInitialize)grdCriteria).BeginInit();
        grpParameters.SuspendLayout();
        SuspendLayout();
        lblName.AutoSize = true;
        lblName.Location = new Point(5, 6);
        lblName.Name = "lblName";
        lblName.Text = Strings.Lookup("");
        txtName.DisplayStyle = EmbeddableElementDisplayStyle.Office2007;
        txtName.Location = new Point(103, 3);
        txtName.Name = "txtName";
        txtName.Size = new Size(286, 21);
        txtName.TabIndex = 1;
        lblDescription.AutoSize = true;
        lblDescription.Location = new Point(5, 33);
        lblDescription.Name = "lblDescription";
        lblDescription.Text = Strings.Lookup("");
        txtDescription.DisplayStyle = EmbeddableElementDisplayStyle.Office2007;
        txtDescription.Location = new Point(103, 30);
        txtDescription.Name = "txtDescription";
        txtDescription.Size = new Size(286, 21);
        txtDescription.TabIndex = 2;
        lblFolder.AutoSize = true;
        lblFolder.Location = new Point(5, 60);
        lblFolder.Name = "lblFolder";
        lblFolder.Text = Strings.Lookup("");
        cboFolder.DisplayStyle = EmbeddableElementDisplayStyle.Office2007;
        cboFolder.DropDownStyle = DropDownStyle.DropDownList;
        cboFolder.Location = new Point(103, 57);
        cboFolder.Name = "cboFolder";
        cboFolder.Size = new Size(286, 21);
        cboFolder.TabIndex = 3;
        lblColor.AutoSize = true;
        lblColor.Location = new Point(5, 87);
        lblColor.Name = "lblColor";
        lblColor.Text = Strings.Lookup("");
        colorPicker.DisplayStyle = EmbeddableElementDisplayStyle.Office2007;
        colorPicker.Location = new Point(103, 84);
        colorPicker.Name = "colorPicker";
        colorPicker.Size = new Size(286, 21);
        colorPicker.TabIndex = 4;
        chkEnabled.Location = new Point(8, 113);
        chkEnabled.Name = "chkEnabled";
        chkEnabled.Size = new Size(125, 22);
        chkEnabled.TabIndex = 5;
        chkEnabled.Text = Strings.Lookup("");
        chkRecurring.Location = new Point(136, 113);
        chkRecurring.Name = "chkRecurring";
        chkRecurring.Size = new Size(125, 22);
        chkRecurring.TabIndex = 6;
        chkRecurring.Text = Strings.Lookup("");
        chkCustomised.Location = new Point(264, 113);
        chkCustomised.Name = "chkCustomised";
        chkCustomised.Size = new Size(125, 22);
        chkCustomised.TabIndex = 7;
        chkCustomised.Text = Strings.Lookup("");
        grpParameters.BackColor = Color.Transparent;
        grpParameters.CanvasColor = SystemColors.Control;
        grpParameters.Controls.Add(lblName);
        grpParameters.Controls.Add(txtName);
        grpParameters.Controls.Add(lblDescription);
        grpParameters.Controls.Add(txtDescription);
        grpParameters.Controls.Add(lblFolder);
        grpParameters.Controls.Add(cboFolder);
        grpParameters.Controls.Add(lblColor);
        grpParameters.Controls.Add(colorPicker);
        grpParameters.Controls.Add(chkEnabled);
        grpParameters.Controls.Add(chkRecurring);
        grpParameters.Controls.Add(chkCustomised);
        grpParameters.Location = new Point(9, 9);
        grpParameters.Name = "grpParameters";
        grpParameters.Size = new Size(406, 165);
        grpParameters.TabIndex = 0;
        lblCriteria.AutoSize = true;
        lblCriteria.Location = new Point(9, 182);
        lblCriteria.Name = "lblCriteria";
        lblCriteria.Text = Strings.Lookup("");
        colCycle.DisplayMember = "Name";
        colCycle.ValueMember = "Id2";
        colCycle.HeaderText = Strings.Lookup("");
        colCycle.Name = "colCycle";
        colCycle.Width = 170;
        colMin.HeaderText = Strings.Lookup("");
        colMin.Name = "colMin";
        colMin.ValueType = typeof(double);
        colMin.Width = 70;
        colMax.HeaderText = Strings.Lookup("");
        colMax.Name = "colMax";
        colMax.ValueType = typeof(double);
        colMax.Width = 70;
        colOutside.HeaderText = Strings.Lookup("");
        colOutside.Name = "colOutside";
        colOutside.Width = 60;
        grdCriteria.AllowUserToAddRows = true;
        grdCriteria.AllowUserToDeleteRows = true;
        grdCriteria.Columns.AddRange(new DataGridViewColumn[] { colCycle, colMin, colMax, colOutside });
        grdCriteria.Location = new Point(9, 200);
        grdCriteria.Name = "grdCriteria";
        grdCriteria.RowHeadersWidth = 24;
        grdCriteria.Size = new Size(406, 170);
        grdCriteria.TabIndex = 8;
        grdCriteria.DataError += OnGridDataError;
        btnOK.AccessibleRole = AccessibleRole.PushButton;
        btnOK.BackColor = Color.Transparent;
        btnOK.ColorTable = eButtonColor.OrangeWithBackground;
        btnOK.Location = new Point(259, 380);
        btnOK.Name = "btnOK";
        btnOK.Size = new Size(75, 23);
        btnOK.TabIndex = 9;
        btnOK.Text = Strings.Lookup("");
        btnOK.Click += OnOkClick;
        btnCancel.AccessibleRole = AccessibleRole.PushButton;
        btnCancel.BackColor = Color.Transparent;
        btnCancel.ColorTable = eButtonColor.OrangeWithBackground;
        btnCancel.DialogResult = DialogResult.Cancel;
        btnCancel.Location = new Point(340, 380);
        btnCancel.Name = "btnCancel";
        btnCancel.Size = new Size(75, 23);
        btnCancel.TabIndex = 10;
        btnCancel.Text = Strings.Lookup("");
        btnCancel.Click += OnCancelClick;
        AcceptButton = btnOK;
        AutoScaleDimensions = new SizeF(7F, 15F);
        AutoScaleMode = AutoScaleMode.Font;
        CancelButton = btnCancel;
        ClientSize = new Size(424, 412);
        Controls.Add(grpParameters);
        Controls.Add(lblCriteria);
        Controls.Add(grdCriteria);
        Controls.Add(btnOK);
        Controls.Add(btnCancel);
        FormBorderStyle = FormBorderStyle.FixedDialog;
        MaximizeBox = false;
        MinimizeBox = false;
        Name = "EntryEditForm";
        StartPosition = FormStartPosition.CenterParent;
        Text = Strings.Lookup("");
        ((ISupportInitialize)txtName).EndInit();
        ((ISupportInitialize)txtDescription).EndInit();
        ((ISupportInitialize)cboFolder).EndInit();
        ((ISupportInitialize)colorPicker).EndInit();
        ((ISupportInitialize)grdCriteria).EndInit();
        grpParameters.ResumeLayout(false);
        grpParameters.PerformLayout();
        ResumeLayout(false);
        PerformLayout();
    }
}
