/*
 * Shows a grid that scores each session source against each selected diary entry across every
 * target cycle, with per-cycle and averaged totals. CreateTable builds the column schema, FillRows
 * adds one row per source and selected entry pair, and ConfigureColumns sets captions, formats and
 * visibility by column position. OnFormattingRow and CanHighlightCell then style rows and show
 * tips using that same layout: eight fixed columns, four per target cycle, then three totals.
 * Toolbar toggles are copied to and from Session.Sheet, and the mode combo sets the sheet depth
 * before asking for a refresh.
 */
#pragma warning disable 1591
#pragma warning restore 1591
internal sealed partial class ScoreGridForm : global::ProfileGridPanel
{
    
    
    /// <summary>
    /// Construction order matters: InitializeComponent must run first because it creates the
    /// toolbar, combo, tooltip and print document passed to SetUiComponents. LoadOptions copies the
    /// saved sheet flags onto the buttons before FlushPending runs. Until isLoading2 is cleared at
    /// the end, OnFormattingRow and OnModeChanged return at once, so neither row styling nor a mode
    /// change can act during setup.
    /// </summary>
    internal ScoreGridForm(global::SeriesCollection collection, global::System.Nullable<global::System.Drawing.Size> size = null) : 
            base(collection, new global::Janus.Windows.GridEX.GridEX(), size)
    {
        this.InitializeComponent();
        this.grid2.GroupByBoxVisible = true;
        // The third toggle only shows when the extended-view setting is on, but LoadOptions and
        // SaveOptions still read and write its Checked state.
        this.optionButton3.Visible = global::AppSettings2.AppSettings.ExtendedViewEnabled;
        this.SetUiComponents(this.modeComboBox, this.superTooltip, this.toolBar, this.printDocument);
        this.LoadOptions();
        this.FlushPending();
        this.grid2.ResumeLayout();
        this.isLoading2 = false;
        this.suspendRefresh = false;
    }

    /// <summary>
    /// Reports this panel as the score grid kind to the base panel.
    /// </summary>
    public override global::ItemKind ViewKind
    {
        get
        {
            return global::ItemKind.ScoreGrid;
        }
    }

    /// <summary>
    /// Column order here is a contract: ConfigureColumns and OnFormattingRow address columns by
    /// index, not name. Indices 0 to 7 are fixed, each target cycle adds a block of four, and three
    /// totals follow. With 2 targets that gives 8 + 8 + 3 = 19 columns: cycle 0 uses 8 to 11, cycle
    /// 1 uses 12 to 15, and the totals use 16 to 18.
    /// </summary>
    protected override global::System.Data.DataTable CreateTable()
    {
        global::System.Data.DataTable table = new global::System.Data.DataTable();
        table.Columns.Add(new global::System.Data.DataColumn(global::Strings.Lookup("\0\0"), typeof(int)));
        table.Columns.Add(new global::System.Data.DataColumn(global::Strings.Lookup("\0\0"), typeof(global::KeyedValue<string, int>)));
        table.Columns.Add(new global::System.Data.DataColumn(global::Strings.Lookup("\0\0"), typeof(int)));
        table.Columns.Add(new global::System.Data.DataColumn(global::Strings.Lookup("\0"), typeof(string)));
        table.Columns.Add(new global::System.Data.DataColumn(global::Strings.Lookup("\0"), typeof(string)));
        table.Columns.Add(new global::System.Data.DataColumn(global::Strings.Lookup("\0"), typeof(global::System.DateTime)));
        table.Columns.Add(new global::System.Data.DataColumn(global::Strings.Lookup("\0"), typeof(string)));
        table.Columns.Add(new global::System.Data.DataColumn(global::Strings.Lookup("\0"), typeof(string)));
        // Each cycle's Key prefixes its four column names, so FillRows can set cells by name.
        // These are the rounded score (O), the rounded similarity (D), the current value (vB) and
        // the full PageValue behind it.
        foreach (global::Cycle2 cycle in this.Session.Targets)
        {
            table.Columns.Add(new global::System.Data.DataColumn(cycle.Key + "O", typeof(int)));
            table.Columns.Add(new global::System.Data.DataColumn(cycle.Key + "D", typeof(int)));
            string valueColumn = cycle.Key + "vB";
            table.Columns.Add(new global::System.Data.DataColumn(valueColumn, typeof(double)));
            table.Columns.Add(new global::System.Data.DataColumn(valueColumn + global::Strings.Lookup("\0\0\0\t"), typeof(global::PageValue)));
        }

        table.Columns.Add(new global::System.Data.DataColumn(global::Strings.Lookup("\0\0"), typeof(int)));
        table.Columns.Add(new global::System.Data.DataColumn(global::Strings.Lookup("\0"), typeof(int)));
        table.Columns.Add(new global::System.Data.DataColumn(global::Strings.Lookup("\0"), typeof(double)));
        return table;
    }

    /// <summary>
    /// Builds the cross product of session sources and selected entry ids, so 3 sources and 2
    /// selected entries add 6 rows. Every ID in selectedEntryIds must be present in
    /// DiaryEntry.ById, since the indexer is used without a check.
    /// </summary>
    protected override void FillRows()
    {
        global::System.DateTime anchorDate;
        int targetCount;
        anchorDate = this.Session.Anchor.Date;
        targetCount = this.Session.Targets.Count;
        foreach (global::DiaryEntry source in this.Session.Sources)
        {
            for (int i = 0, last = this.selectedEntryIds.Length - 1; i <= last; i++)
            {
                global::DiaryEntry entry = global::DiaryEntry.ById[this.selectedEntryIds[i]];
                global::System.Data.DataRow row = this.dataTable.NewRow();
                row[global::Strings.Lookup("\0\0")] = source.Id2;
                row[global::Strings.Lookup("\0\0")] = new global::KeyedValue<string, int>(source.Name, source.Id2);
                row[global::Strings.Lookup("\0\0")] = entry.Id2;
                // Fills selectedProfileId from the first selected entry only when it is still -1.
                // After the first source sets it, later sources leave it alone.
                if (i == 0 && this.selectedProfileId == -1)
                {
                    this.selectedProfileId = entry.Id2;
                }

                row[global::Strings.Lookup("\0")] = entry.Name;
                row[global::Strings.Lookup("\0")] = global::EnumAttributes.GetDisplayName<global::AppointmentType>(entry.Category, null);
                row[global::Strings.Lookup("\0")] = entry.DisplayDate;
                row[global::Strings.Lookup("\0")] = global::MarketFormatting.FormatDate(entry.Date, global::Strings.Lookup("\0\u0001\0\u001b\0\0\0$$"));
                row[global::Strings.Lookup("\0")] = entry.ZodiacSign.Name;
                double scoreSum;
                double baseSum;
                double currentSum;
                scoreSum = 0.0d;
                baseSum = 0.0d;
                currentSum = 0.0d;
                // For each cycle, three values are taken. The score compares source and entry
                // dates. The base value reads the cycle at the source date relative to the anchor.
                // The current value comes from the range at the entry date. The D cell is the
                // similarity of base and current, and the running sums feed the three totals.
                foreach (global::Cycle2 cycle in this.Session.Targets)
                {
                    double score;
                    double baseValue;
                    global::PageValue current;
                    score = cycle.GetScore(source.Date, entry.Date);
                    scoreSum += score;
                    row[cycle.Key + "O"] = (int)global::System.Math.Round(score);
                    baseValue = cycle.GetValue(anchorDate, source.Date);
                    baseSum += baseValue;
                    current = cycle.GetRange(anchorDate, entry.Date, null);
                    currentSum += current.CurrentValue;
                    row[cycle.Key + "D"] = (int)global::System.Math.Round(global::ChartMath.ScoreSimilarity(baseValue, current.CurrentValue));
                    row[cycle.Key + "vB"] = current.CurrentValue;
                    row[cycle.Key + global::Strings.Lookup("\0\0\0\t")] = current;
                }

                // The totals are means over the target count. For example, scores of 40.4 and 61.2
                // sum to 101.6, giving 50.8, which rounds to 51. The second total compares the
                // mean base value with the mean current value, not the mean of the per-cycle
                // similarities.
                row[global::Strings.Lookup("\0\0")] = (int)global::System.Math.Round(scoreSum / targetCount);
                row[global::Strings.Lookup("\0")] = (int)global::System.Math.Round(global::ChartMath.ScoreSimilarity(baseSum / targetCount, currentSum / targetCount));
                row[global::Strings.Lookup("\0")] = currentSum / targetCount;
                this.dataTable.Rows.Add(row);
            }
        }
    }

    /// <summary>
    /// Applies display settings by position, so it relies on the exact order CreateTable uses. The
    /// two id columns (0 and 2) are hidden, and every column is made read-only.
    /// </summary>
    protected override void ConfigureColumns()
    {
        string format;
        int index;
        this.grid2.RootTable.Columns[0].Visible = false;
        this.grid2.RootTable.Columns[1].ColumnType = global::Janus.Windows.GridEX.ColumnType.Text;
        this.grid2.RootTable.Columns[1].Caption = global::Strings.Lookup("\0\0");
        this.grid2.RootTable.Columns[1].Trimming = global::Janus.Windows.GridEX.Trimming.EllipsisCharacter;
        this.grid2.RootTable.Columns[2].Visible = false;
        this.grid2.RootTable.Columns[3].ColumnType = global::Janus.Windows.GridEX.ColumnType.Text;
        this.grid2.RootTable.Columns[3].Caption = global::Strings.Lookup("\0");
        this.grid2.RootTable.Columns[3].Trimming = global::Janus.Windows.GridEX.Trimming.EllipsisCharacter;
        this.grid2.RootTable.Columns[3].AllowGroup = false;
        global::Janus.Windows.GridEX.GridEXColumn categoryColumn = this.grid2.RootTable.Columns[4];
        categoryColumn.Caption = global::Strings.Lookup("\0");
        categoryColumn.FilterRowButtonStyle = global::Janus.Windows.GridEX.FilterRowButtonStyle.ConditionOperatorList;
        categoryColumn.FilterEditType = global::Janus.Windows.GridEX.FilterEditType.MultiColumnComboBox;
        global::Janus.Windows.GridEX.GridEXColumn dateColumn = this.grid2.RootTable.Columns[5];
        dateColumn.ColumnType = global::Janus.Windows.GridEX.ColumnType.Text;
        dateColumn.Caption = global::Strings.Lookup("\0");
        dateColumn.Width = 90;
        dateColumn.FilterRowButtonStyle = global::Janus.Windows.GridEX.FilterRowButtonStyle.ConditionOperatorList;
        dateColumn.FilterEditType = global::Janus.Windows.GridEX.FilterEditType.NumericUpDown;
        dateColumn.AllowGroup = false;
        global::Janus.Windows.GridEX.GridEXColumn displayDateColumn = this.grid2.RootTable.Columns[6];
        displayDateColumn.ColumnType = global::Janus.Windows.GridEX.ColumnType.Text;
        displayDateColumn.Caption = global::Strings.Lookup("\0");
        displayDateColumn.Width = 75;
        displayDateColumn.FilterRowButtonStyle = global::Janus.Windows.GridEX.FilterRowButtonStyle.ConditionOperatorList;
        displayDateColumn.FilterEditType = global::Janus.Windows.GridEX.FilterEditType.MultiColumnComboBox;
        global::Janus.Windows.GridEX.GridEXColumn signColumn = this.grid2.RootTable.Columns[7];
        signColumn.Caption = global::Strings.Lookup("\0");
        signColumn.FilterRowButtonStyle = global::Janus.Windows.GridEX.FilterRowButtonStyle.ConditionOperatorList;
        signColumn.FilterEditType = global::Janus.Windows.GridEX.FilterEditType.MultiColumnComboBox;
        for (int i = 0, last = this.grid2.RootTable.Columns.Count - 1; i <= last; i++)
        {
            this.grid2.RootTable.Columns[i].EditType = global::Janus.Windows.GridEX.EditType.NoEdit;
        }

        format = global::AppSettings2.AppSettings.ValueFormat;
        index = 0;
        // For cycle index n, the block starts at 7 + n*4 + 1. Cycle 0 uses columns 8 to 11, and
        // cycle 1 uses 12 to 15. The fourth column of each block holds the PageValue object and is
        // hidden, but it stays in the row so formatting and tips can read it.
        foreach (global::Cycle2 cycle in this.Session.Targets)
        {
            global::Janus.Windows.GridEX.GridEXColumn scoreColumn = this.grid2.RootTable.Columns[7 + index * 4 + 1];
            scoreColumn.Caption = global::StringExtensions.Left(cycle.Name, 4, ":") + global::Strings.Lookup("\0");
            scoreColumn.FormatString = format;
            scoreColumn.AllowGroup = false;
            scoreColumn.FilterRowButtonStyle = global::Janus.Windows.GridEX.FilterRowButtonStyle.ConditionOperatorList;
            scoreColumn.FilterEditType = global::Janus.Windows.GridEX.FilterEditType.TextBox;
            global::Janus.Windows.GridEX.GridEXColumn differenceColumn = this.grid2.RootTable.Columns[7 + index * 4 + 2];
            differenceColumn.Caption = global::StringExtensions.Left(cycle.Name, 4, ":") + global::Strings.Lookup("\0");
            differenceColumn.FormatString = format;
            differenceColumn.AllowGroup = false;
            differenceColumn.FilterRowButtonStyle = global::Janus.Windows.GridEX.FilterRowButtonStyle.ConditionOperatorList;
            differenceColumn.FilterEditType = global::Janus.Windows.GridEX.FilterEditType.TextBox;
            global::Janus.Windows.GridEX.GridEXColumn valueColumn = this.grid2.RootTable.Columns[7 + index * 4 + 3];
            valueColumn.Caption = cycle.Name;
            valueColumn.AllowGroup = false;
            valueColumn.FilterRowButtonStyle = global::Janus.Windows.GridEX.FilterRowButtonStyle.ConditionOperatorList;
            valueColumn.FilterEditType = global::Janus.Windows.GridEX.FilterEditType.TextBox;
            this.grid2.RootTable.Columns[7 + index * 4 + 4].Visible = false;
            index++;
        }

        // The last three columns are the score, similarity and value totals, addressed from the
        // end so their position follows the number of cycles.
        this.grid2.RootTable.Columns[this.grid2.RootTable.Columns.Count - 3].Caption = global::Strings.Lookup("\0");
        this.grid2.RootTable.Columns[this.grid2.RootTable.Columns.Count - 3].FormatString = format;
        this.grid2.RootTable.Columns[this.grid2.RootTable.Columns.Count - 3].AllowGroup = false;
        this.grid2.RootTable.Columns[this.grid2.RootTable.Columns.Count - 2].Caption = global::Strings.Lookup("\0");
        this.grid2.RootTable.Columns[this.grid2.RootTable.Columns.Count - 2].FormatString = format;
        this.grid2.RootTable.Columns[this.grid2.RootTable.Columns.Count - 2].AllowGroup = false;
        this.grid2.RootTable.Columns[this.grid2.RootTable.Columns.Count - 1].Caption = global::Strings.Lookup("\0");
        this.grid2.RootTable.Columns[this.grid2.RootTable.Columns.Count - 1].FormatString = format;
        this.grid2.RootTable.Columns[this.grid2.RootTable.Columns.Count - 1].AllowGroup = false;
        // Starting at index 8 turns off grouping for every per-cycle and total column. That leaves
        // grouping available only on the fixed columns that did not turn it off themselves.
        for (int i = 8, last = this.grid2.RootTable.Columns.Count - 1; i <= last; i++)
        {
            this.grid2.RootTable.Columns[i].AllowGroup = false;
        }
    }

    /// <summary>
    /// Styles group headers and record rows as the grid loads them, and skips everything while the
    /// form is still loading. showImages comes from the session's time-axis flag and decides
    /// whether value cells get bitmaps.
    /// </summary>
    private void OnFormattingRow(object sender, global::Janus.Windows.GridEX.RowLoadEventArgs e)
    {
        if (this.isLoading2)
        {
            return;
        }

        bool showImages = this.Session.Config.IsTimeAxis;
        // A group header always gets the label font size. It gets the entry's name, and an image
        // when showImages is set, only if the grouped column's key matches, the group value is a
        // KeyedValue, and its Key is found in DiaryEntry.ById. Otherwise the method returns here.
        if (e.Row.RowType == global::Janus.Windows.GridEX.RowType.GroupHeader)
        {
            global::Janus.Windows.GridEX.GridEXRow groupRow = e.Row;
            (groupRow.RowStyle ?? (groupRow.RowStyle = new global::Janus.Windows.GridEX.GridEXFormatStyle())).FontSize = (float)this.Session.Config.LabelFontSize;
            global::DiaryEntry entry;
            if (e.Row.Group?.Column?.Key != global::Strings.Lookup("")
                || !(e.Row.GroupValue is global::KeyedValue<string, int> groupValue)
                || !global::DiaryEntry.ById.TryGetValue(groupValue.Key, out entry))
            {
                return;
            }

            e.Row.GroupCaption = entry.Name;
            if (showImages)
            {
                e.Row.GroupImage = this.categoryImages.Images[(int)entry.Category - 1];
            }
        }

        // Guards the index arithmetic below. If the grid's columns have not yet been rebuilt to
        // match the table, or the row is not a data record, nothing is styled.
        if (this.grid2.RootTable.Columns.Count != this.dataTable.Columns.Count || e.Row.RowType != global::Janus.Windows.GridEX.RowType.Record)
        {
            return;
        }

        bool highlight = this.Session.Config.TrendNextToValue;
        int decimals = global::AppSettings2.AppSettings.ViewsValueDecimalPlaces;
        if (showImages)
        {
            // Cell 4 is the category column, and cell 7 holds the sign name that IconItem turns
            // into an image. The three total cells get bitmaps chosen by their value as an index;
            // a non-numeric value falls back to 0.
            e.Row.Cells[4].Image = e.Row.Cells[4].Value.ToString() == global::Strings.Lookup("") ? global::ProfileGridPanel.smallIcons[this.Session.Config.LabelFont] : global::ProfileGridPanel.largeIcons[this.Session.Config.LabelFont];
            e.Row.Cells[7].Image = global::IconItem.GetImage(e.Row.Cells[7].Value?.ToString(), this.Session.Config.LabelFont, null);
            global::Janus.Windows.GridEX.GridEXCell scoreTotalCell = e.Row.Cells[e.Row.Cells.Count - 3];
            scoreTotalCell.Image = (global::System.Drawing.Image)this.Session.Config.ValueFormat.GetBitmapByIndex(global::ValueConversions.ToInt(scoreTotalCell.Value, 0), this.Session.Config.LabelFont, true);
            global::Janus.Windows.GridEX.GridEXCell differenceTotalCell = e.Row.Cells[e.Row.Cells.Count - 2];
            differenceTotalCell.Image = (global::System.Drawing.Image)this.Session.Config.ValueFormat.GetBitmapByIndex(global::ValueConversions.ToInt(differenceTotalCell.Value, 0), this.Session.Config.LabelFont, true);
            global::Janus.Windows.GridEX.GridEXCell valueTotalCell = e.Row.Cells[e.Row.Cells.Count - 1];
            valueTotalCell.Image = (global::System.Drawing.Image)this.Session.Config.ValueFormat.GetBitmapByIndex((int)global::ValueConversions.ToDouble(valueTotalCell.Value, 0.0d), this.Session.Config.LabelFont, true);
        }

        int index = 0;
        foreach (global::Cycle2 cycle in this.Session.Targets)
        {
            if (showImages)
            {
                global::Janus.Windows.GridEX.GridEXCell scoreCell = e.Row.Cells[7 + index * 4 + 1];
                scoreCell.Image = (global::System.Drawing.Image)this.Session.Config.ValueFormat.GetBitmapByIndex(global::ValueConversions.ToInt(scoreCell.Value, 0), this.Session.Config.LabelFont, true);
                global::Janus.Windows.GridEX.GridEXCell differenceCell = e.Row.Cells[7 + index * 4 + 2];
                differenceCell.Image = (global::System.Drawing.Image)this.Session.Config.ValueFormat.GetBitmapByIndex(global::ValueConversions.ToInt(differenceCell.Value, 0), this.Session.Config.LabelFont, true);
            }

            global::Janus.Windows.GridEX.GridEXCell valueCell = e.Row.Cells[7 + index * 4 + 3];
            // Formats the visible value cell from the hidden PageValue in the same block. Cells
            // whose PageValue is missing keep their plain value.
            if (e.Row.Cells[7 + index * 4 + 4].Value is global::PageValue pageValue)
            {
                this.FormatCell(valueCell, pageValue, decimals, highlight, showImages, false);
            }

            index++;
        }

        // Cell tinting runs only when grid lines are on and the row has the full layout. That is 4
        // per cycle plus 11 fixed and total cells, so 2 cycles give 19.
        if (this.Session.Config.ShowGridLines && e.Row.Cells.Count == this.Session.Targets.Count * 4 + 11)
        {
            int colorIndex = 0;
            foreach (global::Cycle2 cycle in this.Session.Targets)
            {
                global::ColorValue color = cycle.Color;
                // Per-cycle score and similarity cells are tinted with the cycle's color, whose Y
                // component is set to the cell value times 0.01, so 75 gives 0.75.
                e.Row.Cells[7 + colorIndex * 4 + 1].FormatStyle = new global::Janus.Windows.GridEX.GridEXFormatStyle() { BackColor = global::ColorValue.ToSystemColor(global::VectorExtensions.WithY(color, global::ValueConversions.ToInt(e.Row.Cells[7 + colorIndex * 4 + 1].Value, 0) * 0.01f)) };
                e.Row.Cells[7 + colorIndex * 4 + 2].FormatStyle = new global::Janus.Windows.GridEX.GridEXFormatStyle() { BackColor = global::ColorValue.ToSystemColor(global::VectorExtensions.WithY(color, global::ValueConversions.ToInt(e.Row.Cells[7 + colorIndex * 4 + 2].Value, 0) * 0.01f)) };
                colorIndex++;
            }

            // The score and similarity totals use a grey whose alpha scales from 0 to 255 as the
            // value goes from 0 to 100. For example, 50 gives 127.5, which Math.Round's default
            // to-even rule makes 128. The value total always uses a fixed alpha of 25.
            e.Row.Cells[e.Row.Cells.Count - 3].FormatStyle = new global::Janus.Windows.GridEX.GridEXFormatStyle() { BackColor = global::System.Drawing.Color.FromArgb((int)global::System.Math.Round(global::ValueConversions.ToInt(e.Row.Cells[e.Row.Cells.Count - 3].Value, 0) * 255 / 100d), 100, 100, 100) };
            e.Row.Cells[e.Row.Cells.Count - 2].FormatStyle = new global::Janus.Windows.GridEX.GridEXFormatStyle() { BackColor = global::System.Drawing.Color.FromArgb((int)global::System.Math.Round(global::ValueConversions.ToInt(e.Row.Cells[e.Row.Cells.Count - 2].Value, 0) * 255 / 100d), 100, 100, 100) };
            e.Row.Cells[e.Row.Cells.Count - 1].FormatStyle = new global::Janus.Windows.GridEX.GridEXFormatStyle() { BackColor = global::System.Drawing.Color.FromArgb(25, 100, 100, 100) };
        }
    }

    /// <summary>
    /// Returns true only after a tip has been shown for a current-value cell. The cell must hold a
    /// double, and its key must pass both the prefix and the "vB" suffix test. The hidden PageValue
    /// cell and the entry id cell of the same row supply the tip's data.
    /// </summary>
    protected override bool CanHighlightCell(global::Janus.Windows.GridEX.GridEXCell previousCell, global::Janus.Windows.GridEX.GridEXCell cell)
    {
        string key = cell?.Column.Key;
        if (global::StringExtensions.IsEmpty(key))
        {
            return false;
        }

        if (cell == null || !(cell.Value is double) || !global::StringExtensions.StartsWithOrdinal(key, global::Strings.Lookup("\0\0\0\t")) || !global::StringExtensions.EndsWithOrdinal(key, "vB"))
        {
            return false;
        }

        // Any exception during the column lookups or while showing the tip makes the method return
        // false, so no error reaches the grid.
        try
        {
            if (!(cell.Row.Cells[this.grid2.RootTable.Columns[key + global::Strings.Lookup("\0\0\0\t")]].Value is global::PageValue pageValue))
            {
                return false;
            }

            if (!(cell.Row.Cells[this.grid2.RootTable.Columns[global::Strings.Lookup("\0\0")]].Value is int entryId)
                || !global::DiaryEntry.ById.TryGetValue(entryId, out global::DiaryEntry entry))
            {
                return false;
            }

            global::System.Drawing.Point location;
            // The tip is placed 10 units off the cell's bottom-left corner, converted from grid
            // coordinates to screen coordinates.
            location = global::PointConverter.Offset(this.grid2.PointToScreen(global::PointConverter.BottomLeft(this.grid2.GetCellBounds(cell.Row.Position, cell.Column))), 10);
            global::TipsHost.ShowTip(pageValue, new global::System.Nullable<global::System.DateTime>(this.Session.Anchor.Date), entry, global::ChartHost2<int>.FromPoint(location), this.Session.Config.ValueFormat, global::Slot.Below, (global::FlagSet)0x00300030u, false, false);
            return true;
        }
        catch
        {
            return false;
        }
    }

    /// <summary>
    /// Copies all seven toggle states into Session.Sheet, then calls ApplyGridDefaults so the grid
    /// reflects them. LoadOptions does the reverse mapping and must keep the same
    /// button-to-property pairs.
    /// </summary>
    private void SaveOptions()
    {
        this.Session.Sheet.ShowTooltips = this.optionButton1.Checked;
        this.Session.Sheet.Collapsed = this.optionButton2.Checked;
        this.Session.Sheet.ShowLegend = this.optionButton3.Checked;
        this.Session.Sheet.ShowLabels = this.optionButton4.Checked;
        this.Session.Sheet.ShowGrid = this.optionButton5.Checked;
        this.Session.Sheet.Pinned = this.optionButton6.Checked;
        this.Session.Sheet.Animated = this.optionButton7.Checked;
        this.ApplyGridDefaults();
    }

    private void LoadOptions()
    {
        this.optionButton1.Checked = this.Session.Sheet.ShowTooltips;
        this.optionButton2.Checked = this.Session.Sheet.Collapsed;
        this.optionButton3.Checked = this.Session.Sheet.ShowLegend;
        this.optionButton4.Checked = this.Session.Sheet.ShowLabels;
        this.optionButton5.Checked = this.Session.Sheet.ShowGrid;
        this.optionButton6.Checked = this.Session.Sheet.Pinned;
        this.optionButton7.Checked = this.Session.Sheet.Animated;
    }

    /// <summary>
    /// The message label shows only on failure. A null message clears its text rather than leaving
    /// the old one.
    /// </summary>
    protected override void SetStatusMessage(bool success, string message = null)
    {
        this.messageLabel.Visible = !success;
        this.messageLabel.Text = message ?? string.Empty;
    }

    private void OnOptionClicked(object sender, global::System.EventArgs e)
    {
        this.SaveOptions();
    }

    /// <summary>
    /// Reads the selected combo item's Tag as the sheet depth, using 0 when it cannot be converted,
    /// then calls FlushPending. Changes made while loading are ignored.
    /// </summary>
    private void OnModeChanged(object sender, global::System.EventArgs e)
    {
        if (this.isLoading2)
        {
            return;
        }

        object tag = ((global::DevComponents.DotNetBar.ComboBoxItem)this.modeComboBox.Items[this.modeComboBox.SelectedIndex]).Tag;
        this.Session.Sheet.Depth = global::LegacyDataImporter.ToIntOrDefault(tag, 0);
        this.FlushPending();
    }

    /// <summary>
    /// Disposes the components container, which owns the category ImageList, before the base panel
    /// disposes.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if ((disposing && (this.components != null)))
        {
            this.components.Dispose();
        }

        base.Dispose(disposing);
    }

    /// <summary>
    /// Creates the toolbar with an options group of seven toggle buttons and a mode group holding
    /// the combo. It also creates a hidden bottom status bar and a hidden, centered message label.
    /// It wires FormattingRow, CurrentCellChanged, each toggle's Click and the combo's
    /// SelectedIndexChanged, and it sets the print document to print grid2. BeginInit and EndInit,
    /// together with SuspendLayout and ResumeLayout, bracket the property setting so layout runs
    /// once at the end.
    /// </summary>
    private void InitializeComponent()
    {
        global::System.ComponentModel.ComponentResourceManager resources;
        resources = new global::System.ComponentModel.ComponentResourceManager(typeof(global::ScoreGridForm));
        this.components = new global::System.ComponentModel.Container();
        this.categoryImages = new global::System.Windows.Forms.ImageList(this.components);
        this.grid2.FormattingRow += new global::Janus.Windows.GridEX.RowLoadEventHandler(this.OnFormattingRow);
        this.grid2.CurrentCellChanged += new global::System.EventHandler(this.OnRowChanged);
        this.printDocument = new global::Janus.Windows.GridEX.GridEXPrintDocument();
        this.toolBar = new global::DevComponents.DotNetBar.Bar();
        this.optionsContainer = new global::DevComponents.DotNetBar.ItemContainer();
        this.optionsLabel = new global::DevComponents.DotNetBar.LabelItem();
        this.optionButton1 = new global::DevComponents.DotNetBar.ButtonItem();
        this.optionButton1.Click += new global::System.EventHandler(this.OnOptionClicked);
        this.optionButton2 = new global::DevComponents.DotNetBar.ButtonItem();
        this.optionButton2.Click += new global::System.EventHandler(this.OnOptionClicked);
        this.optionButton3 = new global::DevComponents.DotNetBar.ButtonItem();
        this.optionButton3.Click += new global::System.EventHandler(this.OnOptionClicked);
        this.optionButton6 = new global::DevComponents.DotNetBar.ButtonItem();
        this.optionButton6.Click += new global::System.EventHandler(this.OnOptionClicked);
        this.optionButton7 = new global::DevComponents.DotNetBar.ButtonItem();
        this.optionButton7.Click += new global::System.EventHandler(this.OnOptionClicked);
        this.optionButton4 = new global::DevComponents.DotNetBar.ButtonItem();
        this.optionButton4.Click += new global::System.EventHandler(this.OnOptionClicked);
        this.optionButton5 = new global::DevComponents.DotNetBar.ButtonItem();
        this.optionButton5.Click += new global::System.EventHandler(this.OnOptionClicked);
        this.modeContainer = new global::DevComponents.DotNetBar.ItemContainer();
        this.modeLabel = new global::DevComponents.DotNetBar.LabelItem();
        this.modeComboBox = new global::DevComponents.DotNetBar.ComboBoxItem();
        this.modeComboBox.SelectedIndexChanged += new global::System.EventHandler(this.OnModeChanged);
        this.statusBar = new global::DevComponents.DotNetBar.Bar();
        this.statusLabel = new global::DevComponents.DotNetBar.LabelItem();
        this.superTooltip = new global::DevComponents.DotNetBar.SuperTooltip();
        this.messageLabel = new global::DevComponents.DotNetBar.LabelX();
        ((global::System.ComponentModel.ISupportInitialize)(this.grid2)).BeginInit();
        ((global::System.ComponentModel.ISupportInitialize)(this.toolBar)).BeginInit();
        ((global::System.ComponentModel.ISupportInitialize)(this.statusBar)).BeginInit();
        this.SuspendLayout();
        // 
        // categoryImages
        // 
        this.categoryImages.ImageStream = ((global::System.Windows.Forms.ImageListStreamer)(resources.GetObject(global::Strings.Lookup("\0\0))\'+/.58<@DHL6Xaa003\u0015\u0007\u000b\u0019\u0018\u0012\u0004\f\u0004\b\u001b\u001b\u0019$#&&:<;N4789>;9#*+\u0001\u0001\u0004\u0001\u0001\0\0=\n\f||}{~ |jz~*-0&47\u0017\n\u0019< ,nu1U\u0007t >`/wD#ds59t#9Tov :vC8wOb|(\n\u001dpw{ 0Lmo{h~Er? }\u0014vK+,Zt|Sw/x\u0015y;<Z{w|,OLU{}|<\rhp\"e~j0mNk[p]m3n\u0006o~D6Wswwgr"))));
        ImagePlaceholders.Fill(this.categoryImages, 2);
        this.categoryImages.TransparentColor = global::System.Drawing.Color.Transparent;
        this.categoryImages.Images.SetKeyName(0, global::Strings.Lookup("\0\0"));
        this.categoryImages.Images.SetKeyName(1, global::Strings.Lookup("\0\0"));
        // 
        // grid2
        // 
        this.grid2.Dock = global::System.Windows.Forms.DockStyle.Fill;
        this.grid2.EditorsControlStyle.ButtonAppearance = global::Janus.Windows.GridEX.ButtonAppearance.Regular;
        this.grid2.Location = new global::System.Drawing.Point(0, 28);
        this.grid2.Name = global::Strings.Lookup("\0\0\0\u0003");
        this.grid2.TabIndex = 0;
        // 
        // printDocument
        // 
        this.printDocument.GridEX = this.grid2;
        // 
        // toolBar
        // 
        this.toolBar.AccessibleDescription = global::Strings.Lookup("\0\0");
        this.toolBar.AccessibleName = global::Strings.Lookup("\0\0\0\u0007");
        this.toolBar.AccessibleRole = global::System.Windows.Forms.AccessibleRole.ToolBar;
        this.toolBar.AntiAlias = true;
        this.toolBar.BackColor = global::System.Drawing.Color.Transparent;
        this.toolBar.CanAutoHide = false;
        this.toolBar.CanCustomize = false;
        this.toolBar.CanDockBottom = false;
        this.toolBar.CanDockLeft = false;
        this.toolBar.CanDockRight = false;
        this.toolBar.CanUndock = false;
        this.toolBar.Dock = global::System.Windows.Forms.DockStyle.Top;
        this.toolBar.FadeEffect = true;
        this.toolBar.Font = new global::System.Drawing.Font(global::Strings.Lookup("\0\b\u0002\rq\u001f"), 8.25f, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(204)));
        this.toolBar.Items.AddRange(new global::DevComponents.DotNetBar.BaseItem[] {
                this.optionsContainer,
                this.modeContainer});
        this.toolBar.Location = new global::System.Drawing.Point(0, 0);
        this.toolBar.Name = global::Strings.Lookup("\0\0\0");
        this.toolBar.PaddingBottom = 2;
        this.toolBar.PaddingLeft = 4;
        this.toolBar.PaddingTop = 4;
        this.toolBar.RoundCorners = false;
        this.toolBar.SingleLineColor = global::System.Drawing.Color.Transparent;
        this.toolBar.Size = new global::System.Drawing.Size(607, 28);
        this.toolBar.Stretch = true;
        this.toolBar.Style = global::DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
        this.toolBar.TabIndex = 1;
        this.toolBar.TabStop = false;
        this.toolBar.Text = global::Strings.Lookup("\0\0\0\0");
        // 
        // optionsContainer
        // 
        this.optionsContainer.BeginGroup = true;
        this.optionsContainer.Name = global::Strings.Lookup("\0\0\0\u0001");
        this.optionsContainer.SubItems.AddRange(new global::DevComponents.DotNetBar.BaseItem[] {
                this.optionsLabel,
                this.optionButton1,
                this.optionButton2,
                this.optionButton3,
                this.optionButton6,
                this.optionButton7,
                this.optionButton4,
                this.optionButton5});
        // 
        // optionsLabel
        // 
        this.optionsLabel.ForeColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(80)))), ((int)(((byte)(149)))));
        this.optionsLabel.Name = global::Strings.Lookup("\0\0\0\u0002");
        this.optionsLabel.PaddingLeft = 5;
        this.optionsLabel.PaddingRight = 5;
        this.optionsLabel.Text = global::Strings.Lookup("\0\0\0\0\u0001");
        // 
        // optionButton1
        // 
        this.optionButton1.AutoCheckOnClick = true;
        this.optionButton1.Image = ((global::System.Drawing.Image)(resources.GetObject(global::Strings.Lookup("\0\u38b5磼븾扱++-,.6-2;47;>?>Ba7CuFCHBBONYQHKJ;GLrNOTTTWacefqnsoqwpn}uw\u0003(+8Y\u0007p|8*r\u001c~s;/dz9y#=BYdlcbTZdNDz"))));
        this.optionButton1.Name = global::Strings.Lookup("\0\0\0\u0004");
        this.optionButton1.Text = global::Strings.Lookup("\0\0\0\u0003");
        this.optionButton1.Tooltip = global::Strings.Lookup("\0\0\0\u0007");
        // 
        // optionButton2
        // 
        this.optionButton2.AutoCheckOnClick = true;
        this.optionButton2.Image = ((global::System.Drawing.Image)(resources.GetObject(global::Strings.Lookup("\0\u008f۱襶揾+,.,/7/2;48;>,@Ba7C-DB=>BE9>;;ZE\u0004.3Izc*kwrvwsxuBrGz\u0014|\u000f\0\"\"?~SFN\u0006Lx-(N;2c%\u0014dLtq!*\0"))));
        this.optionButton2.Name = global::Strings.Lookup("\0\0\0\u0005");
        this.optionButton2.Text = global::Strings.Lookup("\0\0\0\u0004");
        this.optionButton2.Tooltip = global::Strings.Lookup("\0\0\0\u0005");
        // 
        // optionButton3
        // 
        this.optionButton3.AutoCheckOnClick = true;
        this.optionButton3.Image = ((global::System.Drawing.Image)(resources.GetObject(global::Strings.Lookup("\0\u0004凂ᑔ濾戮++-,0/3-47<L16EL05O7DCL>v%$&%!骰齫!!+&\"\"\"!&. $&$&\u0018\t'K>EoYZmBGC\u0004xnhhDEM\u0019\0#h\u0015 2;l%X~?kJgOf!-\b\u0012wfT\u0003_aH~Tz\u0016W7R==kj?z"))));
        this.optionButton3.Name = global::Strings.Lookup("\0\0\0\u0006");
        this.optionButton3.Text = global::Strings.Lookup("\0\0\0\u0001");
        this.optionButton3.Tooltip = global::Strings.Lookup("\0\0\0\u0005");
        // 
        // optionButton6
        // 
        this.optionButton6.AutoCheckOnClick = true;
        this.optionButton6.Image = ((global::System.Drawing.Image)(resources.GetObject(global::Strings.Lookup("\0\0ۏᦚ++-.0/130363@36Ba>DT37-DQRB4\u0004!w-*^[D`S0\u0002D\u0011@R--d,-*$+]$ \u0011 .\u0018r`H;c]7v-}88X{?z"))));
        this.optionButton6.Name = global::Strings.Lookup("\0\0\0\u0007");
        this.optionButton6.Text = global::Strings.Lookup("\0\0\0\u0006");
        this.optionButton6.Tooltip = global::Strings.Lookup("\0\0\0\u0005");
        // 
        // optionButton7
        // 
        this.optionButton7.AutoCheckOnClick = true;
        this.optionButton7.Image = ((global::System.Drawing.Image)(resources.GetObject(global::Strings.Lookup("\0\0큱ᩣ榕++..0/341/48;>;C5004HQ;?=b$DB*]{F@\u0004://J:,--*u$\"$\0%W-C\u001d\"4l\u007f(CJ(tn`<q/`=~,_~y4))`|6z"))));
        this.optionButton7.Name = global::Strings.Lookup("\0\0\0\b");
        this.optionButton7.Text = global::Strings.Lookup("\0\0\0\u0007");
        this.optionButton7.Tooltip = global::Strings.Lookup("\0\0\0\u0006");
        // 
        // optionButton4
        // 
        this.optionButton4.AutoCheckOnClick = true;
        this.optionButton4.Image = ((global::System.Drawing.Image)(resources.GetObject(global::Strings.Lookup("\0\t傪係縣۶++-.03./7363;C>L@4DTHSDa;W?--__WP.ub\"\"0+4mz)w/48=95}H$Q)>$iHK|#yFa?nZs:_Q\\-z"))));
        this.optionButton4.Name = global::Strings.Lookup("\0\0\0\t");
        this.optionButton4.Text = global::Strings.Lookup("\0\0\0\b");
        this.optionButton4.Tooltip = global::Strings.Lookup("\0\0\0\f");
        // 
        // optionButton5
        // 
        this.optionButton5.AutoCheckOnClick = true;
        this.optionButton5.Image = ((global::System.Drawing.Image)(resources.GetObject(global::Strings.Lookup("\0\0㖭+$ʶ▽>)撝+¸*\0"))));
        this.optionButton5.Name = global::Strings.Lookup("\0\0\0\n");
        this.optionButton5.Text = global::Strings.Lookup("\0\0\0\t");
        this.optionButton5.Tooltip = global::Strings.Lookup("\0\0\0\f");
        // 
        // modeContainer
        // 
        this.modeContainer.BeginGroup = true;
        this.modeContainer.Name = global::Strings.Lookup("\0\0\0\u000b");
        this.modeContainer.SubItems.AddRange(new global::DevComponents.DotNetBar.BaseItem[] {
                this.modeLabel,
                this.modeComboBox});
        // 
        // modeLabel
        // 
        this.modeLabel.ForeColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(80)))), ((int)(((byte)(149)))));
        this.modeLabel.Name = global::Strings.Lookup("\0\0\0\f");
        this.modeLabel.PaddingLeft = 5;
        this.modeLabel.PaddingRight = 5;
        this.modeLabel.Text = global::Strings.Lookup("\0\0\0\0\u0019");
        // 
        // modeComboBox
        // 
        this.modeComboBox.Caption = global::Strings.Lookup("\0\0\0\0\u0019");
        this.modeComboBox.ComboWidth = 150;
        this.modeComboBox.DropDownHeight = 106;
        this.modeComboBox.DropDownWidth = 150;
        this.modeComboBox.Name = global::Strings.Lookup("\0\0\0\r");
        // 
        // statusBar
        // 
        this.statusBar.AntiAlias = true;
        this.statusBar.BackColor = global::System.Drawing.Color.Transparent;
        this.statusBar.BarType = global::DevComponents.DotNetBar.eBarType.StatusBar;
        this.statusBar.CanAutoHide = false;
        this.statusBar.CanCustomize = false;
        this.statusBar.CanDockLeft = false;
        this.statusBar.CanDockRight = false;
        this.statusBar.CanDockTab = false;
        this.statusBar.CanDockTop = false;
        this.statusBar.CanReorderTabs = false;
        this.statusBar.CanUndock = false;
        this.statusBar.Dock = global::System.Windows.Forms.DockStyle.Bottom;
        this.statusBar.FadeEffect = true;
        this.statusBar.Items.AddRange(new global::DevComponents.DotNetBar.BaseItem[] {
                this.statusLabel});
        this.statusBar.Location = new global::System.Drawing.Point(0, 348);
        this.statusBar.Name = global::Strings.Lookup("\0\0\0\u000e");
        this.statusBar.RoundCorners = false;
        this.statusBar.SingleLineColor = global::System.Drawing.Color.Transparent;
        this.statusBar.Size = new global::System.Drawing.Size(607, 19);
        this.statusBar.Stretch = true;
        this.statusBar.Style = global::DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
        this.statusBar.TabIndex = 2;
        this.statusBar.TabStop = false;
        this.statusBar.Text = global::Strings.Lookup("\0\0\0\0");
        this.statusBar.Visible = false;
        // 
        // statusLabel
        // 
        this.statusLabel.Name = global::Strings.Lookup("\0\0\0\u000f");
        this.statusLabel.Text = global::Strings.Lookup("\0\0\0\0");
        // 
        // superTooltip
        // 
        this.superTooltip.LicenseKey = global::Strings.Lookup("\0\0\f\bwp\u001f{j8,:,-j\u0019\n΁\u0003ò͉щ");
        this.superTooltip.TooltipDuration = 13;
        // 
        // messageLabel
        // 
        this.messageLabel.Anchor = ((global::System.Windows.Forms.AnchorStyles)(((global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Bottom) 
                    | global::System.Windows.Forms.AnchorStyles.Left) 
                    | global::System.Windows.Forms.AnchorStyles.Right));
        this.messageLabel.BackColor = global::System.Drawing.Color.White;
        this.messageLabel.Location = new global::System.Drawing.Point(138, 139);
        this.messageLabel.Name = global::Strings.Lookup("\0\0\0\u000f");
        this.messageLabel.Size = new global::System.Drawing.Size(305, 87);
        this.messageLabel.TabIndex = 3;
        this.messageLabel.Text = "";
        this.messageLabel.TextAlignment = global::System.Drawing.StringAlignment.Center;
        this.messageLabel.Visible = false;
        this.messageLabel.WordWrap = true;
        // 
        // ScoreGridForm
        // 
        this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
        this.BackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(191)))), ((int)(((byte)(225)))));
        this.Controls.Add(this.messageLabel);
        this.Controls.Add(this.grid2);
        this.Controls.Add(this.statusBar);
        this.Controls.Add(this.toolBar);
        this.Name = global::Strings.Lookup("\0\0\0\u0002");
        ((global::System.ComponentModel.ISupportInitialize)(this.grid2)).EndInit();
        ((global::System.ComponentModel.ISupportInitialize)(this.toolBar)).EndInit();
        ((global::System.ComponentModel.ISupportInitialize)(this.statusBar)).EndInit();
        this.ResumeLayout(false);
    }
}
#pragma warning disable 1591
#pragma warning restore 1591
