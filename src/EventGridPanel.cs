/*
 * Builds a read-only GridEX grid of timed events for the session's sources and targets, and
 * handles its row styling, selection, tooltips, printing and export. RefreshData builds a
 * twelve-column DataTable. AddPointEvents, AddRangeEvents, AddGroupRows and two inline loops fill
 * it, and each row stores a MeasurementCell tag plus an int type code from 1 to 4. FormatRow reads
 * that code back to choose colours and images, while GetExportItems, GetRowTag and
 * CanHighlightCell read the tag. suppressRefresh stays true until the constructor finishes, and
 * the icon dictionaries are static and shared by every instance.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using Janus.Windows.GridEX;
using Image = System.Drawing.Image;

internal class EventGridPanel : GridExportBase
{
	/// <summary>
	/// Set after the first LoadIcons call, even when resizing threw part way, so a failed load is
	/// not retried.
	/// </summary>
	private static bool imagesLoaded;

	/// <summary>
	/// Holds one resized copy of ImageResources2.Image16 per entry of BitmapLoader.IconSizes.
	/// FormatRow indexes it with Session.Config.LabelFont for activities whose IsCustomised is
	/// true.
	/// </summary>
	private static readonly Dictionary<FlagSet, Image> activeIcons;

	/// <summary>
	/// Holds resized copies of ImageResources2.Image03, used by FormatRow for activities that are
	/// not customised.
	/// </summary>
	private static readonly Dictionary<FlagSet, Image> inactiveIcons;

	/// <summary>
	/// Grid-relative point of the last right-click that raised a selection.
	/// </summary>
	private Point lastMouseLocation;

	private System.ComponentModel.IContainer components;

	private System.Windows.Forms.ImageList imageList;

	private GridEXPrintDocument printDocument;
	/// <summary>
	/// Keeps GetExportItems and HandleCurrentCellChanged idle until the constructor has finished
	/// wiring the grid.
	/// </summary>
	private bool suppressRefresh = true;

	private static void LoadIcons()
	{
		if (imagesLoaded)
		{
			return;
		}
		try
		{
			// Adds one entry per size. A repeated size would make Add throw, and the catch below
			// swallows that.
			foreach (FlagSet flags in BitmapLoader.IconSizes)
			{
				activeIcons.Add(flags, ImageOperations.ResizeToSize(ImageResources2.Image16, PointConverter.UnpackSize(flags), GraphicsSettings.FromInterpolationMode(System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic), default(ImageOptions), default(Mode2)));
				inactiveIcons.Add(flags, ImageOperations.ResizeToSize(ImageResources2.Image03, PointConverter.UnpackSize(flags), GraphicsSettings.FromInterpolationMode(System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic), default(ImageOptions), default(Mode2)));
			}
		}
		catch
		{
		}
		imagesLoaded = true;
	}

	/// <summary>
	/// Order matters here. Icons load before any row can be formatted, InitializeComponent wires
	/// the handlers before FlushPending runs, and suppressRefresh is cleared last.
	/// </summary>
	internal EventGridPanel(SeriesCollection collection, System.Nullable<System.Drawing.Size> size = default(System.Nullable<System.Drawing.Size>))
		: base(collection, new Janus.Windows.GridEX.GridEX(), default(Grade2), true, size)
	{
		LoadIcons();
		InitializeComponent();
		grid2.BorderStyle = (Janus.Windows.GridEX.BorderStyle)1;
		grid2.FlatBorderColor = System.Drawing.Color.FromArgb(167, 200, 236);
		// Overrides the false value set inside InitializeComponent.
		grid2.AllowColumnDrag = true;
		FlushPending();
		grid2.ResumeLayout(true);
		suppressRefresh = false;
	}

	/// <summary>
	/// One action name is handled here by calling FlushPending. Every other action goes to the base
	/// class.
	/// </summary>
	protected override void OnRunAlternateAction(string action)
	{
		if (action == Strings.Lookup("嵉"))
		{
			FlushPending();
		}
		else
		{
			base.OnRunAlternateAction(action);
		}
	}

	/// <summary>
	/// The matching action flushes and returns without calling ApplyGridDefaults. Other actions run
	/// in the base class and then reapply the grid defaults.
	/// </summary>
	protected override void OnRunAction(string action)
	{
		if (action == Strings.Lookup("孷"))
		{
			FlushPending();
			return;
		}
		base.OnRunAction(action);
		ApplyGridDefaults();
	}

	public override ItemKind ViewKind => (ItemKind)11;

	/// <summary>
	/// Rebuilds the whole table on each call and rebinds it. Type codes are 1 for point and range
	/// events, 2 for activity occurrences, 3 for dated moments and 4 for group rows.
	/// </summary>
	protected override void RefreshData()
	{
		System.Data.DataTable table = new System.Data.DataTable(Strings.Lookup("孷"));
		table.Columns.Add(Strings.Lookup("嬠"), typeof(System.DateTime));
		table.Columns.Add(Strings.Lookup("嬡"), typeof(System.DateTime));
		table.Columns.Add(Strings.Lookup("嬆"), typeof(string));
		table.Columns.Add(Strings.Lookup("嬕"), typeof(string));
		table.Columns.Add(Strings.Lookup("嬓"), typeof(string));
		table.Columns.Add(Strings.Lookup("嬔"), typeof(int));
		table.Columns.Add(Strings.Lookup("嬁"), typeof(string));
		table.Columns.Add(Strings.Lookup("嬊"), typeof(string));
		table.Columns.Add(Strings.Lookup("嬉"), typeof(int));
		table.Columns.Add(Strings.Lookup("嬈"), typeof(int));
		table.Columns.Add(Strings.Lookup("奓"), typeof(int));
		table.Columns.Add(Strings.Lookup("奂"), typeof(MeasurementCell));
		// The four point-event kinds are always added. The sections below each depend on their own
		// config flag.
		AddPointEvents(table, HalfCrossingTimes, Strings.Lookup("奋"), (ByteMask)16);
		AddPointEvents(table, ZeroCrossingTimes, Strings.Lookup("奄"), (ByteMask)1);
		AddPointEvents(table, LowThresholdTimes, Strings.Lookup("奍"), (ByteMask)64);
		AddPointEvents(table, HighThresholdTimes, Strings.Lookup("奌"), (ByteMask)4);
		if (Session.Config.ShowTrendLabels)
		{
			AddGroupRows(table);
		}
		if (Session.Config.ShowTrendMarkers)
		{
			AddRangeEvents(table, BelowWindows, Strings.Lookup("奏"), (ByteMask)14);
			AddRangeEvents(table, AboveWindows, Strings.Lookup("奎"), (ByteMask)224);
			AddRangeEvents(table, TroughWindows, Strings.Lookup("奉"), (ByteMask)131);
			AddRangeEvents(table, PeakWindows, Strings.Lookup("奈"), (ByteMask)56);
		}
		if (Session.Config.ShowTrendRange)
		{
			// Each block yields occurrences that deconstruct into an activity and its time range.
			// The block's Scope supplies the name and id columns.
			foreach (SourceCollection db in Session.BuildBlocks(null, DateTimeHelpers.Day, true))
			{
				foreach (ActivityOccurrence occurrence in db)
				{
					occurrence.Deconstruct(out Activity dsTgl, out DateTimeRange dsAdd);
					System.Data.DataRow dtRow = table.NewRow();
					// The marker appears only when TrendNextToValue is set, and it differs for
					// customised activities.
					string option = (Session.Config.TrendNextToValue ? (dsTgl.IsCustomised ? "⚡" : "✔") : "");
					MeasurementCell tag = new MeasurementCell(dsTgl, dsAdd, db.Scope, null);
					dtRow[Strings.Lookup("契")] = MarketFormatting.ToLocalTime(dsAdd.Start);
					dtRow[Strings.Lookup("奐")] = MarketFormatting.ToLocalTime(dsAdd.End);
					dtRow[Strings.Lookup("奭")] = dsTgl.Title ?? "";
					dtRow[Strings.Lookup("奤")] = tag.Label3 ?? "";
					dtRow[Strings.Lookup("奣")] = db.Scope.Name;
					dtRow[Strings.Lookup("奲")] = db.Scope.Id2;
					dtRow[Strings.Lookup("奯")] = (dsTgl.IsCustomised ? Strings.Lookup("") : Strings.Lookup(""));
					dtRow[Strings.Lookup("奰")] = $"{option} {dsTgl.StoredName}";
					dtRow[Strings.Lookup("奱")] = dsTgl.Id2;
					dtRow[Strings.Lookup("奾")] = -1;
					// Type code 2, which FormatRow uses to colour the row by its activity.
					dtRow[Strings.Lookup("奿")] = 2;
					dtRow[Strings.Lookup("奡")] = tag;
					table.Rows.Add(dtRow);
				}
			}
		}
		if (Session.Config.ShowTrendArea)
		{
			// Adds one row per source and filtered date, so 3 sources and 5 dates give 15 rows.
			// Start and end are the same moment.
			IReadOnlyList<LocalMoment> conds = MarketFormatting.GetFilteredDates(Session.Anchor);
			string option2 = (Session.Config.TrendNextToValue ? "⬤" : "");
			foreach (DiaryEntry gr3 in Session.Sources)
			{
				for (int k = 0; k <= conds.Count - 1; k++)
				{
					var row2 = table.NewRow();
					LocalMoment item = conds[k];
					MeasurementCell tag2 = new MeasurementCell(item, null, gr3, null);
					row2[Strings.Lookup("奢")] = MarketFormatting.ToLocalTime(item.Moment);
					row2[Strings.Lookup("奪")] = MarketFormatting.ToLocalTime(item.Moment);
					row2[Strings.Lookup("奫")] = EnumAttributes.GetDisplayName(item.Zone, null) + " " + option2;
					row2[Strings.Lookup("奴")] = item.ZoneAbbreviation;
					row2[Strings.Lookup("奵")] = gr3.Name;
					row2[Strings.Lookup("奶")] = gr3.Id2;
					row2[Strings.Lookup("奷")] = Strings.Lookup("");
					row2[Strings.Lookup("奸")] = option2 + Strings.Lookup("");
					row2[Strings.Lookup("她")] = -1;
					row2[Strings.Lookup("奺")] = -1;
					// Type code 3, which makes FormatRow fetch a bitmap by the range slot.
					row2[Strings.Lookup("奻")] = 3;
					row2[Strings.Lookup("奼")] = tag2;
					table.Rows.Add(row2);
				}
			}
		}
		grid2.DataSource = table;
		// RetrieveStructure regenerates the columns from the new table, so the per-column settings
		// below must be reapplied after every refresh.
		grid2.RetrieveStructure();
		grid2.RowHeaders = InheritableBoolean.False;
		GridEXTable grTmp = grid2.RootTable;
		grTmp.Columns.Cast<GridEXColumn>().ToList().ForEach(delegate(GridEXColumn column)
		{
			column.EditType = EditType.NoEdit;
		});
		grTmp.GroupMode = (GroupMode)1;
		// Hides the last eight columns, leaving four of the twelve visible, including the tag and
		// type columns.
		for (int j = 1; j <= 8; j++)
		{
			grTmp.Columns[grTmp.Columns.Count - j].Visible = false;
		}
		ApplyGridDefaults();
	}

	/// <summary>
	/// Calls getTimes for every source and target pair and adds one row per instant. The break
	/// skips the rest of an array at the first time after Session.Anchor.End, so arrays must be in
	/// ascending order. For example, times 9:00, 10:00 and 12:00 with an anchor end of 11:00 give
	/// two rows.
	/// </summary>
	private void AddPointEvents(System.Data.DataTable table, System.Func<DiaryEntry, Cycle2, System.DateTime[]> getTimes, string caption, ByteMask kind)
	{
		// The symbol depends on kind and is used only when TrendNextToValue is set. Unknown kinds
		// get an empty string.
		string source = ((!Session.Config.TrendNextToValue) ? "" : (kind switch
		{
			(ByteMask)4 => "▲", 
			(ByteMask)64 => "▼", 
			(ByteMask)16 => "✖", 
			(ByteMask)1 => "☯", 
			_ => "", 
		}));
		foreach (DiaryEntry gr2 in Session.Sources)
		{
			var dt = gr2.Date;
			foreach (Cycle2 ev4 in Session.Targets)
			{
				System.DateTime[] array = getTimes(gr2, ev4);
				foreach (System.DateTime dt2 in array)
				{
					if (dt2 > Session.Anchor.End)
					{
						break;
					}
					var row = table.NewRow();
					// The range is taken at the instant using the source's Date. Its current and
					// target values feed the timing text and are kept in the tag.
					var span = ev4.GetRange(dt2, dt, null);
					string timeLine = TextFormatter.DescribeTiming(ev4, dt2, gr2, span.CurrentValue, span.TargetValue);
					MeasurementCell item = new MeasurementCell(ev4, kind, DateTimeRange.FromPoint(dt2), gr2, span, timeLine);
					// Both time columns get the same instant because a point event has no
					// duration.
					row[Strings.Lookup("嵍")] = (row[Strings.Lookup("嵌")] = MarketFormatting.ToLocalTime(dt2));
					row[Strings.Lookup("媁")] = $"{ev4.Name} {caption}{Strings.Lookup("")}{source}";
					row[Strings.Lookup("嵏")] = timeLine;
					row[Strings.Lookup("嵂")] = gr2.Name;
					row[Strings.Lookup("嵃")] = gr2.Id2;
					// Mask 81 covers the bits of kinds 1, 16 and 64, so of the four kinds passed
					// in, only kind 4 takes the second lookup.
					row[Strings.Lookup("嵈")] = (FlagHelper.HasAnyFlags(kind, (ByteMask)81) ? Strings.Lookup("") : Strings.Lookup(""));
					row[Strings.Lookup("嵉")] = source + " " + caption + Strings.Lookup("");
					row[Strings.Lookup("媋")] = -1;
					row[Strings.Lookup("媌")] = ev4.Id2;
					// Type code 1, shared with range events.
					row[Strings.Lookup("媍")] = 1;
					row[Strings.Lookup("媎")] = item;
					table.Rows.Add(row);
				}
			}
		}
	}

	/// <summary>
	/// Same shape as AddPointEvents, but with one row per window. The break tests only the window
	/// start, so a window that begins before Anchor.End but ends after it is still listed.
	/// </summary>
	private void AddRangeEvents(System.Data.DataTable table, System.Func<DiaryEntry, Cycle2, DateTimeRange[]> getWindows, string caption, ByteMask kind)
	{
		string source = ((!Session.Config.TrendNextToValue) ? "" : (kind switch
		{
			(ByteMask)14 => "➕", 
			(ByteMask)224 => "➖", 
			(ByteMask)131 => "⬈", 
			(ByteMask)56 => "⬊", 
			_ => "", 
		}));
		foreach (DiaryEntry gr2 in Session.Sources)
		{
			foreach (Cycle2 ev4 in Session.Targets)
			{
				DateTimeRange[] array = getWindows(gr2, ev4);
				foreach (DateTimeRange dtcond in array)
				{
					var dt = dtcond.Start;
					if (dt > Session.Anchor.End)
					{
						break;
					}
					var row = table.NewRow();
					// Picks one of four describers by kind. Any other kind leaves the description
					// null.
					string cnt = ((kind == (ByteMask)14) ? TextFormatter.DescribeBelowWindow(ev4, MarketFormatting.ToLocalRange(dtcond), gr2) : ((kind != (ByteMask)224) ? ((kind != (ByteMask)131) ? ((kind == (ByteMask)56) ? TextFormatter.DescribePeakWindow(ev4, MarketFormatting.ToLocalRange(dtcond), gr2) : null) : TextFormatter.DescribeTroughWindow(ev4, MarketFormatting.ToLocalRange(dtcond), gr2)) : TextFormatter.DescribeAboveWindow(ev4, MarketFormatting.ToLocalRange(dtcond), gr2)));
					MeasurementCell item = new MeasurementCell(ev4, kind, dtcond, gr2, null, cnt);
					row[Strings.Lookup("媐")] = MarketFormatting.ToLocalTime(dtcond.Start);
					row[Strings.Lookup("媑")] = MarketFormatting.ToLocalTime(dtcond.End);
					row[Strings.Lookup("")] = $"{ev4.Name} {caption}{Strings.Lookup("")}{source}";
					row[Strings.Lookup("媔")] = cnt;
					row[Strings.Lookup("媕")] = gr2.Name;
					row[Strings.Lookup("媖")] = gr2.Id2;
					// Kinds 14 and 131 take the first lookup, and kinds 224 and 56 take the
					// second.
					row[Strings.Lookup("媗")] = ((kind == (ByteMask)14 || kind == (ByteMask)131) ? Strings.Lookup("") : Strings.Lookup(""));
					row[Strings.Lookup("媘")] = source + " " + caption + Strings.Lookup("");
					row[Strings.Lookup("媙")] = -1;
					row[Strings.Lookup("媚")] = ev4.Id2;
					row[Strings.Lookup("媛")] = 1;
					row[Strings.Lookup("媜")] = item;
					table.Rows.Add(row);
				}
			}
		}
	}

	/// <summary>
	/// FillTable invokes the delegate with the collection, a row and its cell. The delegate fills
	/// the columns from the cell's Scope and Group and sets type code 4.
	/// </summary>
	private void AddGroupRows(System.Data.DataTable table)
	{
		Session.FillTable(table, delegate(SeriesCollection busTgtTbl, System.Data.DataRow row, MeasurementCell cell)
		{
			DiaryEntry grTmp = cell.Scope;
			Quartet gsTmp = cell.Group;
			row[Strings.Lookup("媝")] = (row[Strings.Lookup("媞")] = MarketFormatting.ToLocalTime(cell.Date));
			row[Strings.Lookup("媟")] = (busTgtTbl.Config.ShowZeroLine ? (gsTmp.HeaderText + ": ") : "") + gsTmp.FormatDetail(4, busTgtTbl.Config.TrendNextToValue);
			row[Strings.Lookup("媠")] = cell.Label3;
			row[Strings.Lookup("娩")] = grTmp.Name;
			row[Strings.Lookup("娪")] = grTmp.Id2;
			row[Strings.Lookup("媡")] = (gsTmp.IsLow ? Strings.Lookup("") : Strings.Lookup(""));
			// The symbol is repeated Count times. Unflagged groups use AverageLabel, and other
			// groups use plus for a non-negative Average and minus for a negative one. For
			// example, Count 3 with Average -0.5 gives three minus signs before HeaderText.
			row[Strings.Lookup("娯")] = $"{StringExtensions.Repeat(gsTmp.IsUnflagged ? gsTmp.AverageLabel : ((!(gsTmp.Average < 0.0)) ? "➕" : "➖"), gsTmp.Count)} {gsTmp.HeaderText}";
			row[Strings.Lookup("娱")] = -1;
			row[Strings.Lookup("娲")] = -1;
			row[Strings.Lookup("娳")] = 4;
			row[Strings.Lookup("娨")] = cell;
		});
	}

	/// <summary>
	/// Runs for each row as the grid formats it. Record rows without a MeasurementCell tag keep
	/// their default look, and group rows get captions and images.
	/// </summary>
	private void FormatRow(object sender, Janus.Windows.GridEX.RowLoadEventArgs e)
	{
		try
		{
			var tgtRow = Session.Config.LabelFontSize;
			var useKnow = Session.Config.IsTimeAxis;
			var tgtAC = Session.Config.LabelFont;
			if (e.Row.RowType == RowType.Record)
			{
				if (!(e.Row.Cells[Strings.Lookup("娤")].Value is MeasurementCell value2))
				{
					return;
				}
				GridEXRow row = e.Row;
				GridEXFormatStyle rowStyle = row.RowStyle;
				if (rowStyle == null)
				{
					rowStyle = new GridEXFormatStyle();
					row.RowStyle = rowStyle;
				}
				rowStyle.FontSize = tgtRow;
				object value3 = e.Row.Cells[Strings.Lookup("娦")].Value;
				bool visSLB = Session.Config.ShowGridLines;
				GridEXCell cellSLB = e.Row.Cells[Strings.Lookup("娧")];
				GridEXFormatStyle fsSLB = cellSLB.FormatStyle;
				if (fsSLB == null)
				{
					GridEXFormatStyle obj = new GridEXFormatStyle();
					fsSLB = obj;
					cellSLB.FormatStyle = obj;
				}
				GridEXFormatStyle stySLB = fsSLB;
				// Branches on the type code. Code 1 colours by the unit and picks an image index
				// from Format. Code 2 colours by the activity and uses the static icons. Code 3
				// uses the range slot, and code 4 a tinted group bitmap.
				if (value3 is int tgtType)
				{
					if (tgtType != 1)
					{
						if (tgtType == 4)
						{
							Quartet group = value2.Group;
							if (useKnow)
							{
								cellSLB.Image = Session.Config.ValueFormat.GetTintedBitmap(group, tgtAC, visSLB);
							}
						}
						else if (tgtType == 2)
						{
							Activity activity = value2.Source;
							if (activity == null)
							{
								return;
							}
							if (visSLB)
							{
								stySLB.ForeColor = RgbColor.ToDrawingColor(activity.AdjustedColor);
							}
							if (useKnow)
							{
								cellSLB.Image = (value2.Source.IsCustomised ? activeIcons[tgtAC] : inactiveIcons[tgtAC]);
							}
						}
						else if (tgtType == 3 && useKnow)
						{
							cellSLB.Image = BitmapLoader.GetBitmap(value2.Range.Slot, Session.Config.LabelFont);
						}
					}
					else
					{
						Cycle2 unit = value2.Unit;
						if (unit == null)
						{
							return;
						}
						if (visSLB)
						{
							stySLB.ForeColor = RgbColor.ToDrawingColor(unit.AdjustedColor);
						}
						if (useKnow)
						{
							int num;
							// Paired range kinds share an index: 14 and 131 give 4, while 56 and
							// 224 give 2. Unlisted formats give -1 and leave the image unchanged.
							switch (value2.Format)
							{
							case (ByteMask)64:
								num = 1;
								break;
							case (ByteMask)4:
								num = 5;
								break;
							case (ByteMask)16:
								num = 0;
								break;
							case (ByteMask)1:
								num = 3;
								break;
							case (ByteMask)14:
							case (ByteMask)131:
								num = 4;
								break;
							case (ByteMask)56:
							case (ByteMask)224:
								num = 2;
								break;
							default:
								num = -1;
								break;
							}
							if (num > -1)
							{
								cellSLB.Image = Session.Config.ValueFormat.GetBitmapByIndex(num, tgtAC, false);
							}
						}
					}
				}
				// The status image in the first cell is applied only when ShowZeroLine is set.
				if (!Session.Config.ShowZeroLine)
				{
					return;
				}
				string status = e.Row.Cells[Strings.Lookup("媥")].Value?.ToString();
				if (status == Strings.Lookup("嫎"))
				{
					e.Row.Cells[0].Image = imageList.Images[0];
				}
				else if (status == Strings.Lookup("媣"))
				{
					e.Row.Cells[0].Image = imageList.Images[1];
				}
			}
			else if (e.Row.RowType == (RowType)2)
			{
				GridEXRow row = e.Row;
				GridEXFormatStyle rowStyle = row.RowStyle;
				if (rowStyle == null)
				{
					rowStyle = new GridEXFormatStyle();
					row.RowStyle = rowStyle;
				}
				rowStyle.FontSize = tgtRow;
				// Grouping by source id replaces the caption with the source name. The image index
				// is Category plus 1, so Category 1 uses image 2 and Category 2 uses image 3.
				if (e.Row.Group.Column.Key == Strings.Lookup("媧"))
				{
					if (e?.Row?.GroupValue is int grId && DiaryEntry.Instances.TryGetValue(grId, out var grInst))
					{
						e.Row.GroupCaption = grInst.Name;
						if (useKnow)
						{
							e.Row.GroupImage = imageList.Images[(int)grInst.Category - 1 + 2];
						}
					}
				}
				else if (e.Row.Group.Column.Key == Strings.Lookup("嫬"))
				{
					string groupValue = e.Row.GroupValue?.ToString();
					if (groupValue == Strings.Lookup("嫇"))
					{
						e.Row.GroupCaption = Strings.Lookup("媭");
						if (useKnow)
						{
							e.Row.GroupImage = imageList.Images[0];
						}
					}
					else if (groupValue == Strings.Lookup("媰"))
					{
						e.Row.GroupCaption = Strings.Lookup("媱");
						if (useKnow)
						{
							e.Row.GroupImage = imageList.Images[1];
						}
					}
				}
			}
		}
		catch
		{
		}
	}

	/// <summary>
	/// A lazy iterator that yields the tags of the grid's data rows in grid order and skips rows
	/// without one. It yields nothing during construction or when GetDataRows throws.
	/// </summary>
	protected override System.Collections.Generic.IEnumerable<MeasurementCell> GetExportItems()
	{
		if (suppressRefresh)
		{
			yield break;
		}
		GridEXRow[] rows = null;
		try
		{
			rows = grid2.GetDataRows();
		}
		catch
		{
		}
		if (rows == null || rows.Length <= 0)
		{
			yield break;
		}
		foreach (GridEXRow row in rows)
		{
			MeasurementCell item = GetRowTag(row);
			if (item != null)
			{
				yield return item;
			}
		}
	}

	/// <summary>
	/// Turns the current row into a ScopeStamp for SetValue. An id below 1, including a missing
	/// value converted to 0, sets null. An unknown id makes the Instances indexer throw, and the
	/// catch swallows it.
	/// </summary>
	private void HandleCurrentCellChanged(object sender, System.EventArgs e)
	{
		if (suppressRefresh)
		{
			return;
		}
		try
		{
			Janus.Windows.GridEX.GridEXRow row = grid2.GetRow();
			if (row == null)
			{
				return;
			}
			int id = ValueConversions.ToInt(row.Cells[Strings.Lookup("媴")].Value, 0);
			System.DateTime from = MarketFormatting.ToUtcTime(ValueConversions.ToDateTime(row.Cells[Strings.Lookup("媵")].Value, default(System.DateTime)));
			System.DateTime to = MarketFormatting.ToUtcTime(ValueConversions.ToDateTime(row.Cells[Strings.Lookup("媶")].Value, default(System.DateTime)));
			SetValue((id >= 1) ? new ScopeStamp(DiaryEntry.Instances[id], new DateTimeRange(from, to)) : null);
		}
		catch
		{
		}
	}

	/// <summary>
	/// Acts only when the current row is a record. A right-click on grid area 9 raises a selection
	/// at the screen point, and any other button calls ShowHelp.
	/// </summary>
	private void HandleMouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
	{
		if (grid2.CurrentRow?.RowType != RowType.Record)
		{
			return;
		}
		try
		{
			if (e.Button == System.Windows.Forms.MouseButtons.Right)
			{
				if (grid2.HitTest(e.X, e.Y) != (Janus.Windows.GridEX.GridArea)9)
				{
					return;
				}
				MeasurementCell target = GetRowTag();
				if (target != null)
				{
					lastMouseLocation = e.Location;
					RaiseSelectionChanged(new ItemTarget(target, PointConverter.AsPair(grid2.PointToScreen(e.Location))));
				}
			}
			else
			{
				ShowHelp();
			}
		}
		catch
		{
		}
	}

	/// <summary>
	/// Falls back to the current row when none is given. Returns null when there is no row, when it
	/// is not backed by a DataRowView, or when its tag value is not a MeasurementCell.
	/// </summary>
	private MeasurementCell GetRowTag(Janus.Windows.GridEX.GridEXRow row = null)
	{
		if ((row ?? grid2.GetRow())?.DataRow is System.Data.DataRowView view && view[Strings.Lookup("媷")] is MeasurementCell result)
		{
			return result;
		}
		return null;
	}

	/// <summary>
	/// Returns true only for a record cell in the tag column whose tooltip displayed. The tip is
	/// placed 10 pixels off the cell's top-left corner in screen coordinates.
	/// </summary>
	protected override bool CanHighlightCell(Janus.Windows.GridEX.GridEXCell previous, Janus.Windows.GridEX.GridEXCell cell)
	{
		switch (cell?.Row?.RowType)
		{
		case RowType.Record:
			if (cell?.Column.Key != Strings.Lookup("媷"))
			{
				return false;
			}
			MeasurementCell tag = GetRowTag(cell.Row);
			if (tag == null)
			{
				return false;
			}
			try
			{
				tag.ShowTip(PointConverter.AsPair(PointConverter.OffsetXY(grid2.PointToScreen(PointConverter.GetTopLeft(grid2.GetCellBounds(cell.Row.Position, cell.Column))), 10)), Session.Config.ValueFormat);
			}
			catch
			{
				return false;
			}
			return true;
		default:
			return false;
		}
	}

	internal override bool SupportsPreview => true;

	internal override bool SupportsPrinting => true;

	protected override bool SupportsImageExport => true;

	internal override bool HasOptionalAction => true;

	/// <summary>
	/// Chooses page orientation by whether the tag column is visible, then reconfigures the shared
	/// print document on every read.
	/// </summary>
	public override System.Drawing.Printing.PrintDocument PrintableDocument
	{
		get
		{
			bool tagVisible = grid2.RootTable?.Columns[Strings.Lookup("媷")]?.Visible == true;
			SetPageOrientation(printDocument, tagVisible ? (ResizeCursor)0 : (ResizeCursor)1);
			printDocument.ExpandFarColumn = false;
			printDocument.FitColumns = (FitColumnsMode)2;
			return printDocument;
		}
	}

	/// <summary>
	/// Disposes the container that owns imageList, then the base class.
	/// </summary>
	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	/// <summary>
	/// Wires the three grid handlers and creates imageList and printDocument. Grid settings are
	/// applied between BeginInit and EndInit and then layout resumes. imageList gets key names for
	/// its first four images, which FormatRow indexes directly.
	/// </summary>
	private void InitializeComponent()
	{
		System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EventGridPanel));
		components = new System.ComponentModel.Container();
		grid2.CurrentCellChanged += HandleCurrentCellChanged;
		grid2.FormattingRow += FormatRow;
		((System.Windows.Forms.Control)grid2).MouseDown += HandleMouseDown;
		imageList = new System.Windows.Forms.ImageList(components);
		printDocument = new Janus.Windows.GridEX.GridEXPrintDocument();
		((System.ComponentModel.ISupportInitialize)grid2).BeginInit();
		SuspendLayout();
		grid2.AllowColumnDrag = false;
		grid2.AllowEdit = InheritableBoolean.False;
		grid2.Dock = System.Windows.Forms.DockStyle.Fill;
		grid2.EditorsControlStyle.ButtonAppearance = (Janus.Windows.GridEX.ButtonAppearance)0;
		grid2.GroupByBoxVisible = false;
		grid2.Location = new System.Drawing.Point(0, 0);
		grid2.Name = Strings.Lookup("销");
		grid2.TabIndex = 1;
		imageList.ImageStream = (System.Windows.Forms.ImageListStreamer)resources.GetObject("imgLst.ImageStream");
		ImagePlaceholders.Fill(imageList, 4);
		imageList.TransparentColor = System.Drawing.Color.Transparent;
		imageList.Images.SetKeyName(0, Strings.Lookup("嫻"));
		imageList.Images.SetKeyName(1, Strings.Lookup("銉"));
		imageList.Images.SetKeyName(2, Strings.Lookup("鋩"));
		imageList.Images.SetKeyName(3, Strings.Lookup("鋞"));
		printDocument.GridEX = grid2;
		base.Controls.Add(grid2);
		base.Name = Strings.Lookup("孷");
		((System.ComponentModel.ISupportInitialize)grid2).EndInit();
		ResumeLayout(false);
	}

	/// <summary>
	/// Runs before any instance is created, so LoadIcons always finds both dictionaries allocated.
	/// </summary>
	static EventGridPanel()
	{
		imagesLoaded = false;
		activeIcons = new System.Collections.Generic.Dictionary<FlagSet, System.Drawing.Image>();
		inactiveIcons = new System.Collections.Generic.Dictionary<FlagSet, System.Drawing.Image>();
	}

	/// <summary>
	/// These eight helpers bind Session.Anchor and the entry's Date so the Add methods can take
	/// them as delegates. The range variants below also pass true.
	/// </summary>
	private System.DateTime[] HalfCrossingTimes(DiaryEntry entry, Cycle2 cycle)
	{
		return cycle.GetHalfCrossings(Session.Anchor, entry.Date);
	}

	private System.DateTime[] ZeroCrossingTimes(DiaryEntry entry, Cycle2 cycle)
	{
		return cycle.GetZeroCrossings(Session.Anchor, entry.Date);
	}

	private System.DateTime[] LowThresholdTimes(DiaryEntry entry, Cycle2 cycle)
	{
		return cycle.GetLowThresholdTimes(Session.Anchor, entry.Date);
	}

	private System.DateTime[] HighThresholdTimes(DiaryEntry entry, Cycle2 cycle)
	{
		return cycle.GetHighThresholdTimes(Session.Anchor, entry.Date);
	}

	private DateTimeRange[] BelowWindows(DiaryEntry entry, Cycle2 cycle)
	{
		return cycle.GetBelowWindows(Session.Anchor, entry.Date, true);
	}

	private DateTimeRange[] AboveWindows(DiaryEntry entry, Cycle2 cycle)
	{
		return cycle.GetAboveWindows(Session.Anchor, entry.Date, true);
	}

	private DateTimeRange[] TroughWindows(DiaryEntry entry, Cycle2 cycle)
	{
		return cycle.GetTroughWindows(Session.Anchor, entry.Date, true);
	}

	private DateTimeRange[] PeakWindows(DiaryEntry entry, Cycle2 cycle)
	{
		return cycle.GetPeakWindows(Session.Anchor, entry.Date, true);
	}
}
