/*
 * Builds a timeline of a session's data and keeps it in step with the user's view settings.
 * RefreshData flattens time slots, page values, activity ranges, measurements and cycle windows
 * into one DataTable with shared columns, binds it to the control and groups items by source (when
 * there are several) and by a sort-keyed value. One column holds a tag string naming each row's
 * kind. ApplyItemFormatting, the group-row handler, the hover handler and CreateCell all branch on
 * that tag to style items, caption groups, show tips and rebuild MeasurementCell objects. Clicks
 * and selection pass a ScopeStamp (source plus UTC range) to SetValue.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text.Json.Serialization;
using System.Windows.Forms;
using Janus.Windows.TimeLine;
using SaveFileDialog = System.Windows.Forms.SaveFileDialog;

internal partial class TimelineView : ExportableView
{
	/// <summary>
	/// Used as the grouping value for measurement rows, so items whose ratings normalise to the
	/// same ByteMask fall into one group; being a record struct, two keys with equal Kind compare
	/// equal.
	/// </summary>
	internal readonly record struct KindKey([property: JsonPropertyName("业؏ֳإ")] ByteMask Kind)
	{
		/// <summary>
		/// Builds the group label from a fixed prefix, a per-kind text and the flag sign symbol for
		/// Kind; a Kind outside the seven listed cases gets an empty middle text but still gets the
		/// prefix and symbol.
		/// </summary>
		public override string ToString()
		{
			string str;
			switch (Kind)
			{
			case ByteMask.Phase2:
				str = Strings.Lookup("垹#200ʅ派#250");
				break;
			case ByteMask.Phase6:
				str = Strings.Lookup("垞降浶#250");
				break;
			case ByteMask.Phases1And3:
				str = Strings.Lookup("谰響浼#248");
				break;
			case ByteMask.Phases5And7:
				str = Strings.Lookup("谙㠶浿#255");
				break;
			case ByteMask.Phase0:
				str = Strings.Lookup("瓠#13玏澟焠#225");
				break;
			case ByteMask.Phase4:
				str = Strings.Lookup("猹#254犲猲猊献犍犐 猔犐猏 犹狸猰狼 猯猱狷猤猲犐 狹狲猰猜犲猍猌猹猊猔犆犍犆犆犐#244");
				break;
			case ByteMask.Phases0And4:
				str = Strings.Lookup("狹猲猰猜犲猍猌狹犍犐 猏犐#8207澟瓼澲澚澤澪灁灏灁#246");
				break;
			default:
				str = "";
				break;
			}
			return $"{Strings.Lookup("выдлущףك#12527ޔऄࠒখӾȻ香桝")}{str} {MarketFormatting.GetFlagSignSymbol(Kind)}";
		}
	}

	/// <summary>
	/// The dialog is one static instance shared by every view, so its title and file name are
	/// rewritten on each read to match the current view before it is shown.
	/// </summary>
	protected SaveFileDialog SaveDialog
	{
		get
		{
			saveFileDialog.Title = Strings.Lookup("Учасники протипожежних формувань. выдлщףك") + StateText;
			saveFileDialog.FileName = DefaultFileName;
			return saveFileDialog;
		}
	}

	/// <summary>
	/// Guarded by isInitialized so the first load formats items once; later refreshes format from
	/// RefreshData instead, which checks the same flag.
	/// </summary>
	private void OnInitialLoad(object sender, EventArgs e)
	{
		if (isInitialized)
		{
			return;
		}
		ApplyItemFormatting();
		isInitialized = true;
	}

	/// <summary>
	/// Any action only reapplies item formatting; the table is not rebuilt here.
	/// </summary>
	protected override void OnRunAction(string action)
	{
		ApplyItemFormatting();
	}

	/// <summary>
	/// The alternate action does not touch the timeline; it only calls FlushPending.
	/// </summary>
	protected override void OnRunAlternateAction(string action)
	{
		FlushPending();
	}

	/// <summary>
	/// Both branches keep the solid style; only GridLines changes, so the style is always solid
	/// whichever way the HideGridLines setting goes.
	/// </summary>
	private void ApplyGridLines()
	{
		if (Session.Config.HideGridLines)
		{
			timeline.GridLines = GridLines.None;
			timeline.GridLineStyle = GridLineStyle.Solid;
		}
		else
		{
			timeline.GridLines = GridLines.Both;
			timeline.GridLineStyle = GridLineStyle.Solid;
		}
	}

	/// <summary>
	/// The setter stores the tiers and pushes them to the control at once; RefreshData also
	/// reapplies the stored value, because rebinding the control could otherwise leave it out of
	/// step.
	/// </summary>
	internal TimescaleTiers TierSetting
	{
		get
		{
			return timescaleTiers;
		}
		set
		{
			timescaleTiers = value;
			timeline.TimescaleTiers = value;
		}
	}

	public override ItemKind ViewKind => ItemKind.Timeline;

	/// <summary>
	/// Rebuilds the whole table from the session on every call: the date window and tier intervals
	/// are set first, then rows are added kind by kind, then the table is bound, fields and groups
	/// are recreated, and items are formatted if the first load has already run.
	/// </summary>
	protected override void RefreshData()
	{
		// Unbinding first lets the control drop its old items before its dates, tiers and fields
		// change under them.
		timeline.DataSource = null;
		timeline.TimescaleTiers = TierSetting;
		// The order of the two assignments keeps the window valid at every step: when the new
		// start is at or past the current maximum, MaxDate moves first so MinDate never goes above
		// it; when the new end is at or before the current minimum, MinDate moves first.
		if (Session.Anchor.Start >= timeline.MaxDate)
		{
			timeline.MaxDate = Session.Anchor.End;
			timeline.MinDate = Session.Anchor.Start;
		}
		else if (Session.Anchor.End <= timeline.MinDate)
		{
			timeline.MinDate = Session.Anchor.Start;
			timeline.MaxDate = Session.Anchor.End;
		}
		else
		{
			timeline.MinDate = Session.Anchor.Start;
			timeline.MaxDate = Session.Anchor.End;
		}
		// Picks tier units from the session step: a 6-hour step gives hours/days/months, a
		// 30-minute or exactly 1-hour step gives minutes/hours/days, and a step of 24 hours or
		// more gives days/months/years.
		double totalHours = Session.Step.TotalHours;
		double num = totalHours;
		if (num < 24.0)
		{
			if (num > 1.0)
			{
				timeline.BottomTier.Interval = TimeLineInterval.Hours;
				timeline.MiddleTier.Interval = TimeLineInterval.Days;
				timeline.TopTier.Interval = TimeLineInterval.Months;
			}
			else if (totalHours <= 1.0)
			{
				timeline.BottomTier.Interval = TimeLineInterval.Minutes;
				timeline.MiddleTier.Interval = TimeLineInterval.Hours;
				timeline.TopTier.Interval = TimeLineInterval.Days;
			}
		}
		else
		{
			timeline.BottomTier.Interval = TimeLineInterval.Days;
			timeline.MiddleTier.Interval = TimeLineInterval.Months;
			timeline.TopTier.Interval = TimeLineInterval.Years;
		}
		// When set, value texts include the unit; AddCycleWindowRows uses the same setting to
		// append an arrow symbol.
		bool useSymbols = Session.Config.TrendNextToValue;
		// The twelve columns hold, in order: an id, start and end times, a KeyedValue used for
		// grouping and sorting, item text, the kind tag, the source object and its id, a payload
		// object, a value text used for tooltips, a description, and a secondary id.
		DataTable dataTable = new DataTable(Strings.Lookup("Учасники повіткового оповіщення"));
		dataTable.Columns.Add("ID", typeof(int));
		dataTable.Columns.Add(Strings.Lookup("Алятс#360"), typeof(DateTime));
		dataTable.Columns.Add(Strings.Lookup("Алятс#428"), typeof(DateTime));
		dataTable.Columns.Add(Strings.Lookup("Алятс#492"), typeof(KeyedValue<object, int>));
		dataTable.Columns.Add(Strings.Lookup("Оअकۋ"), typeof(string));
		dataTable.Columns.Add(Strings.Lookup("Группам#68"), typeof(string));
		dataTable.Columns.Add(Strings.Lookup("Группам#151"), typeof(object));
		dataTable.Columns.Add(Strings.Lookup("Группам#225"), typeof(int));
		dataTable.Columns.Add(Strings.Lookup("Атрібутский#2768"), typeof(object));
		dataTable.Columns.Add(Strings.Lookup("Атрібуткаضص"), typeof(string));
		dataTable.Columns.Add(Strings.Lookup("АтрібуткаᜈӦإ"), typeof(string));
		dataTable.Columns.Add(Strings.Lookup("Группам#302"), typeof(int));
		// Running id for time-slot, page-value and activity rows; measurement and cycle-window
		// rows write 0 instead.
		int num2 = 0;
		int viewsValueDecimalPlaces = AppSettings2.AppSettings.ViewsValueDecimalPlaces;
		// Adds one zero-length time-slot row per source for each step from Anchor.Start; the loop
		// runs PageCount + 1 times, so a PageCount of 3 gives steps 0 to 3.
		if (Session.Config.ShowTrendArea)
		{
			foreach (DiaryEntry item in Session.Sources)
			{
				for (int i = 0; i <= Session.PageCount; i++)
				{
					// Example: a start of 00:00 with a 6-hour step gives 00:00, 06:00, 12:00 and
					// 18:00 for i = 0 to 3.
					DateTime value = Session.Anchor.Start + Session.Step * (double)i;
					LocalMoment moment = new LocalMoment(value);
					DataRow dataRow = dataTable.NewRow();
					dataRow["ID"] = ++num2;
					dataRow[Strings.Lookup("Алятс#360")] = MarketFormatting.ToLocalTime(value);
					dataRow[Strings.Lookup("Алятс#428")] = MarketFormatting.ToLocalTime(value);
					// All time-slot rows share the same string value and sort key 0, so they form
					// one group that sorts ahead of every other group.
					dataRow[Strings.Lookup("Алятс#492")] = new KeyedValue<object, int>(Strings.Lookup("ޔåࠓ#512"), 0);
					dataRow[Strings.Lookup("Оअकۋ")] = "";
					dataRow[Strings.Lookup("Группам#68")] = Strings.Lookup("$ԇ᜞؜թ");
					dataRow[Strings.Lookup("Группам#151")] = item;
					dataRow[Strings.Lookup("Группам#225")] = item.Id2;
					dataRow[Strings.Lookup("Атрібутский#2768")] = moment;
					dataRow[Strings.Lookup("Атрібуткаضص")] = "";
					dataRow[Strings.Lookup("АтрібуткаᜈӦإ")] = moment.FormatZoneLabel();
					dataRow[Strings.Lookup("Группам#302")] = (int)moment.Zone;
					dataTable.Rows.Add(dataRow);
				}
			}
		}
		// Adds one zero-length row per page value, placed at the entry's creation time and
		// attributed to the table's source.
		foreach (SeriesTable item2 in Session.Catalog.SeriesTables)
		{
			foreach (EntryView item3 in item2)
			{
				foreach (PageValue item4 in item3)
				{
					DataRow dataRow2 = dataTable.NewRow();
					dataRow2["ID"] = ++num2;
					// Start and end get the same local time, so each page value is a point item.
					dataRow2[Strings.Lookup("Алятс#360")] = (dataRow2[Strings.Lookup("Алятс#428")] = MarketFormatting.ToLocalTime(item3.CreatedAt));
					dataRow2[Strings.Lookup("Группам#68")] = Strings.Lookup("55Ԫऩڪଫڨ懇");
					dataRow2[Strings.Lookup("Группам#151")] = item2.Source;
					dataRow2[Strings.Lookup("Группам#225")] = item2.Source.Id2;
					// Sort key 1000 + Id2 * 10 puts page groups after activity groups; a page with
					// Id2 3 gets 1030.
					dataRow2[Strings.Lookup("Алятс#492")] = new KeyedValue<object, int>(item4.Page, 1000 + item4.Page.Id2 * 10);
					dataRow2[Strings.Lookup("Оअकۋ")] = EnumAttributes.GetDisplayName<Level4>(item4.Page.Kind, null);
					dataRow2[Strings.Lookup("Атрібутский#2768")] = item4;
					dataRow2[Strings.Lookup("Атрібуткаضص")] = TextFormatter.FormatValue(item4.CurrentValue, viewsValueDecimalPlaces, useSymbols ? item4.Unit : null, false, false);
					dataRow2[Strings.Lookup("АтрібуткаᜈӦإ")] = item4.FormattedPage;
					dataRow2[Strings.Lookup("Группам#302")] = item4.Page.Id2;
					dataTable.Rows.Add(dataRow2);
				}
			}
		}
		// Source blocks are built once and cached on the catalog; later refreshes and the
		// group-row handler reuse the cached array.
		if (Session.Config.ShowTrendRange)
		{
			ChartAxisState catalog = Session.Catalog;
			// If SourceBlocks is null it is built and stored in one expression, so the array is
			// never null from here on.
			SourceCollection[] array = catalog.SourceBlocks ?? (catalog.SourceBlocks = Session.BuildBlocks(null, null, true));
			foreach (SourceCollection block in array)
			{
				foreach (ActivityOccurrence item5 in block)
				{
					// Each occurrence splits into its activity and its time range; the range
					// becomes the row's start and end and also its payload.
					item5.Deconstruct(out var activity, out var range);
					DataRow dataRow3 = dataTable.NewRow();
					dataRow3["ID"] = ++num2;
					dataRow3[Strings.Lookup("Алятс#360")] = MarketFormatting.ToLocalTime(range.Start);
					dataRow3[Strings.Lookup("Алятс#428")] = MarketFormatting.ToLocalTime(range.End);
					// Sort key 1 + Id2 keeps activity groups after the time-slot group (key 0); an
					// activity with Id2 5 gets 6.
					dataRow3[Strings.Lookup("Алятс#492")] = new KeyedValue<object, int>(activity, 1 + activity.Id2);
					dataRow3[Strings.Lookup("Оअकۋ")] = activity.StoredName;
					dataRow3[Strings.Lookup("Группам#68")] = Strings.Lookup("$ԈጲᜬҴؼ癒");
					dataRow3[Strings.Lookup("Группам#151")] = block.Scope;
					dataRow3[Strings.Lookup("Группам#225")] = block.Scope.Id2;
					dataRow3[Strings.Lookup("Атрібутский#2768")] = range;
					dataRow3[Strings.Lookup("Атрібуткаضص")] = activity.Title;
					dataRow3[Strings.Lookup("АтрібуткаᜈӦإ")] = activity.RenderSummary(range, block.Scope);
					dataRow3[Strings.Lookup("Группам#302")] = activity.Id2;
					dataTable.Rows.Add(dataRow3);
				}
			}
		}
		// Measurement and cycle-window rows are added last, after the fixed kinds above.
		if (Session.Config.ShowTrendLabels)
		{
			AddMeasurementRows(dataTable);
		}
		// Four passes, one per window kind; each lambda asks the cycle for that kind of window
		// within the anchor range for the entry's date.
		if (Session.Config.ShowTrendMarkers)
		{
			AddCycleWindowRows(dataTable, (DiaryEntry entry, Cycle2 cycle) => cycle.GetBelowWindows(Session.Anchor, entry.Date, true), Strings.Lookup("$؝"), ByteMask.Below);
			AddCycleWindowRows(dataTable, (DiaryEntry entry, Cycle2 cycle) => cycle.GetAboveWindows(Session.Anchor, entry.Date, true), Strings.Lookup("䖬#8203;ᗿ梲"), ByteMask.Above);
			AddCycleWindowRows(dataTable, (DiaryEntry entry, Cycle2 cycle) => cycle.GetTroughWindows(Session.Anchor, entry.Date, true), Strings.Lookup("ݞ᜾爐ࠔᄎ#8205;"), ByteMask.Trough);
			AddCycleWindowRows(dataTable, (DiaryEntry entry, Cycle2 cycle) => cycle.GetPeakWindows(Session.Anchor, entry.Date, true), Strings.Lookup("ࠐᵧ#8205;嗀"), ByteMask.Peak);
		}
		// Binding happens only after all rows are added, and the member names must match the
		// column names above.
		timeline.DataSource = dataTable;
		timeline.StartTimeMember = Strings.Lookup("Алятс#360");
		timeline.EndTimeMember = Strings.Lookup("Алятс#428");
		timeline.TextMember = Strings.Lookup("Оअकۋ");
		timeline.Fields.Clear();
		// Field order matters: Fields[0] is the source column and Fields[3] the KeyedValue column,
		// both used for grouping below.
		timeline.Fields.Add(new TimeLineField(Strings.Lookup("Группам#151"))
		{
			DefaultGroupFormatMode = FormatMode.InlineAndRows
		});
		// The field key set here is how formatting code fetches a row's payload with GetValue.
		timeline.Fields.Add(new TimeLineField(Strings.Lookup("Атрібутский#2768"))
		{
			Key = Strings.Lookup("Алиытанዸჸ047“#922"),
			DataMemberMapping = DataMemberMapping.Text
		});
		// This key is what ApplyItemFormatting reads to set each item's tooltip.
		timeline.Fields.Add(new TimeLineField(Strings.Lookup("Атрібуткаضص"))
		{
			Key = Strings.Lookup("Атрібутское#365چ#774"),
			DataMemberMapping = DataMemberMapping.Text
		});
		// Groups are ordered by the integer sort key only, not by the value, which gives the order
		// time slots, activities, pages and cycles, then measurements.
		timeline.Fields.Add(new TimeLineField(Strings.Lookup("Алятс#492"))
		{
			Key = Strings.Lookup("Группам#151ݨ#2778Հଛ१̮"),
			CompareTarget = FieldCompareTarget.None,
			DataMemberMapping = DataMemberMapping.Text,
			GroupComparer = new DelegateComparer<KeyedValue<object, int>>((KeyedValue<object, int> left, KeyedValue<object, int> right) => left.Key.CompareTo(right.Key))
		});
		timeline.Fields.Add(new TimeLineField(Strings.Lookup("Группам#68")));
		timeline.Fields.Add(new TimeLineField(Strings.Lookup("АтрібуткаᜈӦإ"))
		{
			Key = Strings.Lookup("АтрібуткаӾॆن#1246৴#645$"),
			DataMemberMapping = DataMemberMapping.Text
		});
		timeline.Fields.Add(new TimeLineField(Strings.Lookup("Группам#302"))
		{
			Key = Strings.Lookup("Группам#300ऻ＞"),
			DataMemberMapping = DataMemberMapping.Text
		});
		// Groups are rebuilt each time, so turning multiple sources on or off changes the nesting.
		timeline.Groups.Clear();
		// With several sources items nest first by source, then by keyed value; with one source
		// only the keyed-value level exists, and the group-row handler uses FirstSource in that
		// case.
		if (Session.HasMultipleSources)
		{
			timeline.Groups.Add(new TimeLineGroup(timeline.Fields[0])
			{
				Key = Strings.Lookup("Группам#220")
			});
		}
		// The group key strings set here and above are what OnFormattingGroupRow checks to tell
		// the two levels apart.
		timeline.Groups.Add(new TimeLineGroup(timeline.Fields[3])
		{
			Key = Strings.Lookup("Группам#297")
		});
		// Before the first load, formatting is left to OnInitialLoad.
		if (isInitialized)
		{
			ApplyItemFormatting();
		}
	}

	/// <summary>
	/// Adds one row per window for every source and target cycle pair; the getWindows delegate
	/// picks the window kind and mask picks the symbol and description.
	/// </summary>
	private void AddCycleWindowRows(DataTable table, Func<DiaryEntry, Cycle2, DateTimeRange[]> getWindows, string label, ByteMask mask)
	{
		TimeSpan timeSpan;
		// Reads the bottom tier set by RefreshData, so this must run after the tier intervals are
		// assigned.
		switch (timeline.BottomTier.Interval)
		{
		case TimeLineInterval.Hours:
			timeSpan = DateTimeHelpers.Hour;
			break;
		case TimeLineInterval.Minutes:
			timeSpan = DateTimeHelpers.Minute;
			break;
		default:
			timeSpan = DateTimeHelpers.Day;
			break;
		}
		// A tenth of the bottom tier unit is cut from each window's end, so adjacent windows do
		// not touch; with an hour tier that is 6 minutes.
		TimeSpan timeSpan2 = timeSpan / 10.0;
		string arg;
		// An arrow symbol is appended only when the next-to-value setting is on; masks other than
		// the four handled give an empty symbol.
		if (Session.Config.TrendNextToValue)
		{
			string text;
			switch (mask)
			{
			case ByteMask.Below:
				text = "➕";
				break;
			case ByteMask.Above:
				text = "➖";
				break;
			case ByteMask.Trough:
				text = "⬈";
				break;
			case ByteMask.Peak:
				text = "⬊";
				break;
			default:
				text = "";
				break;
			}
			arg = text;
		}
		else
		{
			arg = "";
		}
		string text2 = arg;
		foreach (DiaryEntry item in Session.Sources)
		{
			foreach (Cycle2 item2 in Session.Targets)
			{
				DateTimeRange[] array = getWindows(item, item2);
				foreach (DateTimeRange range in array)
				{
					DateTime start = range.Start;
					DateTimeRange anchor = Session.Anchor;
					// Stops reading this pair's windows at the first one that starts after the
					// anchor end; any later entries in the array are not added.
					if (start > anchor.End)
					{
						break;
					}
					DataRow dataRow = table.NewRow();
					string text3;
					switch (mask)
					{
					case ByteMask.Below:
						text3 = TextFormatter.DescribeBelow(item2, MarketFormatting.ToLocalRange(range), item);
						break;
					case ByteMask.Above:
						text3 = TextFormatter.DescribeAbove(item2, MarketFormatting.ToLocalRange(range), item);
						break;
					case ByteMask.Trough:
						text3 = TextFormatter.DescribeTrough(item2, MarketFormatting.ToLocalRange(range), item);
						break;
					case ByteMask.Peak:
						text3 = TextFormatter.DescribePeak(item2, MarketFormatting.ToLocalRange(range), item);
						break;
					default:
						text3 = null;
						break;
					}
					string text4 = text3;
					// The cell built here is stored as the row payload, so CreateCell and the
					// hover tip return this same instance instead of a new one.
					MeasurementCell cell = new MeasurementCell(item2, mask, range, item, null, text4);
					dataRow["ID"] = 0;
					dataRow[Strings.Lookup("Алятс#360")] = MarketFormatting.ToLocalTime(range.Start);
					// The end is shifted back by the tenth-unit gap, so GetRange and any
					// ScopeStamp built from this row carry the shortened end.
					dataRow[Strings.Lookup("Алятс#428")] = MarketFormatting.ToLocalTime(range.End) - timeSpan2;
					// Uses the same 1000 + Id2 * 10 key as page rows, so a cycle's windows share a
					// sort position with its series.
					dataRow[Strings.Lookup("Алятс#492")] = new KeyedValue<object, int>(item2, 1000 + item2.Id2 * 10);
					dataRow[Strings.Lookup("Оअकۋ")] = EnumAttributes.GetDisplayName<Level4>(item2.Kind, null);
					dataRow[Strings.Lookup("Группам#68")] = Strings.Lookup("¶ߺ؜铌");
					dataRow[Strings.Lookup("Группам#151")] = item;
					dataRow[Strings.Lookup("Группам#225")] = item.Id2;
					dataRow[Strings.Lookup("Атрібутский#2768")] = cell;
					// Tooltip text is the cycle name, the window label, a separator and the
					// optional arrow.
					dataRow[Strings.Lookup("Атрібуткаضص")] = item2.Name + " " + label + Strings.Lookup("ᄬ##3923") + text2;
					dataRow[Strings.Lookup("АтрібуткаᜈӦإ")] = text4;
					dataRow[Strings.Lookup("Группам#302")] = item2.Id2;
					table.Rows.Add(dataRow);
				}
			}
		}
	}

	/// <summary>
	/// Clears measurementCells and refills it with every cell passed to the delegate;
	/// OnFormattingGroupRow later counts from this list, so it must be rebuilt with the table.
	/// </summary>
	private void AddMeasurementRows(DataTable table)
	{
		measurementCells.Clear();
		Session.FillTable(table, delegate(SeriesCollection collection, DataRow row, MeasurementCell cell)
		{
			DiaryEntry entry = cell.Scope;
			Quartet quartet = cell.Group;
			measurementCells.Add(cell);
			row["ID"] = 0;
			row[Strings.Lookup("Алятс#360")] = (row[Strings.Lookup("Алятс#428")] = MarketFormatting.ToLocalTime(cell.Date));
			// Sort key 10000 + RatingOrder places measurement groups after all others; the KindKey
			// value groups items by normalised rating.
			row[Strings.Lookup("Алятс#492")] = new KeyedValue<object, int>(new KindKey(quartet.NormalizedRating), 10000 + quartet.RatingOrder);
			row[Strings.Lookup("Оअकۋ")] = quartet.CountLabel;
			row[Strings.Lookup("Группам#68")] = Strings.Lookup("§ߠؔ铟");
			row[Strings.Lookup("Группам#151")] = entry;
			row[Strings.Lookup("Группам#225")] = entry.Id2;
			row[Strings.Lookup("Атрібутский#2768")] = cell;
			row[Strings.Lookup("Атрібуткаضص")] = quartet.HeaderText + ": " + quartet.FormatDetail(4, collection.Config.TrendNextToValue);
			row[Strings.Lookup("АтрібуткаᜈӦإ")] = cell.Label3;
			row[Strings.Lookup("Группам#302")] = 0;
		});
	}

	/// <summary>
	/// Styles every bound item from the current settings; it is wrapped in BeginUpdate/EndUpdate so
	/// the control redraws once at the end rather than per change.
	/// </summary>
	private void ApplyItemFormatting()
	{
		LayoutHelper.BeginUpdate(timeline, false);
		ApplyGridLines();
		timeline.TimeFormat = TimeFormat.HoursMinutes;
		timeline.ShowWeekNumbers = Session.Config.ShowWeekNumbers;
		// Without the time-axis setting the icon size is 0, which gives interval factor 2.7 and an
		// image interval size of 0.
		int iconSize = (Session.Config.IsTimeAxis ? PackedPairHelper.High(Session.Config.LabelFont) : 0);
		int fontSize = Session.Config.LabelFontSize;
		// Stacked layout with a fixed interval when cycle windows are shown, so overlapping
		// windows get their own lanes; otherwise items overlap and the interval size follows icon
		// and font size.
		if (Session.Config.ShowTrendMarkers)
		{
			timeline.ItemLayoutMode = ItemLayoutMode.Stacked;
			timeline.IntervalSize = 100;
		}
		else
		{
			timeline.ItemLayoutMode = ItemLayoutMode.Overlapped;
			// Example: an icon size of 32 gives factor 2.3 and an image interval of (int)73.6 =
			// 73.
			double factor;
			switch (iconSize)
			{
			case 24:
				factor = 2.4;
				break;
			case 32:
				factor = 2.3;
				break;
			case 48:
				factor = 2.1;
				break;
			default:
				factor = 2.7;
				break;
			}
			int imageIntervalSize = (int)(iconSize * factor);
			// In text mode the size is icon part plus font part: icon 48, font 10 and two decimal
			// places give 100 + (100 + 50) * 1.0 = 250.
			timeline.IntervalSize = (Session.Config.TrendScale == Slot.IMAGE) ? imageIntervalSize : ((int)(100.0 * (iconSize / 48.0)) + (int)((100 + 25 * AppSettings2.AppSettings.ViewsValueDecimalPlaces) * (fontSize / 10.0)));
		}
		// A new font is made only when none is set or its whole-number size differs, and the
		// existing style is kept in the second case.
		Font font = timeline.Font;
		if (font == null)
		{
			font = (timeline.Font = new Font(Strings.Lookup("໢ѤԦ頤"), fontSize));
		}
		else if ((int)font.Size != fontSize)
		{
			timeline.Font = new Font(Strings.Lookup("໢ѤԦ頤"), fontSize, font.Style);
		}
		FlagSet iconSizeSetting = Session.Config.LabelFont;
		bool showMeasurements = Session.Config.ShowTrendLabels;
		// Item background colouring is switched by the ShowGridLines setting; when it is off,
		// backgrounds are set transparent.
		bool colorItems = Session.Config.ShowGridLines;
		switch (Session.Config.TrendScale)
		{
		case Slot.IMAGE:
		{
			// Each scale mode sets its own row height from the low half of the packed label
			// setting, then walks the items once.
			timeline.RowHeight = PackedPairHelper.Low(Session.Config.LabelFont) + 2 + 4;
			int i = 0;
			for (int count = timeline.Items.Count; i < count; i++)
			{
				TimeLineItem timeLineItem = timeline.Items[i];
				// Page-value rows get a value bitmap and lose their text; measurement rows are
				// styled only when measurements are shown.
				if (((DataRowView)timeLineItem.DataRow)[Strings.Lookup("Группам#68")]?.ToString() == Strings.Lookup("55Ԫऩڪଫڨ懇"))
				{
					PageValue pageValue = (PageValue)timeLineItem.GetValue(Strings.Lookup("Алиытанዸჸ047“#922"));
					timeLineItem.Image = Session.Config.ValueFormat.GetBitmapByValue(pageValue.CurrentValue, iconSizeSetting, true);
					timeLineItem.Text = "";
					timeLineItem.FormatStyle.BackColor = (colorItems ? ColorValue.ToSystemColor(pageValue.Bucket) : Color.Transparent);
					continue;
				}
				if (!showMeasurements)
				{
					continue;
				}
				if (((DataRowView)timeLineItem.DataRow)[Strings.Lookup("Группам#68")]?.ToString() == Strings.Lookup("§ߠؔ铟"))
				{
					Quartet quartet = ((MeasurementCell)timeLineItem.GetValue(Strings.Lookup("Алиытанዸჸ047“#922"))).Group;
					timeLineItem.Image = Session.Config.ValueFormat.GetTintedBitmap(quartet, iconSizeSetting, colorItems);
					timeLineItem.Text = "";
				}
			}
			break;
		}
		case Slot.TEXT:
		{
			// Text mode keeps item text, adds the bitmap and background, and bolds page values
			// whose trend kind has any EvenPhases flag.
			timeline.RowHeight = PackedPairHelper.Low(iconSizeSetting) + 4;
			int j = 0;
			for (int count2 = timeline.Items.Count; j < count2; j++)
			{
				TimeLineItem timeLineItem2 = timeline.Items[j];
				if (((DataRowView)timeLineItem2.DataRow)[Strings.Lookup("Группам#68")]?.ToString() == Strings.Lookup("55Ԫऩڪଫڨ懇"))
				{
					PageValue pageValue2 = (PageValue)timeLineItem2.GetValue(Strings.Lookup("Алиытанዸჸ047“#922"));
					timeLineItem2.Image = Session.Config.ValueFormat.GetBitmapByValue(pageValue2.CurrentValue, iconSizeSetting, true);
					timeLineItem2.FormatStyle.BackColor = (colorItems ? ColorValue.ToSystemColor(pageValue2.Bucket) : Color.Transparent);
					timeLineItem2.FormatStyle.FontBold = (FlagHelper.HasAnyFlag(pageValue2.TrendKind, ByteMask.EvenPhases) ? TriState.True : TriState.False);
					continue;
				}
				if (!showMeasurements)
				{
					continue;
				}
				if (((DataRowView)timeLineItem2.DataRow)[Strings.Lookup("Группам#68")]?.ToString() == Strings.Lookup("§ߠؔ铟"))
				{
					Quartet quartet2 = ((MeasurementCell)timeLineItem2.GetValue(Strings.Lookup("Алиытанዸჸ047“#922"))).Group;
					timeLineItem2.Image = Session.Config.ValueFormat.GetTintedBitmap(quartet2, iconSizeSetting, colorItems);
				}
			}
			break;
		}
		case Slot.FULL:
		{
			// In full mode row height follows the icon size only when time-slot rows are present,
			// otherwise a fixed 20.
			timeline.RowHeight = (Session.Config.ShowTrendArea ? (PackedPairHelper.Low(iconSizeSetting) + 2 + 4) : 20);
			int k = 0;
			for (int count3 = timeline.Items.Count; k < count3; k++)
			{
				TimeLineItem timeLineItem3 = timeline.Items[k];
				if (((DataRowView)timeLineItem3.DataRow)[Strings.Lookup("Группам#68")]?.ToString() == Strings.Lookup("55Ԫऩڪଫڨ懇"))
				{
					PageValue pageValue3 = (PageValue)timeLineItem3.GetValue(Strings.Lookup("Алиытанዸჸ047“#922"));
					timeLineItem3.FormatStyle.BackColor = (colorItems ? ColorValue.ToSystemColor(pageValue3.Bucket) : Color.Transparent);
					timeLineItem3.FormatStyle.FontBold = (FlagHelper.HasAnyFlag(pageValue3.TrendKind, ByteMask.EvenPhases) ? TriState.True : TriState.False);
				}
			}
			break;
		}
		}
		// Tooltips are set only where the value text is non-empty, so items with empty text keep
		// whatever tooltip they had.
		int l = 0;
		for (int count4 = timeline.Items.Count; l < count4; l++)
		{
			TimeLineItem timeLineItem4 = timeline.Items[l];
			string text = timeLineItem4.GetValue(Strings.Lookup("Атрібутское#365چ#774"))?.ToString();
			if (StringExtensions.HasValue(text))
			{
				timeLineItem4.ToolTipText = text;
			}
		}
		// Activity bars take the activity's colour; rows whose keyed value is not an Activity are
		// left as they are.
		if (Session.Config.ShowTrendRange)
		{
			int m = 0;
			for (int count5 = timeline.Items.Count; m < count5; m++)
			{
				TimeLineItem timeLineItem5 = timeline.Items[m];
				if (((DataRowView)timeLineItem5.DataRow)[Strings.Lookup("Группам#68")]?.ToString() == Strings.Lookup("$ԈጲᜬҴؼ癒"))
				{
					Activity activity = GetActivity(timeLineItem5);
					if (activity != null)
					{
						timeLineItem5.ItemBarFomatStyle.BackColor = ColorValue.ToSystemColor(activity.Color);
					}
				}
			}
		}
		// Time-slot items get the bitmap for their LocalMoment slot, or none if the payload is not
		// a LocalMoment.
		if (Session.Config.ShowTrendArea)
		{
			int n = 0;
			for (int count6 = timeline.Items.Count; n < count6; n++)
			{
				TimeLineItem timeLineItem6 = timeline.Items[n];
				if (((DataRowView)timeLineItem6.DataRow)[Strings.Lookup("Группам#68")]?.ToString() == Strings.Lookup("$ԇ᜞؜թ"))
				{
					TimeLineItem timeLineItem7 = timeLineItem6;
					object obj = ((DataRowView)timeLineItem6.DataRow)[Strings.Lookup("Атрібутский#2768")];
					timeLineItem7.Image = ((obj is LocalMoment moment) ? BitmapLoader.GetBitmap(moment.Slot, iconSizeSetting) : null);
				}
			}
		}
		// Cycle-window bars are coloured by their cycle; cells without a Unit keep the default bar
		// colour.
		if (Session.Config.ShowTrendMarkers)
		{
			int num = 0;
			for (int count7 = timeline.Items.Count; num < count7; num++)
			{
				TimeLineItem timeLineItem8 = timeline.Items[num];
				if (((DataRowView)timeLineItem8.DataRow)[Strings.Lookup("Группам#68")]?.ToString() == Strings.Lookup("¶ߺ؜铌"))
				{
					MeasurementCell cell = GetCell(timeLineItem8);
					if (cell?.Unit != null)
					{
						timeLineItem8.ItemBarFomatStyle.BackColor = ColorValue.ToSystemColor(cell.Unit.Color);
					}
				}
			}
		}
		LayoutHelper.EndUpdate(timeline, true, true, false);
	}

	/// <summary>
	/// Captions both group levels: source groups get an image and the entry name, keyed groups get
	/// a caption built from whichever object type the KeyedValue holds; every group row is bold.
	/// </summary>
	private void OnFormattingGroupRow(object sender, FormattingGroupRowEventArgs e)
	{
		e.GroupRow.FormatStyle.FontBold = TriState.True;
		if (e.GroupRow.Group.Key == Strings.Lookup("Группам#220"))
		{
			if (!(e.GroupRow.Value is DiaryEntry entry))
			{
				return;
			}
			e.GroupRow.Image = ((entry.Category == AppointmentType.HUMAN) ? ImageResources2.Image41 : ImageResources2.Image30);
			e.GroupRow.GroupCaption = entry.Name;
			return;
		}
		if (e.GroupRow.Group.Key != Strings.Lookup("Группам#297"))
		{
			return;
		}
		bool hasMultipleSources = Session.HasMultipleSources;
		// With several sources the entry comes from the parent source group row; with one source,
		// from FirstSource.
		DiaryEntry entry2 = (hasMultipleSources ? (e.GroupRow.ParentRow?.Value as DiaryEntry) : Session.FirstSource);
		if (entry2 == null)
		{
			return;
		}
		if (!(e.GroupRow.Value is KeyedValue<object, int> keyed))
		{
			return;
		}
		// The entry title prefix is added only when several sources make it needed to tell groups
		// apart.
		string prefix = (hasMultipleSources ? (entry2.NormalizedTitle + Strings.Lookup("3355ӗߐ")) : "");
		// Cycle groups show the cycle name plus min, max, average and total of the matching
		// series, and are coloured by the cycle; with no series the statistics part is empty.
		if (keyed.Value is Cycle2 cycle)
		{
			ValueSeries series = Session.Catalog.FindSeries(entry2, cycle);
			string stats = (series == null) ? "" : $"{Strings.Lookup("جॊॐॆთফ_ध़ूदचझछझप़ंছథథ")}{series.Minimum.ToString(Strings.Lookup("͞#8205;अदग़ड़"))}{Strings.Lookup("ৣ୹ऴऄसुठଂଛंथऎई")}{series.Maximum.ToString(Strings.Lookup("͞#8205;अदग़ड़"))}{Strings.Lookup("͞#8205;य ब")}{series.Average.ToString(Strings.Lookup("͞#8205;अदग़ड़"))}{Strings.Lookup("͞#8205;ठ")}{series.Total.ToString(Strings.Lookup("͞#8205;अदग़ड़"))})";
			e.GroupRow.GroupCaption = prefix + cycle.Name + Strings.Lookup("(9!(ࠀ/٨#3785") + stats;
			e.GroupRow.FormatStyle.ForeColor = RgbColor.ToSystemColor(cycle.AdjustedColor);
			return;
		}
		if (keyed.Value is Activity activity)
		{
			SourceCollection[] array = Session.Catalog.SourceBlocks;
			// Finds this entry's block in the cached source blocks; if none are cached or none
			// match, the caption is left unchanged.
			SourceCollection block = array?.FirstOrDefault((SourceCollection candidate) => candidate.Scope.Id2 == entry2.Id2);
			if (block != null)
			{
				// Total time is the sum of all this activity's occurrence durations in the block,
				// and the caption also shows how many occurrences there are.
				TimeSpan ts = TimeSpan.FromTicks(block.Where((ActivityOccurrence occurrence) => occurrence.Activity.Id2 == activity.Id2).Sum((ActivityOccurrence occurrence) => occurrence.Occurrence.Duration.Ticks));
				e.GroupRow.GroupCaption = $"{prefix}{activity.Title}{Strings.Lookup(": ")}{DateTimeHelpers.FormatDuration(ts, false, false, false, " ", Flags8.All, false)} ({StringFormat2.Format(block.Count((ActivityOccurrence occurrence) => occurrence.Activity.Id2 == activity.Id2), Strings.Lookup("%᜞ᨸ慴#657"), null, null)})";
			}
			return;
		}
		// Matches the shared string value given to every time-slot row in RefreshData.
		string text = keyed.Value as string;
		if (text != null && text == Strings.Lookup("ޔåࠓ#512"))
		{
			// Divides the anchor length in days by the estimate returned for the anchor start, and
			// shows the start and end zone names.
			double v = Session.Anchor.Duration.TotalDays / DateTimeHelpers.MoonAgeEstimate(Session.Anchor.Start);
			e.GroupRow.GroupCaption = prefix + Strings.Lookup(": ") + StringFormat2.Format(v, Strings.Lookup("HࠔॆJॡ14ᘎ癒"), Strings.Lookup("7ٜॐश߰癖"), null) + " (" + Session.StartValue.ZoneName + Strings.Lookup(" / ") + Session.EndValue.ZoneName + ")";
			return;
		}
		if (keyed.Value is KindKey kindKey)
		{
			// Counts only measurement-kind cells for this entry whose normalised rating equals the
			// group's kind.
			int num = measurementCells.Count((MeasurementCell cell) => cell.Scope?.Id2 == entry2.Id2 && cell.Kind == Stage2.Measurement && cell.Group.NormalizedRating == kindKey.Kind);
			e.GroupRow.GroupCaption = kindKey.ToString() + " (" + StringFormat2.Format(num, Strings.Lookup("%᜞ᨸ慴#657"), null, null) + ")";
		}
	}

	/// <summary>
	/// Lazy sequence: nothing is yielded while loading, and items without a cell are skipped.
	/// </summary>
	protected override IEnumerable<MeasurementCell> GetExportItems()
	{
		if (isLoading2)
		{
			yield break;
		}
		foreach (TimeLineItem timelineItem in timeline.Items)
		{
			MeasurementCell cell = CreateCell(timelineItem);
			if (cell != null)
			{
				yield return cell;
			}
		}
	}

	/// <summary>
	/// Uses the first selected item only, and does nothing while loading.
	/// </summary>
	private void OnSelectionChanged(object sender, EventArgs e)
	{
		if (!isLoading2)
		{
			TimeLineItem timeLineItem = EnumerableExtensions.OfType<TimeLineItem>(timeline.SelectedItems).FirstOrDefault();
			if (timeLineItem != null)
			{
				SetValue(GetScopeStamp(timeLineItem));
			}
		}
	}

	/// <summary>
	/// Hover handling is skipped while loading or when highlights are off.
	/// </summary>
	private void OnTimelineMouseMove(object sender, MouseEventArgs e)
	{
		if (isLoading2 || !Session.Config.ShowHighlights)
		{
			return;
		}
		// Continues only when the inflated cursor area differs from the last one stored by
		// tipThrottle, which limits tip updates during small moves.
		ChartHost2<int> mousePositionFrom = ChartHost2<int>.Inflate(PointConverter.ToPair(timeline.PointToScreen(e.Location)), 20);
		if (!tipThrottle.SetIfChanged(mousePositionFrom))
		{
			return;
		}
		TimeLineItem timeLineItem = timeline.GetItemAt(e.Location);
		// ReplaceValue reports whether the hovered item changed; hovering the same item again
		// shows no new tip.
		if (timeLineItem == null || !hoverTracker.ReplaceValue(timeLineItem, out var old))
		{
			return;
		}
		// The previous hover item is deselected so only the current one stays highlighted.
		if (old != null)
		{
			old.Selected = false;
		}
		timeLineItem.Selected = true;
		DiaryEntry entry = GetEntry(timeLineItem);
		// Item times are local, so the start is converted back to UTC for the value tip.
		DateTime value = MarketFormatting.ToUtcTime(timeLineItem.StartTime);
		Point lastMousePosition = PointConverter.Offset(timeline.PointToScreen(e.Location), 10);
		// The row's kind tag picks which tip to show; rows whose tag matches none of the branches
		// show no tip.
		string text = ((DataRowView)timeLineItem.DataRow)[Strings.Lookup("Группам#68")].ToString();
		if (text == Strings.Lookup("55Ԫऩڪଫڨ懇"))
		{
			PageValue? pageValue = GetPageValue(timeLineItem);
			TipsHost.ShowValueTip(pageValue.Value, value, entry, ChartHost2<int>.FromPoint(lastMousePosition), Session.Config.ValueFormat, Slot.TEXT, FlagSet.Size48, false, false);
		}
		else if (text == Strings.Lookup("$ԈጲᜬҴؼ癒"))
		{
			Activity activity = GetActivity(timeLineItem);
			string title = activity.FullTitle;
			string description = GetDescription(timeLineItem) ?? activity.Label4;
			TipsHost.ShowTip(title, description, null, null, lastMousePosition, null, null, true);
		}
		else if (text == Strings.Lookup("¶ߺ؜铌") || text == Strings.Lookup("§ߠؔ铟"))
		{
			MeasurementCell cell = GetCell(timeLineItem);
			if (cell == null)
			{
				return;
			}
			cell.ShowTip(PointConverter.ToPair(PointConverter.Offset(timeline.PointToScreen(e.Location), 10)), Session.Config.ValueFormat);
		}
		else if (text == Strings.Lookup("$ԇ᜞؜թ"))
		{
			LocalMoment moment = GetLocalMoment(timeLineItem).Value;
			string zoneName = moment.ZoneName;
			string description2 = GetDescription(timeLineItem) ?? moment.ZoneAbbreviation;
			Bitmap img = BitmapLoader.GetBitmap(moment.Slot, FlagSet.Size48);
			TipsHost.ShowTip(zoneName, description2, null, img, lastMousePosition, null, null, true);
		}
	}

	/// <summary>
	/// Relies on contextLocation saved by the right-click handler; in the shown code it is called
	/// only after an item was found there.
	/// </summary>
	private MeasurementCell GetCellAtContextLocation()
	{
		return CreateCell(timeline.GetItemAt(contextLocation));
	}

	/// <summary>
	/// Turns a timeline item back into a MeasurementCell: measurement and cycle-window rows return
	/// their stored cell, other rows get a new cell with UTC timestamp, source and kind-specific
	/// fields.
	/// </summary>
	private MeasurementCell CreateCell(TimeLineItem c)
	{
		string text = ((DataRowView)c.DataRow)[Strings.Lookup("Группам#68")].ToString();
		if (text == Strings.Lookup("¶ߺ؜铌") || text == Strings.Lookup("§ߠؔ铟"))
		{
			return GetCell(c);
		}
		// A row whose tag matches none of the branches below still returns a cell with only
		// Timestamp and Scope set.
		MeasurementCell cell = new MeasurementCell();
		cell.Timestamp = MarketFormatting.ToUtcRange(new DateTimeRange(c.StartTime, c.EndTime));
		cell.Scope = GetEntry(c);
		if (text == Strings.Lookup("55Ԫऩڪଫڨ懇"))
		{
			cell.Kind = Stage2.Value;
			cell.Unit = GetCycle(c);
			cell.Record = (PageValue)((DataRowView)c.DataRow)[Strings.Lookup("Атрібутский#2768")];
			cell.Format = cell.Record.TrendKind;
			// The label falls back to an empty string when the item has no cycle or the
			// description is null.
			cell.Label3 = ((cell.Unit == null) ? null : TextFormatter.DescribeValue(cell.Unit, cell.Record.CurrentValue)) ?? "";
		}
		else if (text == Strings.Lookup("$ԈጲᜬҴؼ癒"))
		{
			cell.Kind = Stage2.Activity;
			cell.Source = GetActivity(c);
			cell.Label3 = cell.Source?.RenderSummary(cell.Timestamp, cell.Scope) ?? "";
		}
		else if (text == Strings.Lookup("$ԇ᜞؜թ"))
		{
			cell.Kind = Stage2.TimeSlot;
			cell.Range = new LocalMoment(cell.Timestamp.Start);
			cell.Label3 = cell.Range.ZoneAbbreviation;
		}
		// The time-slot branch rebuilds a LocalMoment from the UTC start rather than reading the
		// stored payload.
		return cell;
	}

	/// <summary>
	/// Right-click in the grid clears every selection, selects the item under the cursor and raises
	/// a selection event with its cell and screen point; other buttons show help, and a left-click
	/// on an item passes its ScopeStamp to SetValue.
	/// </summary>
	private void OnTimelineMouseDown(object sender, MouseEventArgs c)
	{
		if (c.Button == MouseButtons.Right)
		{
			if (timeline.HitTest(c.X, c.Y) == TimeLineArea.Grid)
			{
				contextLocation = c.Location;
				EnumerableExtensions2.ForEach(timeline.Items.Cast<TimeLineItem>(), delegate(TimeLineItem o)
				{
					o.Selected = false;
				});
				TimeLineItem clickedItem = timeline.GetItemAt(c.Location);
				if (clickedItem == null)
				{
					return;
				}
				clickedItem.Selected = true;
				RaiseSelectionChanged(new ItemTarget(GetCellAtContextLocation(), PointConverter.ToPair(timeline.PointToScreen(c.Location))));
			}
		}
		else
		{
			ShowHelp();
			if (c.Button == MouseButtons.Left && timeline.HitTest(c.X, c.Y) == TimeLineArea.Grid)
			{
				TimeLineItem timeLineItem = timeline.GetItemAt(c.Location);
				if (timeLineItem != null)
				{
					SetValue(GetScopeStamp(timeLineItem));
				}
			}
		}
	}

	/// <summary>
	/// Returns null when the description column is null.
	/// </summary>
	private string GetDescription(TimeLineItem c)
	{
		return ((DataRowView)c.DataRow)[Strings.Lookup("АтрібуткаᜈӦإ")]?.ToString();
	}

	/// <summary>
	/// Returns null when the payload is not a LocalMoment; the hover handler reads .Value only for
	/// time-slot rows.
	/// </summary>
	private LocalMoment? GetLocalMoment(TimeLineItem c)
	{
		if (!(((DataRowView)c.DataRow)[Strings.Lookup("Атрібутский#2768")] is LocalMoment result))
		{
			return null;
		}
		return result;
	}

	/// <summary>
	/// Reads the KeyedValue column, so it only works on rows that set it; returns null unless the
	/// value is a Cycle2.
	/// </summary>
	private Cycle2 GetCycle(TimeLineItem c)
	{
		if (!(((KeyedValue<object, int>)((DataRowView)c.DataRow)[Strings.Lookup("Алятс#492")]).Value is Cycle2 result))
		{
			return null;
		}
		return result;
	}

	private PageValue? GetPageValue(TimeLineItem item)
	{
		if (!(((DataRowView)item.DataRow)[Strings.Lookup("Атрібутский#2768")] is PageValue result))
		{
			return null;
		}
		return result;
	}

	private MeasurementCell GetCell(TimeLineItem item)
	{
		if (!(((DataRowView)item.DataRow)[Strings.Lookup("Атрібутский#2768")] is MeasurementCell result))
		{
			return null;
		}
		return result;
	}

	private Activity GetActivity(TimeLineItem c)
	{
		if (!(((KeyedValue<object, int>)((DataRowView)c.DataRow)[Strings.Lookup("Алятс#492")]).Value is Activity result))
		{
			return null;
		}
		return result;
	}

	/// <summary>
	/// The id column is converted to an int, with 0 when it cannot be converted, and looked up in
	/// DiaryEntry.ById.
	/// </summary>
	private DiaryEntry GetEntry(TimeLineItem c)
	{
		return DiaryEntry.ById[LegacyDataImporter.ToIntOrDefault(((DataRowView)c.DataRow)[Strings.Lookup("Группам#225")], 0)];
	}

	/// <summary>
	/// Reads the row's stored local start and end, falling back to default DateTime for
	/// unconvertible values; cycle-window rows give their shortened end.
	/// </summary>
	private DateTimeRange GetRange(TimeLineItem item)
	{
		return new DateTimeRange(ValueConversions.ToDateTime(((DataRowView)item.DataRow)[Strings.Lookup("Алятс#360")], default(DateTime)), ValueConversions.ToDateTime(((DataRowView)item.DataRow)[Strings.Lookup("Алятс#428")], default(DateTime)));
	}

	/// <summary>
	/// Converts the local row range to UTC and pairs it with the row's source.
	/// </summary>
	private ScopeStamp GetScopeStamp(TimeLineItem c)
	{
		return new ScopeStamp(GetEntry(c), MarketFormatting.ToUtcRange(GetRange(c)));
	}

	/// <summary>
	/// Saves the timeline through the shared dialog, whose title and name are refreshed by
	/// SaveDialog.
	/// </summary>
	internal override void SaveCurrent()
	{
		SaveByExtension(SaveDialog, timeline);
	}

	/// <summary>
	/// The optional action prints the timeline control.
	/// </summary>
	internal override void RunOptional()
	{
		PrintControl(timeline);
	}

	internal override bool CanSave => true;

	internal override bool SupportsPrinting => true;

	internal override bool SupportsPreview => true;

	internal override bool HasOptionalAction => true;

	/// <summary>
	/// Creates the one save dialog used by all instances.
	/// </summary>
	static TimelineView()
	{
		saveFileDialog = ExportableView.CreateImageSaveDialog(false);
	}
}
