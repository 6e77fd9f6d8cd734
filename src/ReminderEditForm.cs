/*
 * Dialog that creates a Cycle2 item or edits an existing one. An item is either single, with a
 * days/hours/minutes duration, or cyclic, built from database entries the user checks in a list.
 * The constructor leaves isLoading true. LoadItem fills the entry list, copies a registry item
 * into the controls or sets defaults, then lays out the form. The mode combo drives
 * UpdateModeLayout, which sets isCyclic and swaps the two period panels. SaveItem validates the
 * input, writes to Cycle2.Registry and PageGroup.Repository, refreshes the main form's cycle panel
 * and tabs, and closes.
 */
using System;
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
using ComboBox = System.Windows.Forms.ComboBox;
using Label = System.Windows.Forms.Label;

internal class ReminderEditForm : TooltipHostForm
{
    /// <summary>
    /// True until LoadItem finds the requested id in Cycle2.Registry; SaveItem uses it to choose
    /// between inserting a new item and updating the one at editedId.
    /// </summary>
    private bool isNew;
    private int editedId;
    /// <summary>
    /// Set only by UpdateModeLayout; SaveItem reads it to pick which validation and save branch
    /// applies.
    /// </summary>
    private bool isCyclic;
    /// <summary>
    /// While true, UpdateModeLayout skips the dependency check so that loading an existing cyclic
    /// item never raises the warning.
    /// </summary>
    private bool isLoading;
    /// <summary>
    /// Set around programmatic SelectedIndex changes so OnModeValueChanged does not re-enter
    /// UpdateModeLayout.
    /// </summary>
    private bool suppressModeChange;

    public ReminderEditForm()
    {
        isNew = true;
        isLoading = true;
        InitializeComponent();
    }

    internal void LoadItem(int id = -1)
    {
        Cycle2 cycle = null;
        isLoading = true;
        FillEntryList();
        chkLocked.Visible = AppSettings2.AppSettings.aidy;
        // When id is -1 the assignment is skipped and isNew keeps its current value (true from the
        // constructor). Otherwise isNew becomes true if the id is missing from the registry, and
        // the form falls back to blank defaults.
        if (id == -1 || (isNew = !Cycle2.Registry.TryGetValue(id, out cycle)))
        {
            suppressModeChange = true;
            cboMode.SelectedIndex = 0;
            suppressModeChange = false;
            cboGroupKind.SelectedIndex = 0;
            Text = Strings.Lookup("Формы.Работы.НоваяРабота_Заголовок");
        }
        else
        {
            editedId = id;
            txtName.Text = cycle.Name;
            txtDescription.Text = cycle.Label4;
            colorPicker.Color = ColorValue.ToDrawingColor(cycle.Color);
            chkLocked.Checked = cycle.IsLocked;
            // Stage3 values are stored one-based while the combo is zero-based: Kind 3 gives index
            // 2. A missing template yields default(Stage3), which is 0, so -1 is clamped to 0.
            cboGroupKind.SelectedIndex = Math.Max(0, (int)(cycle.Template?.Kind ?? default(Stage3)) - 1);
            Level4 p = cycle.Kind;
            if (p == Level4.Periodic || p == Level4.Cyclic || p == Level4.CyclicShared)
            {
                suppressModeChange = true;
                cboMode.SelectedIndex = 1;
                suppressModeChange = false;
                // Item Tags hold the database IDs set in FillEntryList, so an entry is checked
                // exactly when its ID is among the template's PageIds.
                EnumerableExtensions2.ForEach(lvwCycleEntries.Items.Cast<ListViewItem>(), (ListViewItem item) => item.Checked = cycle.Template.PageIds.Contains((int)item.Tag));
            }
            else
            {
                suppressModeChange = true;
                cboMode.SelectedIndex = 0;
                suppressModeChange = false;
                SetDuration(cycle.Duration);
            }
            Text = Strings.Lookup("Формы.Работы.НоваяРабота_Заголовок") + cycle.Id2.ToString();
        }
        // Called explicitly because every SelectedIndex change above was suppressed; isLoading is
        // still true here, so no dependency check runs.
        UpdateModeLayout();
        isLoading = false;
    }

    private void OnModeValueChanged(object sender, EventArgs e)
    {
        if (!suppressModeChange)
        {
            UpdateModeLayout();
        }
    }

    private void UpdateModeLayout()
    {
        SuspendLayout();
        int mode = cboMode.SelectedIndex;
        switch (mode)
        {
        case 0:
            isCyclic = false;
            grpSinglePeriod.Visible = true;
            grpCyclicPeriod.Top = grpSinglePeriod.Top;
            grpCyclicPeriod.Visible = false;
            // With the designer sizes, the cyclic panel is moved to top 198, so its Bottom is 198
            // + 224 = 422 and Height becomes 500. Case 1 computes the same value.
            Height = grpCyclicPeriod.Bottom + 64 + 14;
            break;
        case 1:
        {
            Cycle2[] dependents = Array.Empty<Cycle2>();
            // For a loaded or new item, short-circuiting means FindDependents is never called and
            // dependents stays empty. The cyclic layout is applied only when the edited item
            // reports no dependents.
            if (isLoading || isNew || !Cycle2.Registry[editedId].FindDependents(out dependents))
            {
                isCyclic = true;
                grpSinglePeriod.Visible = false;
                grpCyclicPeriod.Visible = true;
                grpCyclicPeriod.Top = grpSinglePeriod.Top;
                Height = grpCyclicPeriod.Bottom + 64 + 14;
            }
            // Any dependents cause a warning that joins their names with commas, then a forced
            // return to single mode. Suppression keeps that reset from re-entering this method
            // while the single layout stays in place.
            if (dependents.Length != 0)
            {
                suppressModeChange = true;
                MessageBox.ShowMessage(this, new MessageOptions(Strings.Lookup("Формы.Работы.НоваяРабота_ТекстПоясненияЗависимостиРабот") + StringJoiner.rsz<Cycle2>(dependents, ", ", (Cycle2 c) => c.Name) + Strings.Lookup("mpb.ni"), Strings.Lookup("mpb.ni"), MessageIcon.Warning, MessageButtons.OK, null), default(DialogButtonInfo), default(MessageFlags));
                cboMode.SelectedIndex = 0;
                suppressModeChange = false;
            }
            break;
        }
        }
        ResumeLayout();
    }

    private void SetDuration(TimeSpan duration)
    {
        // Seconds and milliseconds are not carried over, so GetDuration rebuilds the value with
        // seconds set to zero.
        numDays.Value = duration.Days;
        numHours.Value = duration.Hours;
        numMinutes.Value = duration.Minutes;
    }

    private TimeSpan GetDuration()
    {
        // Example: 1 day, 2 hours, 30 minutes gives 1.02:30:00. The editor ranges (days 0–999,
        // hours 0–23, minutes 0–59) keep each part within its unit.
        return new TimeSpan((int)numDays.Value, (int)numHours.Value, (int)numMinutes.Value, 0);
    }

    private int[] GetCheckedIds()
    {
        // Pairs each item's checked state with its integer Tag ID and passes the pairs to
        // CoreUtilities.TrySelect; the result becomes the array stored in a PageGroup.
        return CoreUtilities.TrySelect(lvwCycleEntries.Items.Cast<ListViewItem>(), (ListViewItem c) => (c.Checked, (int)c.Tag)).ToArray();
    }

    private void FillEntryList()
    {
        // Items, groups and columns are all cleared so that repeated LoadItem calls rebuild the
        // list instead of appending to it.
        lvwCycleEntries.Items.Clear();
        lvwCycleEntries.Groups.Clear();
        lvwCycleEntries.Columns.Clear();
        lvwCycleEntries.Columns.Add(Strings.Lookup("Формы.НоваяРабота_НазваниеКолонкиРабот"), 150);
        lvwCycleEntries.Columns.Add(Strings.Lookup("Формы.НоваяРабота_НазваниеКолонкиЗатраты"), 75);
        // Group keys g1, g3 and g4 match the state values 1, 3 and 4 used in the query's IN
        // filter, so each row finds its group by "g" plus its state.
        lvwCycleEntries.Groups.Add(new ListViewGroup("g1", Strings.Lookup("PersonState_Планируется")));
        lvwCycleEntries.Groups.Add(new ListViewGroup("g3", Strings.Lookup("PersonState_Выполняется")));
        lvwCycleEntries.Groups.Add(new ListViewGroup("g4", Strings.Lookup("PersonState_Выполнен")));
        foreach (DataRow item in SqliteHelpers.FillTable(LegacyDataImporter.Connection, SqlBuilder<IFilteredQuery, IDefaultEntity>.Render(SqlFragments.WhereInValues<IJoinedQuery, IDefaultEntity, int>(SqlFragments.AppendClause<ColumnList, IDefaultEntity>(SqliteHelpers.SelectAllColumns("*"), Strings.Lookup("Состояния работ работ_ID")), ColumnName.FromString(Strings.Lookup("Состояния работ работ_ID_Состояние")), new int[] { 1, 3, 4 }))).Rows)
        {
            // The stored time is in seconds. For example, 93784 seconds gives Days 1, Hours 2 and
            // Minutes 3, and the 4 leftover seconds are not shown.
            TimeSpan o = TimeSpan.FromSeconds(ValueConversions.ToIntFromNumeric(item[Strings.Lookup("Время работы")], 0));
            lvwCycleEntries.Items.Add(new ListViewItem(new string[2]
                {
                    item[Strings.Lookup("Интеграция1C_НазваниеРаботы")].ToString(),
                    $"{o.Days}.{o.Hours.ToString(Strings.Lookup("using"))}:{o.Minutes.ToString(Strings.Lookup("using"))}"
                },
                lvwCycleEntries.Groups["g" + item[Strings.Lookup("Состояния работ работ_ID_Состояние")]]));
            // The row's ID goes into Tag, where LoadItem and GetCheckedIds read it back.
            lvwCycleEntries.Items[lvwCycleEntries.Items.Count - 1].Tag = LegacyDataImporter.ToIntOrDefault(item["ID"], 0);
            lvwCycleEntries.Items[lvwCycleEntries.Items.Count - 1].ToolTipText = item[Strings.Lookup("Интеграция1C_НазваниеРаботы")].ToString();
        }
    }

    /// <summary>
    /// Maps the mode combo to a kind: index 0 gives Regular, 1 gives Cyclic, and any other index
    /// (such as -1 with no selection) gives the enum default.
    /// </summary>
    private Level4 SelectedKind
    {
        get
        {
            Level4 result;
            switch (cboMode.SelectedIndex)
            {
            case 0:
                result = Level4.Regular;
                break;
            case 1:
                result = Level4.Cyclic;
                break;
            default:
                result = default;
                break;
            }

            return result;
        }
    }

    private void SaveItem()
    {
        // If the access check fails, the method returns without a message.
        if (!Guard<bool>.ogu(AccessChecker.ofj(ProductCatalog.ProductDefinitions.PrimaryRule, Priority.Normal, default(AccessOptions), null)))
        {
            return;
        }
        bool condition = false;
        int? num = txtName.Text?.Length;
        if (!num.HasValue || num.GetValueOrDefault() < 3)
        {
            condition = true;
        }

        if (condition)
        {
            MessageBox.ShowMessage(this, new MessageOptions(Strings.Lookup("Формы.Работы.НоваяРабота_НазваниеРаботыСлишкомКоротко"), Strings.Lookup("Формы.Работы.НоваяРабота_Заголовок"), MessageIcon.Warning, MessageButtons.OK, null), default(DialogButtonInfo), default(MessageFlags));
            return;
        }
        // Single items must last at least Cycle2.MinimumSpan, and cyclic items must have two or
        // more checked entries.
        if (!isCyclic && GetDuration() < Cycle2.MinimumSpan)
        {
            MessageBox.ShowMessage(this, new MessageOptions(Strings.Lookup("Формы.Работы.НоваяРабота_ПредупреждениеВремениРаботыМеньшеМинимального") + DateTimeHelpers.FormatDuration(Cycle2.MinimumSpan, false, false, false, " ", Flags8.All, false) + "!", Strings.Lookup("Формы.НоваяРабота_Заголовок"), MessageIcon.Warning, MessageButtons.OK, null), default(DialogButtonInfo), default(MessageFlags));
            return;
        }
        if (isCyclic && lvwCycleEntries.CheckedItems.Count < 2)
        {
            MessageBox.ShowMessage(this, new MessageOptions(Strings.Lookup("Формы.Работы.НоваяРабота_ПредупреждениеДолжноБытьНеСколькоРабот"), Strings.Lookup("Формы.Работы.НоваяРабота_Заголовок"), MessageIcon.Warning, MessageButtons.OK, null), default(DialogButtonInfo), default(MessageFlags));
            return;
        }
        if (isNew)
        {
            bool z = AppSettings2.AppSettings.aidy && chkLocked.Checked;
            Cycle2 cycle;
            if (!isCyclic)
            {
                cycle = new Cycle2(GetDuration(), txtName.Text, SelectedKind, 1, new PageGroup(default(Stage3), Array.Empty<int>(), 0),
                    txtDescription.Text, ColorValue.FromDrawingColor(colorPicker.Color), z, "", "");
            }
            else
            {
                PageGroup group = new PageGroup((Stage3)(cboGroupKind.SelectedIndex + 1), GetCheckedIds(), 0);
                // The freshly inserted group is read back by the repository's MaxId, so this
                // depends on Insert giving it the highest ID.
                PageGroup.Repository.Insert(group);
                cycle = new Cycle2(TimeSpan.Zero, txtName.Text, SelectedKind, 1, PageGroup.Repository[PageGroup.Repository.MaxId], txtDescription.Text, ColorValue.FromDrawingColor(colorPicker.Color), z, "", "");
            }

            Cycle2.Registry.Insert(cycle);
        }
        else
        {
            Cycle2 existing = Cycle2.Registry[editedId];
            existing.Name = txtName.Text;
            existing.Label4 = txtDescription.Text;
            existing.Color = ColorValue.FromDrawingColor(colorPicker.Color);
            // SelectedKind can only return Regular or Cyclic, so this check keeps an existing
            // Periodic or CyclicShared kind when the item stays cyclic.
            if (!isCyclic || existing.Kind is not (Level4.Periodic or Level4.CyclicShared))
            {
                existing.Kind = SelectedKind;
            }
            // The locked flag is written only when the aidy setting is on, which matches the
            // checkbox being visible only in that case.
            if (AppSettings2.AppSettings.aidy)
            {
                existing.IsLocked = chkLocked.Checked;
            }

            if (!isCyclic)
            {
                existing.Duration = GetDuration();
                existing.Template = PageGroup.Empty;
            }
            else
            {
                existing.Duration = TimeSpan.Zero;
                PageGroup oldGroup = existing.Template;
                // The old template group is removed, and a new group holding the current checked
                // IDs and kind replaces it.
                PageGroup.Repository.RemoveItem(oldGroup.Id2);
                PageGroup newGroup = new PageGroup((Stage3)(cboGroupKind.SelectedIndex + 1), GetCheckedIds(), 0);
                PageGroup.Repository.Insert(newGroup);
                existing.Template = newGroup;
            }

            Cycle2.DefaultFlag = true;
        }

        EntryListPanel entryPanel = MainForm.Instance.CyclePanel;
        // CheckedIds is assigned after RebuildItems so the active session's cycle IDs apply to the
        // rebuilt list.
        entryPanel.RebuildItems();
        entryPanel.CheckedIds = MainForm.Instance.ActiveView.Session.CycleIds.ToArray();
        DialogResult = DialogResult.OK;
        DateTimeHelper.SetDockItemsPinned(true);
        MainForm.Instance.RebuildEntryTabs(null, null, true);
        Close();
    }

    private void OnOkClick(object sender, EventArgs e)
    {
        SaveItem();
    }

    private void OnCancelClick(object sender, EventArgs e)
    {
        Close();
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Layout values used elsewhere come from here: the single panel's top of 198 and the cyclic
    /// panel's height of 224 feed the Height formula. The four group kinds map to Stage3 1–4
    /// through SelectedIndex + 1. numDays starts at 30, and chkLocked starts checked.
    /// </summary>
    private void InitializeComponent()
    {
        components = new Container();
        ValueListItem singleItem = new ValueListItem();
        ValueListItem cyclicItem = new ValueListItem();
        lblDescription = new Label();
        lblJobEndTime = new Label();
        lblMinutes = new Label();
        lblWorkTime = new Label();
        lblDays = new Label();
        cboGroupKind = new ComboBox();
        helpProvider = new HelpProvider();
        imlWorkTypeIcons = new ImageList(components);
        colorPicker = new UltraColorPicker();
        lblColor = new Label();
        btnCancel = new ButtonX();
        btnOK = new ButtonX();
        grpParameters = new GroupPanel();
        chkLocked = new UltraCheckEditor();
        cboMode = new UltraComboEditor();
        txtDescription = new UltraTextEditor();
        txtName = new UltraTextEditor();
        lblName = new Label();
        lblKind = new Label();
        grpSinglePeriod = new GroupPanel();
        numHours = new UltraNumericEditor();
        numMinutes = new UltraNumericEditor();
        numDays = new UltraNumericEditor();
        lblPeriodDescription = new Label();
        lblOptionalHours = new Label();
        numExtraMinutes = new UltraNumericEditor();
        grpCyclicPeriod = new GroupPanel();
        lblCycleName = new Label();
        lvwCycleEntries = new ListView();
        lblCycleEntries = new Label();
        ((ISupportInitialize)colorPicker).BeginInit();
        grpParameters.SuspendLayout();
        ((ISupportInitialize)cboMode).BeginInit();
        ((ISupportInitialize)txtDescription).BeginInit();
        ((ISupportInitialize)txtName).BeginInit();
        grpSinglePeriod.SuspendLayout();
        ((ISupportInitialize)numHours).BeginInit();
        ((ISupportInitialize)numMinutes).BeginInit();
        ((ISupportInitialize)numDays).BeginInit();
        ((ISupportInitialize)numExtraMinutes).BeginInit();
        grpCyclicPeriod.SuspendLayout();
        SuspendLayout();
        // 
        // lblBarDescription
        // 
        lblDescription.AutoSize = true;
        lblDescription.Location = new Point(5, 145);
        lblDescription.Name = Strings.Lookup("lblBarDescription");
        lblDescription.Size = new Size(34, 13);
        lblDescription.TabIndex = 1;
        lblDescription.Text = Strings.Lookup("Формы.НоваяРабота_Описание");
        // 
        // lblDJobEtime
        // 
        lblJobEndTime.AutoSize = true;
        lblJobEndTime.Location = new Point(112, 61);
        lblJobEndTime.Name = Strings.Lookup("lblDJobEtime");
        lblJobEndTime.Size = new Size(52, 13);
        lblJobEndTime.TabIndex = 3;
        lblJobEndTime.Text = Strings.Lookup("Формы.НоваяРабота_ЧасыОкончатель");
        lblJobEndTime.Visible = false;
        // 
        // lblDescrNote
        // 
        lblMinutes.AutoSize = true;
        lblMinutes.Location = new Point(5, 86);
        lblMinutes.Name = Strings.Lookup("lblDescrNote");
        lblMinutes.Size = new Size(47, 13);
        lblMinutes.TabIndex = 2;
        lblMinutes.Text = Strings.Lookup("Формы.НоваяРабота_МинутыВоВремени");
        // 
        // lblWorkTime
        // 
        lblWorkTime.AutoSize = true;
        lblWorkTime.Location = new Point(5, 59);
        lblWorkTime.Name = Strings.Lookup("lblWorkTime");
        lblWorkTime.Size = new Size(38, 13);
        lblWorkTime.TabIndex = 1;
        lblWorkTime.Text = Strings.Lookup("Формы.НоваяРабота_ВремяРаботы");
        // 
        // lblDays
        // 
        lblDays.AutoSize = true;
        lblDays.Location = new Point(5, 32);
        lblDays.Name = Strings.Lookup("lblDays");
        lblDays.Size = new Size(34, 13);
        lblDays.TabIndex = 0;
        lblDays.Text = Strings.Lookup("Формы.НоваяРабота_ДниВоВремени");
        // 
        // cboPoint
        // 
        cboGroupKind.DropDownStyle = ComboBoxStyle.DropDownList;
        cboGroupKind.FormattingEnabled = true;
        cboGroupKind.Items.AddRange(new object[]
        {
            Strings.Lookup("ScientificFlow_ТипРаботы_Встреча"),
            Strings.Lookup("ScientificFlow_ТипРаботы_Телефонный звонок"),
            Strings.Lookup("ScientificFlow_ТипРаботы_Почта, чат"),
            Strings.Lookup("ScientificFlow_ТипРаботы_Задача в системе эл")
        });
        cboGroupKind.Location = new Point(194, 189);
        cboGroupKind.Name = Strings.Lookup("cboPoint");
        cboGroupKind.Size = new Size(150, 21);
        cboGroupKind.TabIndex = 3;
        // 
        // imlWorkTypeIcons
        // 
        imlWorkTypeIcons.ColorDepth = ColorDepth.Depth32Bit;
        imlWorkTypeIcons.ImageSize = new Size(16, 16);
        imlWorkTypeIcons.TransparentColor = Color.Transparent;
        // 
        // cpkColor
        // 
        colorPicker.DefaultColor = Color.Red;
        colorPicker.DisplayStyle = (EmbeddableElementDisplayStyle)6;
        colorPicker.Location = new Point(215, 142);
        colorPicker.Name = Strings.Lookup("cpkColor");
        colorPicker.Size = new Size(129, 21);
        colorPicker.TabIndex = 5;
        colorPicker.Text = Strings.Lookup("Red");
        // 
        // lblColor
        // 
        lblColor.AutoSize = true;
        lblColor.Location = new Point(180, 145);
        lblColor.Name = Strings.Lookup("lblColor");
        lblColor.Size = new Size(34, 13);
        lblColor.TabIndex = 0;
        lblColor.Text = Strings.Lookup("Формы.Работы.КолонкаЦвет");
        // 
        // btnNo
        // 
        btnCancel.AccessibleRole = AccessibleRole.PushButton;
        btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
        btnCancel.BackColor = Color.Transparent;
        btnCancel.ColorTable = eButtonColor.OrangeWithBackground;
        btnCancel.DialogResult = DialogResult.Cancel;
        btnCancel.Location = new Point(294, 485);
        btnCancel.Name = Strings.Lookup("btnNo");
        btnCancel.Size = new Size(75, 23);
        btnCancel.TabIndex = 11;
        btnCancel.Text = Strings.Lookup("Формы.Работы.НоваяРабота_Кнопка_Отмена");
        btnCancel.Click += OnCancelClick;
        // 
        // btnOK
        // 
        btnOK.AccessibleRole = AccessibleRole.PushButton;
        btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
        btnOK.BackColor = Color.Transparent;
        btnOK.ColorTable = eButtonColor.OrangeWithBackground;
        btnOK.Location = new Point(213, 485);
        btnOK.Name = Strings.Lookup("btnOK");
        btnOK.Size = new Size(75, 23);
        btnOK.TabIndex = 10;
        btnOK.Text = Strings.Lookup("Формы.Работы.НоваяРабота_Кнопка_Создать");
        btnOK.Click += OnOkClick;
        // 
        // gpaWorkParams
        // 
        grpParameters.BackColor = Color.Transparent;
        grpParameters.CanvasColor = SystemColors.Control;
        grpParameters.ColorSchemeStyle = eDotNetBarStyle.Office2007;
        grpParameters.Controls.Add(chkLocked);
        grpParameters.Controls.Add(cboMode);
        grpParameters.Controls.Add(colorPicker);
        grpParameters.Controls.Add(txtDescription);
        grpParameters.Controls.Add(lblDescription);
        grpParameters.Controls.Add(lblColor);
        grpParameters.Controls.Add(txtName);
        grpParameters.Controls.Add(lblName);
        grpParameters.Controls.Add(lblKind);
        grpParameters.Location = new Point(9, 9);
        grpParameters.Name = Strings.Lookup("gpaWorkParams");
        grpParameters.Size = new Size(360, 181);
        grpParameters.Style.BackColor = Color.FromArgb(170, 255, 255, 255);
        grpParameters.Style.BackColor2 = Color.FromArgb(170, 255, 255, 255);
        grpParameters.Style.BackColorGradientAngle = 90;
        grpParameters.Style.BorderBottom = eStyleBorderType.Solid;
        grpParameters.Style.BorderBottomWidth = 1;
        grpParameters.Style.BorderColorSchemePart = eColorSchemePart.PanelBorder;
        grpParameters.Style.BorderLeft = eStyleBorderType.Solid;
        grpParameters.Style.BorderLeftWidth = 1;
        grpParameters.Style.BorderRight = eStyleBorderType.Solid;
        grpParameters.Style.BorderRightWidth = 1;
        grpParameters.Style.BorderTop = eStyleBorderType.Solid;
        grpParameters.Style.BorderTopWidth = 1;
        grpParameters.Style.CornerDiameter = 7;
        grpParameters.Style.CornerType = eCornerType.Rounded;
        grpParameters.Style.TextAlignment = eStyleTextAlignment.Center;
        grpParameters.Style.TextColorSchemePart = eColorSchemePart.PanelText;
        grpParameters.Style.TextLineAlignment = eStyleTextAlignment.Near;
        grpParameters.StyleMouseDown.CornerType = eCornerType.Square;
        grpParameters.StyleMouseOver.CornerType = eCornerType.Square;
        grpParameters.TabIndex = 13;
        // 
        // cchTaskFree
        // 
        chkLocked.Checked = true;
        chkLocked.CheckState = CheckState.Checked;
        chkLocked.Location = new Point(201, 32);
        chkLocked.Name = Strings.Lookup("cchTaskFree");
        chkLocked.Size = new Size(143, 22);
        chkLocked.TabIndex = 2;
        chkLocked.Text = Strings.Lookup("Формы.Работы.НоваяРабота_ЧекТиповойСтоимости");
        // 
        // cboState
        // 
        cboMode.DisplayStyle = (EmbeddableElementDisplayStyle)6;
        cboMode.DropDownStyle = (DropDownStyle)1;
        singleItem.DataValue = 0;
        singleItem.DisplayText = Strings.Lookup("ScientificFlow_ТипРаботы_Расчетное время");
        cyclicItem.DataValue = 1;
        cyclicItem.DisplayText = Strings.Lookup("Формы.Работы.НоваяРабота_ТемпоральнаяРабота");
        cboMode.Items.AddRange(new ValueListItem[2]
        {
            singleItem,
            cyclicItem
        });
        cboMode.Location = new Point(45, 142);
        cboMode.Name = Strings.Lookup("cboState");
        cboMode.Size = new Size(129, 21);
        cboMode.TabIndex = 4;
        cboMode.ValueChanged += OnModeValueChanged;
        // 
        // txtDescr
        // 
        txtDescription.DisplayStyle = (EmbeddableElementDisplayStyle)6;
        txtDescription.Location = new Point(8, 55);
        txtDescription.Multiline = true;
        txtDescription.Name = Strings.Lookup("txtDescr");
        txtDescription.Scrollbars = System.Windows.Forms.ScrollBars.Both;
        txtDescription.Size = new Size(337, 78);
        txtDescription.TabIndex = 3;
        // 
        // txtWorkName
        // 
        txtName.DisplayStyle = (EmbeddableElementDisplayStyle)6;
        txtName.Location = new Point(50, 7);
        txtName.Name = Strings.Lookup("txtWorkName");
        txtName.Size = new Size(295, 21);
        txtName.TabIndex = 1;
        // 
        // lblName
        // 
        lblName.AutoSize = true;
        lblName.Location = new Point(5, 10);
        lblName.Name = Strings.Lookup("lblName");
        lblName.Size = new Size(38, 13);
        lblName.TabIndex = 0;
        lblName.Text = Strings.Lookup("Формы.Работы.КолонкаИмя");
        // 
        // label1
        // 
        lblKind.AutoSize = true;
        lblKind.Location = new Point(5, 36);
        lblKind.Name = Strings.Lookup("label1");
        lblKind.Size = new Size(111, 13);
        lblKind.TabIndex = 4;
        lblKind.Text = Strings.Lookup("Формы.Работы.НоваяРабота_ТипРаботы");
        //
        // gpaSingleWorkPeriods
        // 
        grpSinglePeriod.BackColor = Color.Transparent;
        grpSinglePeriod.CanvasColor = SystemColors.Control;
        grpSinglePeriod.ColorSchemeStyle = eDotNetBarStyle.Office2007;
        grpSinglePeriod.Controls.Add(lblJobEndTime);
        grpSinglePeriod.Controls.Add(numHours);
        grpSinglePeriod.Controls.Add(numMinutes);
        grpSinglePeriod.Controls.Add(numDays);
        grpSinglePeriod.Controls.Add(lblPeriodDescription);
        grpSinglePeriod.Controls.Add(lblOptionalHours);
        grpSinglePeriod.Controls.Add(lblMinutes);
        grpSinglePeriod.Controls.Add(lblWorkTime);
        grpSinglePeriod.Controls.Add(numExtraMinutes);
        grpSinglePeriod.Controls.Add(lblDays);
        grpSinglePeriod.Location = new Point(9, 198);
        grpSinglePeriod.Name = Strings.Lookup("gpaSingleWorkPeriods");
        grpSinglePeriod.Size = new Size(360, 124);
        grpSinglePeriod.Style.BackColor = Color.FromArgb(170, 255, 255, 255);
        grpSinglePeriod.Style.BackColor2 = Color.FromArgb(170, 255, 255, 255);
        grpSinglePeriod.Style.BackColorGradientAngle = 90;
        grpSinglePeriod.Style.BorderBottom = eStyleBorderType.Solid;
        grpSinglePeriod.Style.BorderBottomWidth = 1;
        grpSinglePeriod.Style.BorderColorSchemePart = eColorSchemePart.PanelBorder;
        grpSinglePeriod.Style.BorderLeft = eStyleBorderType.Solid;
        grpSinglePeriod.Style.BorderLeftWidth = 1;
        grpSinglePeriod.Style.BorderRight = eStyleBorderType.Solid;
        grpSinglePeriod.Style.BorderRightWidth = 1;
        grpSinglePeriod.Style.BorderTop = eStyleBorderType.Solid;
        grpSinglePeriod.Style.BorderTopWidth = 1;
        grpSinglePeriod.Style.CornerDiameter = 7;
        grpSinglePeriod.Style.CornerType = eCornerType.Rounded;
        grpSinglePeriod.Style.TextAlignment = eStyleTextAlignment.Center;
        grpSinglePeriod.Style.TextColorSchemePart = eColorSchemePart.PanelText;
        grpSinglePeriod.Style.TextLineAlignment = eStyleTextAlignment.Near;
        grpSinglePeriod.StyleMouseDown.CornerType = eCornerType.Square;
        grpSinglePeriod.StyleMouseOver.CornerType = eCornerType.Square;
        grpSinglePeriod.TabIndex = 14;
        // 
        // drvHours
        // 
        numHours.DisplayStyle = (EmbeddableElementDisplayStyle)6;
        numHours.Location = new Point(60, 55);
        numHours.MaskInput = "nn";
        numHours.MaxValue = 23;
        numHours.MinValue = 0;
        numHours.Name = Strings.Lookup("drvHours");
        numHours.PromptChar = ' ';
        numHours.Size = new Size(57, 21);
        numHours.SpinButtonDisplayStyle = (ButtonDisplayStyle)1;
        numHours.TabIndex = 7;
        // 
        // drvMinutes
        // 
        numMinutes.DisplayStyle = (EmbeddableElementDisplayStyle)6;
        numMinutes.Location = new Point(60, 82);
        numMinutes.MaskInput = "nn";
        numMinutes.MaxValue = 59;
        numMinutes.MinValue = 0;
        numMinutes.Name = Strings.Lookup("drvMinutes");
        numMinutes.PromptChar = ' ';
        numMinutes.Size = new Size(57, 21);
        numMinutes.SpinButtonDisplayStyle = (ButtonDisplayStyle)1;
        numMinutes.TabIndex = 8;
        // 
        // drvDays
        // 
        numDays.DisplayStyle = (EmbeddableElementDisplayStyle)6;
        numDays.Location = new Point(60, 28);
        numDays.MaskInput = Strings.Lookup("999");
        numDays.MaxValue = 999;
        numDays.MinValue = 0;
        numDays.Name = Strings.Lookup("drvDays");
        numDays.PromptChar = ' ';
        numDays.Size = new Size(57, 21);
        numDays.SpinButtonDisplayStyle = (ButtonDisplayStyle)1;
        numDays.TabIndex = 6;
        numDays.Value = 30;
        // 
        // lblPeriodDescr
        // 
        lblPeriodDescription.Location = new Point(126, 27);
        lblPeriodDescription.Name = Strings.Lookup("lblPeriodDescr");
        lblPeriodDescription.Size = new Size(218, 81);
        lblPeriodDescription.TabIndex = 5;
        lblPeriodDescription.Text = Strings.Lookup("Формы.Работы.НоваяРабота_ПериодыВоВремени");
        // 
        // lblDJobBtime
        // 
        lblOptionalHours.AutoSize = true;
        lblOptionalHours.Location = new Point(5, 6);
        lblOptionalHours.Name = Strings.Lookup("lblDJobBtime");
        lblOptionalHours.Size = new Size(145, 13);
        lblOptionalHours.TabIndex = 4;
        lblOptionalHours.Text = Strings.Lookup("Формы.Работы.НоваяРабота_ЧасыНеобязательные");
        // 
        // nudMinutesO
        // 
        numExtraMinutes.DisplayStyle = (EmbeddableElementDisplayStyle)6;
        numExtraMinutes.Location = new Point(161, 57);
        numExtraMinutes.MaskInput = "nn";
        numExtraMinutes.MaxValue = 30;
        numExtraMinutes.MinValue = 0;
        numExtraMinutes.Name = Strings.Lookup("nudMinutesO");
        numExtraMinutes.PromptChar = ' ';
        numExtraMinutes.Size = new Size(57, 21);
        numExtraMinutes.SpinButtonDisplayStyle = (ButtonDisplayStyle)1;
        numExtraMinutes.TabIndex = 1;
        numExtraMinutes.Visible = false;
        // 
        // gpaCyclicWorkPeriods
        // 
        grpCyclicPeriod.BackColor = Color.Transparent;
        grpCyclicPeriod.CanvasColor = SystemColors.Control;
        grpCyclicPeriod.ColorSchemeStyle = eDotNetBarStyle.Office2007;
        grpCyclicPeriod.Controls.Add(lblCycleName);
        grpCyclicPeriod.Controls.Add(cboGroupKind);
        grpCyclicPeriod.Controls.Add(lvwCycleEntries);
        grpCyclicPeriod.Controls.Add(lblCycleEntries);
        grpCyclicPeriod.Location = new Point(9, 252);
        grpCyclicPeriod.Name = Strings.Lookup("gpaCyclicWorkPeriods");
        grpCyclicPeriod.Size = new Size(360, 224);
        grpCyclicPeriod.Style.BackColor = Color.FromArgb(170, 255, 255, 255);
        grpCyclicPeriod.Style.BackColor2 = Color.FromArgb(170, 255, 255, 255);
        grpCyclicPeriod.Style.BackColorGradientAngle = 90;
        grpCyclicPeriod.Style.BorderBottom = eStyleBorderType.Solid;
        grpCyclicPeriod.Style.BorderBottomWidth = 1;
        grpCyclicPeriod.Style.BorderColorSchemePart = eColorSchemePart.PanelBorder;
        grpCyclicPeriod.Style.BorderLeft = eStyleBorderType.Solid;
        grpCyclicPeriod.Style.BorderLeftWidth = 1;
        grpCyclicPeriod.Style.BorderRight = eStyleBorderType.Solid;
        grpCyclicPeriod.Style.BorderRightWidth = 1;
        grpCyclicPeriod.Style.BorderTop = eStyleBorderType.Solid;
        grpCyclicPeriod.Style.BorderTopWidth = 1;
        grpCyclicPeriod.Style.CornerDiameter = 7;
        grpCyclicPeriod.Style.CornerType = eCornerType.Rounded;
        grpCyclicPeriod.Style.TextAlignment = eStyleTextAlignment.Center;
        grpCyclicPeriod.Style.TextColorSchemePart = eColorSchemePart.PanelText;
        grpCyclicPeriod.Style.TextLineAlignment = eStyleTextAlignment.Near;
        grpCyclicPeriod.StyleMouseDown.CornerType = eCornerType.Square;
        grpCyclicPeriod.StyleMouseOver.CornerType = eCornerType.Square;
        grpCyclicPeriod.TabIndex = 15;
        // 
        // lblPeriodCycleName
        // 
        lblCycleName.AutoSize = true;
        lblCycleName.Location = new Point(8, 192);
        lblCycleName.Name = Strings.Lookup("lblPeriodCycleName");
        lblCycleName.Size = new Size(145, 13);
        lblCycleName.TabIndex = 10;
        lblCycleName.Text = Strings.Lookup("Формы.Работы.НоваяРабота_НазваниеПериодаРабот");
        //
        // lvwPeriodCycles
        // 
        lvwCycleEntries.CheckBoxes = true;
        lvwCycleEntries.Location = new Point(8, 31);
        lvwCycleEntries.Name = Strings.Lookup("lvwPeriodCycles");
        lvwCycleEntries.Size = new Size(336, 152);
        lvwCycleEntries.TabIndex = 9;
        lvwCycleEntries.UseCompatibleStateImageBehavior = false;
        lvwCycleEntries.View = System.Windows.Forms.View.Details;
        // 
        // lblPeriodCycles
        // 
        lblCycleEntries.AutoSize = true;
        lblCycleEntries.Location = new Point(5, 6);
        lblCycleEntries.Name = Strings.Lookup("lblPeriodCycles");
        lblCycleEntries.Size = new Size(260, 13);
        lblCycleEntries.TabIndex = 4;
        lblCycleEntries.Text = Strings.Lookup("Формы.Работы.НоваяРабота_ПовторениеРабот");
        // 
        // NewRecord
        // 
        AcceptButton = btnOK;
        AutoScaleDimensions = new SizeF(7f, 15f);
        AutoScaleMode = AutoScaleMode.Font;
        CancelButton = btnCancel;
        ClientSize = new Size(377, 517);
        Controls.Add(grpCyclicPeriod);
        Controls.Add(grpSinglePeriod);
        Controls.Add(grpParameters);
        Controls.Add(btnCancel);
        Controls.Add(btnOK);
        Name = Strings.Lookup("NewRecord");
        Text = Strings.Lookup("Формы.Работы.НоваяРабота_Заголовок");
        ((ISupportInitialize)colorPicker).EndInit();
        grpParameters.ResumeLayout(false);
        grpParameters.PerformLayout();
        ((ISupportInitialize)cboMode).EndInit();
        ((ISupportInitialize)txtDescription).EndInit();
        ((ISupportInitialize)txtName).EndInit();
        grpSinglePeriod.ResumeLayout(false);
        grpSinglePeriod.PerformLayout();
        ((ISupportInitialize)numHours).EndInit();
        ((ISupportInitialize)numMinutes).EndInit();
        ((ISupportInitialize)numDays).EndInit();
        ((ISupportInitialize)numExtraMinutes).EndInit();
        grpCyclicPeriod.ResumeLayout(false);
        grpCyclicPeriod.PerformLayout();
        ResumeLayout(false);
    }

    /// <summary>
    /// Container owned by the form and disposed in Dispose.
    /// </summary>
    private IContainer components;
    private Label lblDescription;
    private Label lblJobEndTime;
    private Label lblMinutes;
    private Label lblWorkTime;
    private Label lblDays;
    private ComboBox cboGroupKind;
    private HelpProvider helpProvider;
    private ImageList imlWorkTypeIcons;
    private UltraColorPicker colorPicker;
    private Label lblColor;
    private ButtonX btnCancel;
    private ButtonX btnOK;
    private GroupPanel grpParameters;
    private UltraCheckEditor chkLocked;
    private UltraComboEditor cboMode;
    private UltraTextEditor txtDescription;
    private UltraTextEditor txtName;
    private Label lblName;
    private Label lblKind;
    private GroupPanel grpSinglePeriod;
    private UltraNumericEditor numHours;
    private UltraNumericEditor numMinutes;
    private UltraNumericEditor numDays;
    private Label lblPeriodDescription;
    private Label lblOptionalHours;
    private UltraNumericEditor numExtraMinutes;
    private GroupPanel grpCyclicPeriod;
    private Label lblCycleName;
    private ListView lvwCycleEntries;
    private Label lblCycleEntries;
}
