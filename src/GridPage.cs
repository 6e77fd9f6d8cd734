/*
 * Shows every entry of every catalog table as one grid row, with columns for a local time, a
 * moment, one numeric value per cycle and the source name and id. RefreshData builds and binds the
 * table, and GridFormattingRow then styles each record, total, group header and group footer row.
 * The mouse, current-cell, tooltip and export code maps a grid row back to its entry through
 * GetEntry, which relies on rows keeping the order RefreshData added them. The isLoading2 and
 * isBuilding flags shared by these methods switch off event handling and row formatting while the
 * grid is being set up or rebound.
 */
using System.Linq;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.ComponentModel;
using System;
using System.Collections.Generic;
using System.Data;
using Janus.Windows.GridEX;
using BorderStyle = Janus.Windows.GridEX.BorderStyle;

internal partial class GridPage : GridExportBase {

	#region Construction

	/// <summary>
	/// Prv_InitializeComponent must run before the grid settings because it attaches the grid
	/// handlers and creates the image list and print document. isLoading2 is cleared last, so
	/// GridCurrentCellChanged and GetExportItems stay inert until setup is done.
	/// </summary>
	internal GridPage(
			SeriesCollection _Parent
			, Size? _Size = null)
			: base(_Parent, new GridEX(), Grade2.Standard, true, _Size) {

		Prv_InitializeComponent();
		grid2.ColumnAutoSizeMode = ColumnAutoSizeMode.None;
		grid2.TotalRowPosition = TotalRowPosition.BottomFixed;
		grid2.GroupTotals = GroupTotals.ExpandedGroups;
		grid2.CellToolTip = CellToolTip.CurrentCellOnly;
		grid2.CardHeaders = true;
		grid2.BorderStyle = Janus.Windows.GridEX.BorderStyle.Flat;
		grid2.FlatBorderColor = Color.FromArgb(167, 200, 236);
		FlushPending();
		grid2.ResumeLayout(performLayout: true);
		isLoading2 = false;
	}

	#endregion

	#region Overrides

	/// <summary>
	/// When CheckFilterText rejects the notation, neither the base action nor FlushPending runs.
	/// </summary>
	protected override void OnRunAction(string _Notation) {
		if (!CheckFilterText(_Notation)) return;
		base.OnRunAction(_Notation);
		FlushPending();
	}

	public override ItemKind ViewKind => ItemKind.GridPriceForm;

	/// <summary>
	/// The previous isLoading2 value is restored at the end rather than cleared, so a refresh
	/// started while loading leaves the page loading. Column layout is: 0 local time, 1 moment,
	/// then one double column per cycle, then source name and source id last; with 3 cycles that
	/// gives 7 columns, with name at 5 and id at 6.
	/// </summary>
	protected override void RefreshData() {
		bool oldBound = isLoading2;
		isLoading2 = true;
		isBuilding = true;
		DataTable dataTable = new DataTable(Strings.Lookup(""));
		dataTable.Columns.Add(Strings.Lookup(""), typeof(DateTime));
		dataTable.Columns.Add(Strings.Lookup(""), typeof(LocalMoment));
		// The cycles array is kept in a field because row formatting and print orientation later
		// index it as column minus 2.
		cycles = ((IEnumerable<Cycle2>)Session.Targets).ToArray();
		foreach (Cycle2 cycle in cycles) dataTable.Columns.Add(cycle.Name, typeof(double));
		dataTable.Columns.Add(Strings.Lookup(""), typeof(string));
		dataTable.Columns.Add(Strings.Lookup(""), typeof(int));
		bool tmpFl = Session.Config.ShowTrendArea;
		foreach (SeriesTable oQTrace in Session.Catalog.Tables) {
			foreach (EntryView item in oQTrace) {
				DataRow dataRow = dataTable.NewRow();
				dataRow[0] = MarketFormatting.ToLocalTime(item.CreatedAt);
				DataRow dataRow2 = dataRow;
				// With ShowTrendArea off, column 1 holds a default LocalMoment.
				dataRow2[1] = tmpFl ? new LocalMoment(item.CreatedAt) : default(LocalMoment);
				// Entry value i goes to column i + 2, so values line up with the cycle columns in
				// the order of Session.Targets.
				for (int index = 0; index < item.Count; index++) {
					PageValue ftm = item[index];
					dataRow[index + 2] = ftm;
				}
				dataRow[dataTable.Columns.Count - 2] = oQTrace.Source.Name;
				dataRow[dataTable.Columns.Count - 1] = oQTrace.Source.Id2;
				dataTable.Rows.Add(dataRow);
			}
		}
		// The total row is shown only when the session has more than one source.
		grid2.TotalRow = Session.HasMultipleSources ? InheritableBoolean.True : InheritableBoolean.False;
		grid2.DataSource = dataTable;
		grid2.RetrieveStructure();
		// The loop covers only the cycle columns, from 2 through Count - 3; with 7 columns i runs
		// 2, 3, 4 and reads cycles[0..2].
		for (int i = 2; i <= grid2.RootTable.Columns.Count - 3; i++) {
			Cycle2 headerCycle = cycles[i - 2];
			grid2.RootTable.Columns[i].HeaderToolTip = headerCycle.Label4;
		}
		grid2.GetTotalRow();
		isBuilding = false;
		// This runs after isBuilding is cleared, so any row formatting it triggers goes through
		// GridFormattingRow.
		ApplyGridDefaults();
		isLoading2 = oldBound;
	}

	/// <summary>
	/// i is the index of the last cycle column, three from the end. Any exception ends formatting
	/// of the row silently, leaving whatever styling was already applied.
	/// </summary>
	private void GridFormattingRow(object sender, RowLoadEventArgs e) {
		if (isBuilding) return;
		try {
			int digits = AppSettings2.AppSettings.ViewsValueDecimalPlaces;
			bool tmpFl = Session.Config.TrendNextToValue;
			bool dayImagesAvailable = Session.Config.IsTimeAxis;
			int num = Session.Config.LabelFontSize;
			int i = e.Row.Cells.Count - 3;
			if (e.Row.RowType == RowType.Record) {
				EntryView entry = GetEntry(e.Row, out SeriesTable table);
				for (int index = 0; index <= i; index++) {
					GridEXCell gridEXCell = e.Row.Cells[index];
					gridEXCell.FormatStyle = new GridEXFormatStyle()
					{
						FontSize = (float)num,
					};
					// Columns 0 and 1 get only the font size. Numeric cycle cells are formatted
					// from the entry's own PageValue at index - 2, not from the raw cell value.
					if (index > 1) {
						object value = gridEXCell.Value;
						if (value is double) {
							PageValue ftm = entry[index - 2];
							FormatCell(gridEXCell, ftm, digits, tmpFl, dayImagesAvailable, false);
						}
					}
				}
				// The name column image is picked from the category of the entry whose id is in
				// the last column: category 1 uses image 0. An id that cannot be read becomes 0.
				if (dayImagesAvailable) {
					if (e.Row.Cells[1].Value is LocalMoment mpbValue) {
						e.Row.Cells[1].Image = BitmapLoader.GetBitmap(mpbValue.Slot, Session.Config.LabelFont);
					}
					e.Row.Cells[e.Row.Cells.Count - 2].Image = entryImages.Images[(int)DiaryEntry.ById[LegacyDataImporter.ToIntOrDefault(e.Row.Cells[e.Row.Cells.Count - 1].Value, 0)].Category - 1];
				}
			} else if (e.Row.RowType == RowType.TotalRow) {
				GridEXCell firstCell = e.Row.Cells[0];
				GridEXFormatStyle firstStyle = firstCell.FormatStyle ?? (firstCell.FormatStyle = new GridEXFormatStyle());
				firstStyle.FontSize = (float)num;

				firstCell.Text = Strings.Lookup("");
				firstCell.ToolTipText = string.Concat(Strings.Lookup(""), Session.DefaultName);

				for (int column = 2; column <= i; column++) {
					Cycle2 cycle = cycles[column - 2];
					GridEXCell rmpb = e.Row.Cells[column];
					GridEXFormatStyle cellStyle = rmpb.FormatStyle ?? (rmpb.FormatStyle = new GridEXFormatStyle());
					cellStyle.FontSize = (float)num;

					// With two or more series, the first is averaged with the rest. A result of -1
					// gives pure red, 0 gives (127, 127, 0) and 1 gives pure green. The image
					// lookup gets the result as a percentage, so 0.42 is passed as 42.
					ValueSeries[] wsk = Session.Catalog.GetSeries(cycle);
					if (wsk.Length > 1) {
						double result = wsk[0].AverageWith(StringJoiner.SliceFrom(wsk, 1));
						if (Session.Config.ShowGridLines) {
							Color backColor = Color.FromArgb((int)(255.0 * (1.0 - (result + 1.0) / 2.0)), (int)(255.0 * (result + 1.0) / 2.0), 0);
							cellStyle.BackColor = backColor;
						}
						if (Session.Config.ShowPercentText) rmpb.Text = result.ToString("P0");
						if (Session.Config.IsTimeAxis) rmpb.Image = Session.Config.ValueFormat.GetBitmapByValue(result * 100.0, Session.Config.LabelFont, false);
					} else
						e.Row.Cells[column].Text = cycle.Name;
				}
			} else if (e.Row.RowType == RowType.GroupHeader) {
				// A group header is styled only when its group value is an int id that the catalog
				// resolves to a table; otherwise the row is left unchanged.
				if (!(e?.Row?.GroupValue is int itf) || !Session.Catalog.TryGetTable(itf, out SeriesTable avaPria)) return;
				e.Row.GroupCaption = avaPria.Source.Name;
				if (dayImagesAvailable) e.Row.GroupImage = entryImages.Images[(int)avaPria.Source.Category - 1];
				GridEXRow groupRow = e.Row;
				GridEXFormatStyle gridEXFormatStyle = groupRow.RowStyle ?? (groupRow.RowStyle = new GridEXFormatStyle());
				gridEXFormatStyle.FontSize = (float)num;
			} else {
				// A footer takes its source from the parent group's id. Each cycle cell's
				// aggregate, or 0.0 when it cannot be converted, is placed in all three value
				// slots of a PageValue built with that series' descriptor.
				if (e.Row.RowType != RowType.GroupFooter || !(e?.Row?.Parent?.GroupValue is int itm) || !Session.Catalog.TryGetTable(itm, out SeriesTable avaPrice)) return;
				e.Row.Cells[0].Text = avaPrice.Source.NormalizedTitle + Strings.Lookup("");
				for (int index = 2; index <= i; index++) {
					GridEXCell grEXCell1 = e.Row.Cells[index];
					grEXCell1.FormatStyle = new GridEXFormatStyle()
					{
						FontSize = (float)num,
					};
					ValueSeries ims = avaPrice.Series[index - 2];
					double vluCell = ValueConversions.ToDouble(grEXCell1.Value, 0.0);
					PageValue ftm = new PageValue(ims.Descriptor, vluCell, vluCell, vluCell);
					FormatCell(grEXCell1, ftm, digits, tmpFl, dayImagesAvailable, true);
				}
			}
		} catch { }
	}

	/// <summary>
	/// The iterator is lazy, so isLoading2 is checked when enumeration starts, not when the method
	/// is called. A failing or empty GetDataRows yields nothing; otherwise each row yields one cell
	/// per value of its entry.
	/// </summary>
	protected override IEnumerable<MeasurementCell> GetExportItems() {
		if (isLoading2) yield break;
		GridEXRow[] rows = null;
		try {
			rows = grid2.GetDataRows();
		} catch { }
		if (!(rows?.Length > 0)) yield break;
		foreach (GridEXRow row in rows) {
			EntryView entry = GetEntry(row, out SeriesTable table);
			foreach (PageValue value in entry) {
				yield return new MeasurementCell(value, entry.CreatedAt, table.Source, null);
			}
		}
	}

	protected override bool CanHighlightCell(GridEXCell oldCell, GridEXCell cell) {
		if (cell == null || !(cell.Value is double || cell.Value is LocalMoment)) return false;
		// The tip is anchored 10 units from the cell's top-left corner, converted to screen
		// coordinates.
		Point objectScreenLocation = PointConverter.Offset(grid2.PointToScreen(PointConverter.TopLeft(grid2.GetCellBounds(cell.Row.Position, cell.Column))), 10);
		object value = cell.Value;
		if (value is LocalMoment mpbValue) {
			TipsHost.ShowTip(mpbValue.ZoneName, mpbValue.FormatZoneLabel(), null, BitmapLoader.GetBitmap(mpbValue.Slot, FlagSet.TipIcon), objectScreenLocation, default(bool?), default(RgbColor?), true);
			return true;
		}
		EntryView value2 = GetEntry(cell.Row, out SeriesTable _Period);
		if (_Period == null) return false;
		// The entry value is picked by column index minus 2, the same mapping RefreshData used.
		TipsHost.ShowValueTip(value2[cell.Column.Index - 2], value2.CreatedAt, _Period.Source, ChartHost2<int>.FromPoint(objectScreenLocation), Session.Config.ValueFormat, Slot.Tip, FlagSet.TipIcon, false, false);
		return true;
	}

	#endregion

	#region Grid events

	/// <summary>
	/// The id and time are read from named columns. An id below 1 clears the value; otherwise the
	/// entry is paired with a single-point range at the row time converted back to UTC.
	/// </summary>
	private void GridCurrentCellChanged(object sender, EventArgs e) {
		if (isLoading2) return;
		try {
			GridEXRow gridEXRow = grid2.GetRow();
			if (gridEXRow == null) return;
			int num = ValueConversions.ToInt(gridEXRow.Cells[Strings.Lookup("")].Value, 0);
			DateTime mtime = MarketFormatting.ToUtcTime(ValueConversions.ToDateTime(gridEXRow.Cells[Strings.Lookup("")].Value, default(DateTime)));
			SetValue(num < 1 ? null : new ScopeStamp(DiaryEntry.ById[num], DateTimeRange.FromPoint(mtime)));
		} catch { }
	}

	private void GridMouseDown(object sender, MouseEventArgs e) {
		RowType? rowType = grid2.CurrentRow?.RowType;
		// Nothing happens unless the current row is a data record; any button other than the right
		// one shows help.
		if (!(rowType == RowType.Record)) return;
		try {
			if (e.Button == MouseButtons.Right) {
				// Only columns 1 through Count - 3 qualify, which is the moment column plus the
				// cycle columns. GetCellAtMenuPoint then drops column 1.
				if (grid2.HitTest(e.X, e.Y) == GridArea.Cell && grid2.ColumnFromPoint(e.X, e.Y).Index > 0 && grid2.ColumnFromPoint(e.X, e.Y).Index < grid2.RootTable.Columns.Count - 2) {
					menuPoint = e.Location;
					MeasurementCell avaPriceOfSaveTime = GetCellAtMenuPoint();
					if (avaPriceOfSaveTime == null) return;
					RaiseSelectionChanged(new ItemTarget(avaPriceOfSaveTime, PointConverter.ToChartPoint(grid2.PointToScreen(e.Location))));
				}
			} else ShowHelp();
		} catch { }
	}

	/// <summary>
	/// The row is the grid's current row, while the column comes from menuPoint stored by
	/// GridMouseDown.
	/// </summary>
	private MeasurementCell GetCellAtMenuPoint() {
		GridEXRow gridEXRow = grid2.GetRow();
		if (!(gridEXRow?.RowType == RowType.Record)) return null;
		EntryView period = GetEntry(gridEXRow, out SeriesTable table);
		GridEXColumn gridEXColumn = grid2.ColumnFromPoint(menuPoint.X, menuPoint.Y);
		if (gridEXColumn.Index < 2) return null;
		return new MeasurementCell(period[gridEXColumn.Index - 2], period.CreatedAt, table.Source, null);
	}

	/// <summary>
	/// RowIndex is split by EntriesPerTable: the quotient picks the table and the remainder picks
	/// the entry. With 5 entries per table, row 12 gives table 2, entry 2. This holds only while
	/// every table contributes exactly EntriesPerTable rows in catalog order.
	/// </summary>
	private EntryView GetEntry(GridEXRow rowIndex, out SeriesTable _Period) {
		int gridColumnsInPeriodsNo = Session.Catalog.EntriesPerTable;
		(int, int) tuple = int.DivRem(rowIndex.RowIndex, gridColumnsInPeriodsNo);
		int item = tuple.Item1;
		int item2 = tuple.Item2;
		_Period = Session.Catalog.Tables[item];
		return _Period[item2];
	}

	#endregion

	#region Export and printing

	internal override bool SupportsPreview => true;

	internal override void SaveCurrent() {
		base.SaveCurrent();
	}

	protected override bool SupportsImageExport => true;

	internal override void RunOptional() {
		base.RunOptional();
	}

	internal override bool HasOptionalAction => true;

	internal override bool SupportsPrinting => true;

	public override PrintDocument PrintableDocument {
		get {
			PrintDocument printDocument = this.printDocument;
			// Pages are portrait when there are more than 3 cycles, and landscape otherwise,
			// including before the first refresh when cycles is null.
			SetPageOrientation(printDocument, (cycles?.Length) > 3 ? ResizeCursor.Portrait : ResizeCursor.Landscape);
			return printDocument;
		}
	}

	#endregion

	#region Windows Forms Designer

	/// <summary>
	/// Releases the unmanaged resources used by the Form and optionally releases the managed resources.</summary>
	/// <param name="disposing"> true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
	protected override void Dispose(bool disposing) {
		if (disposing && components != null) components.Dispose();
		base.Dispose(disposing);
	}

	/// <summary>Metoda generowana przez serwis Microsoft Windows Forms Designer, NIE należy jej modyfikować za pomocą edytora kodu.</summary>
	private void Prv_InitializeComponent() {
		components = new System.ComponentModel.Container();
		ComponentResourceManager resources = new ComponentResourceManager(typeof(GridPage));
		entryImages = new ImageList(components);

		grid2.CurrentCellChanged += GridCurrentCellChanged;
		grid2.FormattingRow += GridFormattingRow;
		grid2.MouseDown += GridMouseDown;

		printDocument = new GridEXPrintDocument();
		((ISupportInitialize)(grid2)).BeginInit();
		SuspendLayout();
		// 
		// entryImages
		// 
		entryImages.ImageStream = (ImageListStreamer)resources.GetObject(Strings.Lookup(""));
		ImagePlaceholders.Fill(entryImages, 2);
		entryImages.TransparentColor = Color.Transparent;
		entryImages.Images.SetKeyName(0, Strings.Lookup(""));
		entryImages.Images.SetKeyName(1, Strings.Lookup(""));
		// 
		// grid2
		// 
		grid2.Dock = DockStyle.Fill;
		grid2.EditorsControlStyle.ButtonAppearance = ButtonAppearance.Regular;
		grid2.GroupByBoxVisible = false;
		grid2.Location = new Point(0, 0);
		grid2.Name = Strings.Lookup("");
		grid2.TabIndex = 0;
		// 
		// printDocument
		// 
		printDocument.GridEX = grid2;
		// 
		// GridPage
		// 
		AutoScaleMode = AutoScaleMode.Font;
		Controls.Add(grid2);
		Name = Strings.Lookup("");
		((ISupportInitialize)(grid2)).EndInit();
		ResumeLayout(false);
	}

	#endregion
}
