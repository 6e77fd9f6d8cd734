/*
 * Shows a grid with one row per selected diary entry, holding the entry's details, a value for
 * each session target cycle and an average across cycles. CreateTable builds the columns, FillRows
 * asks each cycle for a range value from the session anchor date and step, ConfigureColumns sets
 * captions, filters and hidden helper columns, and OnFormattingRow draws icons, trend text and
 * colours for each row. Each cycle adds a visible double column followed by a hidden PageValue
 * column, which the formatting and the hover tooltip read back by position or key. The toolbar
 * toggles save to Session.Sheet, and the mode combo sets Session.Sheet.Depth and raises a source
 * change.
 */
using System;

using System.Collections.Generic;

using System.Data;

using System.Drawing;

using System.Linq;

using System.Windows.Forms;

using DevComponents.DotNetBar;

using Janus.Windows.GridEX;
using ComboBoxItem = DevComponents.DotNetBar.ComboBoxItem;
using Image = System.Drawing.Image;

internal sealed class SummaryView : ProfileGridPanel {

	private System.ComponentModel.Container components;

	private ImageList groupImages;

	private GridEXPrintDocument printDocument;

	private Bar toolBar;

	private ItemContainer optionsContainer;

	private ButtonItem toggleButton1;

	private ButtonItem toggleButton2;

	private ButtonItem toggleButton3;

	private ButtonItem toggleButton6;

	private ButtonItem toggleButton7;

	private ItemContainer modeContainer;

	private LabelItem modeLabel;

	private ComboBoxItem modeComboBox;

	private ButtonItem toggleButton4;

	private ButtonItem toggleButton5;

	private LabelItem optionsLabel;

	private Bar statusBar;

	private LabelItem statusLabel;

	private SuperTooltip superTooltip;

	private LabelX messageLabel;

	public override ItemKind ViewKind => ItemKind.ActiveIngredient;

	internal override bool IsSaveEnabled => false;

	public override string DisplayTitle => "" + SelectedProfileName;

	/// <summary>
	/// InitializeComponent must run first so that the combo, tooltip, toolbar and print document
	/// exist before SetUiComponents receives them. isLoading2 is cleared only at the end, so
	/// OnModeChanged ignores selection changes made during setup.
	/// </summary>
	internal SummaryView(SeriesCollection series, Nullable<Size> size = default) : base(series, new GridEX(), size)
	{
		InitializeComponent();
		// toggleButton3 shows only when the app setting allows it, and toggleButton6 is always
		// hidden here.
		toggleButton3.Visible = AppSettings2.AppSettings.aidv;
		toggleButton6.Visible = false;
		SetUiComponents(modeComboBox, superTooltip, toolBar, printDocument);
		LoadSheetOptions();
		FlushPending();
		grid2.ResumeLayout(true);
		isLoading2 = false;
		suspendRefresh = false;
	}

	protected override DataTable CreateTable()
	{
		var table = new DataTable();
		// Column order is a contract: the rest of the class addresses columns by index (0 name
		// key, 1 id, 2 category, 3 display date, 4 date, 5 sign), so cycle columns start at index
		// 6.
		table.Columns.Add(new DataColumn("", typeof(KeyedValue<string, int>)));
		table.Columns.Add(new DataColumn("", typeof(int)));
		table.Columns.Add(new DataColumn("", typeof(string)));
		table.Columns.Add(new DataColumn("", typeof(DateTime)));
		table.Columns.Add(new DataColumn("", typeof(string)));
		table.Columns.Add(new DataColumn("", typeof(string)));
		// Each cycle at position p adds a value column at 6+2p and its PageValue column at 7+2p.
		// For example, with two cycles the pairs fill indices 6 to 9, the average is 10 and the
		// Triple is 11.
		foreach (var cycle in Session.Targets) {
			var key = cycle.Key + "vB";
			table.Columns.Add(new DataColumn(key, typeof(double)));
			table.Columns.Add(new DataColumn(key + "", typeof(PageValue)));
		}

		table.Columns.Add(new DataColumn("", typeof(double)));
		table.Columns.Add(new DataColumn("", typeof(Triple<double>)));
		return table;
	}

	protected override void FillRows()
	{
		var anchorDate = Session.Anchor.Date;
		var step = Session.Step;
		// Rows follow the order of selectedEntryIds, and only the first entry's Id2 becomes
		// selectedProfileId.
		for (int index = 0, last = selectedEntryIds.Length - 1; index <= last; index++) {
			var entry = DiaryEntry.Instances[selectedEntryIds[index]];
			if (index == 0) {
				selectedProfileId = entry.Id2;
			}

			var row = dataTable.NewRow();
			row[""] = new KeyedValue<string, int>(entry.Name, entry.Id2);
			row[""] = entry.Id2;
			row[""] = EnumAttributes.GetDisplayName(entry.Category, null);
			row[""] = entry.DisplayDate;
			row[""] = MarketFormatting.FormatDate(entry.Date, "");
			row[""] = entry.ZodiacSign.SignName;
			double current = 0;
			double previous = 0;
			double target = 0;
			// The current, previous and target values are summed over all cycles so that they can
			// be averaged after the loop.
			foreach (var cycle in Session.Targets) {
				var pageValue = cycle.GetRange(anchorDate, entry.Date, step);
				current += pageValue.CurrentValue;
				previous += pageValue.PreviousValue;
				target += pageValue.TargetValue;
				var key = cycle.Key + "vB";
				row[key] = pageValue.CurrentValue;
				row[key + ""] = pageValue;
			}

			// This is a plain mean over Session.Targets.Count. For example, current values 2 and 4
			// give 3. With no targets, double division by zero yields NaN.
			var average = current / Session.Targets.Count;
			row[""] = average;
			// The Triple keeps the previous, current and target means. OnFormattingRow compares
			// them to choose the trend arrow for the average cell.
			row[""] = new Triple<double>(previous / Session.Targets.Count, average, target / Session.Targets.Count);
			dataTable.Rows.Add(row);
		}
	}

	protected override void ConfigureColumns()
	{
		// The id column is hidden but kept, because CanHighlightCell reads the entry id from it.
		grid2.RootTable.Columns[1].Visible = false;
		var nameColumn = grid2.RootTable.Columns[0];
		nameColumn.ColumnType = ColumnType.Text;
		nameColumn.Caption = "";
		nameColumn.AllowGroup = false;
		// Sorting compares the KeyedValue's Value member, ignoring case with invariant culture,
		// rather than the cell object itself.
		nameColumn.SortComparer = new DelegateComparer<KeyedValue<string, int>>((left, right) => {
			return string.Compare(left.Value, right.Value, StringComparison.InvariantCultureIgnoreCase);
		});
		var categoryColumn = grid2.RootTable.Columns[2];
		categoryColumn.Caption = "";
		categoryColumn.FilterRowButtonStyle = FilterRowButtonStyle.ConditionOperatorDropDown;
		categoryColumn.FilterEditType = FilterEditType.ValuesDropDownList;
		var displayDateColumn = grid2.RootTable.Columns[3];
		displayDateColumn.ColumnType = ColumnType.Text;
		displayDateColumn.Caption = "";
		displayDateColumn.FilterRowButtonStyle = FilterRowButtonStyle.ConditionOperatorDropDown;
		displayDateColumn.FilterEditType = FilterEditType.DateTimePicker;
		displayDateColumn.AllowGroup = false;
		var dateColumn = grid2.RootTable.Columns[4];
		dateColumn.ColumnType = ColumnType.Text;
		dateColumn.Caption = "";
		dateColumn.FilterRowButtonStyle = FilterRowButtonStyle.ConditionOperatorDropDown;
		dateColumn.FilterEditType = FilterEditType.ValuesDropDownList;
		var signColumn = grid2.RootTable.Columns[5];
		signColumn.Caption = "";
		signColumn.FilterRowButtonStyle = FilterRowButtonStyle.ConditionOperatorDropDown;
		signColumn.FilterEditType = FilterEditType.ValuesDropDownList;
		// Every column becomes read-only.
		for (int index = 0, last = grid2.RootTable.Columns.Count - 1; index <= last; index++) {
			grid2.RootTable.Columns[index].EditType = EditType.NoEdit;
		}

		int position = 0;
		foreach (var cycle in Session.Targets) {
			// 5 + p*2 + 1 equals 6+2p, the value column of each pair laid out in CreateTable. The
			// PageValue column next to it is hidden.
			var cycleColumn = grid2.RootTable.Columns[5 + position * 2 + 1];
			cycleColumn.Caption = cycle.Name;
			cycleColumn.HeaderToolTip = cycle.Label4;
			cycleColumn.AllowGroup = false;
			cycleColumn.FilterRowButtonStyle = FilterRowButtonStyle.ConditionOperatorDropDown;
			cycleColumn.FilterEditType = FilterEditType.Numeric;
			grid2.RootTable.Columns[5 + position * 2 + 2].Visible = false;
			position++;
		}

		// The average column is always second to last, and the Triple after it is hidden.
		var averageColumn = grid2.RootTable.Columns[grid2.RootTable.Columns.Count - 2];
		averageColumn.Caption = "";
		averageColumn.HeaderToolTip = "";
		averageColumn.FilterRowButtonStyle = FilterRowButtonStyle.ConditionOperatorDropDown;
		averageColumn.FilterEditType = FilterEditType.Numeric;
		grid2.RootTable.Columns[grid2.RootTable.Columns.Count - 1].Visible = false;
		// Grouping is turned off for every cycle column and for the average columns.
		for (int index = 6, last = grid2.RootTable.Columns.Count - 1; index <= last; index++) {
			grid2.RootTable.Columns[index].AllowGroup = false;
		}
	}

	/// <summary>
	/// Group header rows get the configured font size. Only groups on the matching column have
	/// their caption replaced by the entry name, looked up from the KeyedValue key, and an image
	/// chosen by Category minus one. Header rows then stop at the record check below.
	/// </summary>
	private void OnFormattingRow(object sender, RowLoadEventArgs e)
	{
		var showImages = Session.Config.IsTimeAxis;
		object value;
		if (e.Row.RowType == RowType.GroupHeader) {
			var groupRow = e.Row;
			(groupRow.RowStyle ?? (groupRow.RowStyle = new GridEXFormatStyle())).FontSize = (float)Session.Config.LabelFontSize;
			if (e.Row.Group?.Column?.Key != "") {
				return;
			}

			value = e.Row.GroupValue;
			if (!(value is KeyedValue<string, int> groupKey) || !DiaryEntry.Instances.TryGetValue(groupKey.Key, out var entry)) {
				return;
			}

			e.Row.GroupCaption = entry.Name;
			if (showImages) {
				e.Row.GroupImage = groupImages.Images[((int)entry.Category) - 1];
			}
		}

		// This check protects the index arithmetic below, which assumes that the grid and the
		// table share one column layout, and it limits the rest of the method to record rows.
		if (grid2.RootTable.Columns.Count != dataTable.Columns.Count || e.Row.RowType != RowType.Record) {
			return;
		}

		var showColumnSeparation = Session.Config.TrendNextToValue;
		int decimalPlaces = AppSettings2.AppSettings.ViewsValueDecimalPlaces;
		if (showImages) {
			e.Row.Cells[2].Image = (e.Row.Cells[2].Value)?.ToString() == "" ? smallIcons[Session.Config.LabelFont] : largeIcons[Session.Config.LabelFont];
			e.Row.Cells[5].Image = IconItem.GetSignImage((e.Row.Cells[5].Value)?.ToString(), Session.Config.LabelFont, null);
		}

		var arrowColor = ColorValue.FromGrayLevel(100, 255);
		// The loop runs from 1, so 5+(index-1)*2+1 is the same 6+2p value cell, and the next cell
		// holds its PageValue.
		for (int index = 1, count = Session.Targets.Count; index <= count; index++) {
			var valueCell = e.Row.Cells[5 + (index - 1)*2 + 1];
			value = e.Row.Cells[5 + (index - 1)*2 + 2].Value;
			if (value is PageValue pageValue) {
				FormatCell(valueCell, pageValue, decimalPlaces, showColumnSeparation, showImages, false);
			}
		}

		var averageCell = e.Row.Cells[e.Row.Cells.Count - 2];
		value = e.Row.Cells[e.Row.Cells.Count - 1].Value;
		if (value is Triple<double> average) {
			if (showImages) {
				averageCell.Image = (Image)Session.Config.ValueFormat.GetBitmapByValue(average.Current, Session.Config.LabelFont, true);
			}

			// The text shows the current average, with an arrow derived from comparing the
			// Triple's values.
			averageCell.Text = TextFormatter.FormatDisplayNumber(average.Current, decimalPlaces, CoreUtilities.GetTrendArrow(average.CompareCurrent<double>()), false, false);
			if (Session.Config.ShowGridLines) {
				(averageCell.FormatStyle ?? (averageCell.FormatStyle = new())).BackColor = ColorValue.ToDrawingColor(MarketFormatting.CreateArrowShape(average.Current, arrowColor));
			}
		}
	}

	/// <summary>
	/// Only a cycle value cell holding a double qualifies. The method reads the hidden PageValue
	/// next to it and the hidden entry id, then shows a tooltip 10 pixels from the cell's top-left
	/// corner on screen. Any exception along the way returns false, so no highlight appears.
	/// </summary>
	protected override bool CanHighlightCell(GridEXCell previousCell, GridEXCell cell)
	{
		var key = cell?.Column.Key;
		if (key.IsEmpty()) {
			return false;
		}

		if (cell == null || !(cell.Value is double) || !key.StartsWithOrdinal("") || !key.EndsWithOrdinal("vB")) {
			return false;
		}

		try {
			object value;
			PageValue pageValue;
			if ((value = cell.Row.Cells[grid2.RootTable.Columns[key + ""]].Value) is PageValue) {
				pageValue = (PageValue)value;
			} else {
				return false;
			}

			if (!((value = cell.Row.Cells[grid2.RootTable.Columns[""]].Value) is int id) || !DiaryEntry.Instances.TryGetValue(id, out var entry)) {
				return false;
			}

			var location = PointConverter.OffsetXY(grid2.PointToScreen(PointConverter.GetTopLeft(grid2.GetCellBounds(cell.Row.Position, cell.Column))), 10);
			TipsHost.dau(pageValue, Session.Anchor.Date, entry, ChartHost2<int>.FromDrawingPoint(location), Session.Config.ValueFormat);
			return true;
		} catch {
			return false;
		}
	}

	/// <summary>
	/// Writes the toggle states into Session.Sheet and reapplies the grid defaults so that they
	/// take effect. toggleButton6 is not stored.
	/// </summary>
	private void SaveSheetOptions()
	{
		Session.Sheet.ShowTooltips = toggleButton1.Checked;
		Session.Sheet.Collapsed = toggleButton2.Checked;
		Session.Sheet.ShowLegend = toggleButton3.Checked;
		Session.Sheet.Animated = toggleButton7.Checked;
		Session.Sheet.ShowLabels = toggleButton4.Checked;
		Session.Sheet.ShowGrid = toggleButton5.Checked;
		ApplyGridDefaults();
	}

	/// <summary>
	/// Mirrors SaveSheetOptions in the other direction but does not reapply grid defaults; the
	/// constructor calls it before the grid is resumed.
	/// </summary>
	private void LoadSheetOptions()
	{
		toggleButton1.Checked = Session.Sheet.ShowTooltips;
		toggleButton2.Checked = Session.Sheet.Collapsed;
		toggleButton3.Checked = Session.Sheet.ShowLegend;
		toggleButton7.Checked = Session.Sheet.Animated;
		toggleButton4.Checked = Session.Sheet.ShowLabels;
		toggleButton5.Checked = Session.Sheet.ShowGrid;
	}

	protected override void SetStatusMessage(bool isReady, string message = null)
	{
		// The message label covers the grid only while the view is not ready.
		messageLabel.Visible = !isReady;
		messageLabel.Text = message ?? "";
	}

	private void OnOptionClick(object sender, EventArgs e)
	{
		SaveSheetOptions();
	}

	private void OnModeChanged(object sender, EventArgs e)
	{
		// Ignores selection changes made while loading, including those made during the reload
		// below.
		if (isLoading2 == (true)) {
			return;
		}

		// The selected item's Tag is converted to an int, with 0 when it cannot be.
		Session.Sheet.Depth = LegacyDataImporter.ToIntOrDefault(((ComboBoxItem)modeComboBox.Items[modeComboBox.SelectedIndex]).Tag, 0);
		FlushPending();
		// isLoading2 stays set around RaiseSourceChanged, so combo updates caused by the reload do
		// not trigger this handler again.
		isLoading2 = true;
		Session.CustomName = SelectedProfileName.FirstNonEmpty(EnumAttributes.GetDisplayName(ViewKind, null));
		RaiseSourceChanged();
		isLoading2 = false;
	}

	protected override void Dispose(bool disposing)
	{
		// The components container owns groupImages, so disposing it releases that image list.
		if (disposing && components != null) {
			components.Dispose();
		}

		base.Dispose(disposing);
	}

	/// <summary>
	/// Creates the toolbar, status bar, tooltip and message label and wires the grid and combo
	/// events. All seven toggles share OnOptionClick. The BeginInit and EndInit pairs on the grid
	/// and bars bracket the property setup.
	/// </summary>
	private void InitializeComponent()
	{
		components = new();
		var resources = new System.ComponentModel.ComponentResourceManager(typeof(SummaryView));
		groupImages = new(components);
		grid2.FormattingRow += OnFormattingRow;
		grid2.CurrentCellChanged += OnRowChanged;
		printDocument = new GridEXPrintDocument();
		toolBar = new Bar();
		optionsContainer = new ItemContainer();
		optionsLabel = new LabelItem();
		toggleButton1 = new ButtonItem();
		toggleButton1.Click += OnOptionClick;
		toggleButton2 = new ButtonItem();
		toggleButton2.Click += OnOptionClick;
		toggleButton3 = new ButtonItem();
		toggleButton3.Click += OnOptionClick;
		toggleButton4 = new ButtonItem();
		toggleButton4.Click += OnOptionClick;
		toggleButton5 = new ButtonItem();
		toggleButton5.Click += OnOptionClick;
		toggleButton6 = new ButtonItem();
		toggleButton6.Click += OnOptionClick;
		toggleButton7 = new ButtonItem();
		toggleButton7.Click += OnOptionClick;
		modeContainer = new ItemContainer();
		modeLabel = new LabelItem();
		modeComboBox = new ComboBoxItem();
		modeComboBox.SelectedIndexChanged += OnModeChanged;
		statusBar = new Bar();
		statusLabel = new LabelItem();
		superTooltip = new SuperTooltip();
		messageLabel = new LabelX();
		((System.ComponentModel.ISupportInitialize)grid2).BeginInit();
		((System.ComponentModel.ISupportInitialize)toolBar).BeginInit();
		((System.ComponentModel.ISupportInitialize)statusBar).BeginInit();
		SuspendLayout();
		groupImages.ImageStream = (ImageListStreamer)resources.GetObject("lib.folder_view.resources");
		ImagePlaceholders.Fill(groupImages, 2);
		groupImages.TransparentColor = Color.Transparent;
		groupImages.Images.SetKeyName(0, "");
		groupImages.Images.SetKeyName(1, "");
		grid2.Dock = DockStyle.Fill;
		grid2.EditorsControlStyle.ButtonAppearance = ButtonAppearance.Regular;
		grid2.Location = new Point(0, 30);
		grid2.Name = "h";
		grid2.TabIndex = 0;
		printDocument.GridEX = grid2;
		toolBar.AccessibleDescription = "";
		toolBar.AccessibleName = "";
		toolBar.AccessibleRole = AccessibleRole.ToolBar;
		toolBar.AntiAlias = true;
		toolBar.BackColor = Color.Transparent;
		toolBar.CanAutoHide = false;
		toolBar.CanCustomize = false;
		toolBar.CanDockBottom = false;
		toolBar.CanDockLeft = false;
		toolBar.CanDockRight = false;
		toolBar.CanUndock = false;
		toolBar.Dock = DockStyle.Top;
		toolBar.FadeEffect = true;
		toolBar.Font = new("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 204);
		toolBar.Items.AddRange(new BaseItem[] {
			optionsContainer,
			modeContainer
		});
		toolBar.Location = new Point(0, 0);
		toolBar.Name = "a";
		toolBar.PaddingBottom = 2;
		toolBar.PaddingLeft = 4;
		toolBar.PaddingTop = 4;
		toolBar.RoundCorners = false;
		toolBar.SingleLineColor = Color.Transparent;
		toolBar.Size = new Size(607, 30);
		toolBar.Stretch = true;
		toolBar.Style = eDotNetBarStyle.Office2007;
		toolBar.TabIndex = 1;
		toolBar.TabStop = false;
		toolBar.Text = "b";
		optionsContainer.BeginGroup = true;
		optionsContainer.Name = "c";
		optionsContainer.SubItems.AddRange(new BaseItem[] {
			optionsLabel,
			toggleButton1,
			toggleButton2,
			toggleButton3,
			toggleButton4,
			toggleButton5,
			toggleButton6,
			toggleButton7
		});
		optionsLabel.ForeColor = Color.FromArgb(22, 80, 149);
		optionsLabel.Name = "d";
		optionsLabel.PaddingLeft = 5;
		optionsLabel.PaddingRight = 5;
		optionsLabel.Text = "";
		toggleButton1.AutoCheckOnClick = true;
		toggleButton1.Image = (Image)resources.GetObject("lib.folder_view.disabled.resources");
		toggleButton1.Name = "e";
		toggleButton1.Text = "";
		toggleButton1.Tooltip = "";
		toggleButton2.AutoCheckOnClick = true;
		toggleButton2.Image = (Image)resources.GetObject("lib.folder_view.disabled.resources1");
		toggleButton2.Name = "f";
		toggleButton2.Text = "";
		toggleButton2.Tooltip = "";
		toggleButton3.AutoCheckOnClick = true;
		toggleButton3.Image = (Image)resources.GetObject("lib.folder_view.disabled.resources2");
		toggleButton3.Name = "g";
		toggleButton3.Text = "";
		toggleButton3.Tooltip = "";
		toggleButton4.AutoCheckOnClick = true;
		toggleButton4.Image = (Image)resources.GetObject("lib.folder_view.disabled.resources3");
		toggleButton4.Name = "h";
		toggleButton4.Text = "";
		toggleButton4.Tooltip = "";
		toggleButton4.Visible = false;
		toggleButton5.AutoCheckOnClick = true;
		toggleButton5.Image = (Image)resources.GetObject("lib.folder_view.disabled.resources4");
		toggleButton5.Name = "i";
		toggleButton5.Text = "";
		toggleButton5.Tooltip = "";
		toggleButton5.Visible = false;
		toggleButton6.AutoCheckOnClick = true;
		toggleButton6.Image = (Image)resources.GetObject("lib.folder_view.disabled.resources5");
		toggleButton6.Name = "j";
		toggleButton6.Text = "";
		toggleButton6.Tooltip = "";
		toggleButton7.AutoCheckOnClick = true;
		toggleButton7.Image = (Image)resources.GetObject("lib.folder_view.disabled.resources6");
		toggleButton7.Name = "k";
		toggleButton7.Text = "";
		toggleButton7.Tooltip = "";
		modeContainer.BeginGroup = true;
		modeContainer.Name = "l";
		modeContainer.SubItems.AddRange(new BaseItem[] {
			modeLabel,
			modeComboBox
		});
		modeLabel.ForeColor = Color.FromArgb(22, 80, 149);
		modeLabel.Name = "m";
		modeLabel.PaddingLeft = 5;
		modeLabel.PaddingRight = 5;
		modeLabel.Text = "";
		modeComboBox.Caption = ":";
		modeComboBox.ComboWidth = 150;
		modeComboBox.DropDownHeight = 106;
		modeComboBox.DropDownWidth = 150;
		modeComboBox.Name = "n";
		statusBar.AntiAlias = true;
		statusBar.BackColor = Color.Transparent;
		statusBar.BarType = eBarType.StatusBar;
		statusBar.CanAutoHide = false;
		statusBar.CanCustomize = false;
		statusBar.CanDockLeft = false;
		statusBar.CanDockRight = false;
		statusBar.CanDockTab = false;
		statusBar.CanDockTop = false;
		statusBar.CanReorderTabs = false;
		statusBar.CanUndock = false;
		statusBar.Dock = DockStyle.Bottom;
		statusBar.FadeEffect = true;
		statusBar.Items.AddRange(new BaseItem[] { statusLabel });
		statusBar.Location = new Point(0, 348);
		statusBar.Name = "o";
		statusBar.RoundCorners = false;
		statusBar.SingleLineColor = Color.Transparent;
		statusBar.Size = new Size(607, 19);
		statusBar.Stretch = true;
		statusBar.Style = eDotNetBarStyle.Office2007;
		statusBar.TabIndex = 2;
		statusBar.TabStop = false;
		statusBar.Text = "p";
		statusBar.Visible = false;
		statusLabel.Name = "q";
		statusLabel.Text = "";
		superTooltip.LicenseKey = ":-";
		superTooltip.TooltipDuration = 13;
		messageLabel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
		messageLabel.BackColor = Color.White;
		messageLabel.Location = new Point(138, 139);
		messageLabel.Name = "r";
		messageLabel.Size = new Size(305, 87);
		messageLabel.TabIndex = 3;
		messageLabel.TextAlignment = StringAlignment.Center;
		messageLabel.Visible = false;
		messageLabel.WordWrap = true;
		AutoScaleMode = AutoScaleMode.Font;
		BackColor = Color.FromArgb(165, 191, 225);
		Controls.Add(messageLabel);
		Controls.Add(grid2);
		Controls.Add(statusBar);
		Controls.Add(toolBar);
		Name = "";
		((System.ComponentModel.ISupportInitialize)grid2).EndInit();
		((System.ComponentModel.ISupportInitialize)toolBar).EndInit();
		((System.ComponentModel.ISupportInitialize)statusBar).EndInit();
		ResumeLayout(false);
	}

}
