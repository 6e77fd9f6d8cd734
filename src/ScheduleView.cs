internal partial class ScheduleView : ExportableView
{
    /// <summary>
    /// Getter for a dialog that lives in a static field created once in the static constructor, so
    /// it is shared by every instance. Each read stamps this view's title and default file name
    /// onto it before returning it, which means the dialog always reflects the view that asked for
    /// it last.
    /// </summary>
    protected System.Windows.Forms.SaveFileDialog SaveDialog
    {
        get
        {
            saveFileDialog.Title = Strings.Lookup("") + StateText;
            saveFileDialog.FileName = DefaultFileName;
            return saveFileDialog;
        }
    }

    /// <summary>
    /// Writes the calendar data to the chosen file path as XML. The categories argument is cast
    /// from a plain number, so it selects whichever category set that value means in the schedule
    /// library.
    /// </summary>
    protected override void OnSaveCustom(FileEntry entry)
    {
        calendarInfo.SaveAsXml(entry.PathText, (Infragistics.Win.UltraWinSchedule.CalendarInfoCategories)4);
    }

    /// <summary>
    /// Saves whatever control `activeView` points at. `ConfigureViews` sets that field, so the
    /// saved output follows the day, week or month control currently on screen.
    /// </summary>
    override internal void SaveCurrent()
    {
        SaveByExtension(SaveDialog, activeView);
    }

    /// <summary>
    /// Intentionally empty. `HasOptionalAction` reports false, so there is no optional action to
    /// run.
    /// </summary>
    override internal void RunOptional()
    {
    }

    override internal bool CanSave
    {
        get
        {
            return true;
        }
    }

    override internal bool SupportsPrinting
    {
        get
        {
            return true;
        }
    }

    override internal bool HasOptionalAction
    {
        get
        {
            return false;
        }
    }

    override internal bool SupportsPreview
    {
        get
        {
            return true;
        }
    }

    /// <summary>
    /// Each read reconfigures the single shared `printDocument` from the current settings and
    /// returns it. Nothing is cached between calls, so changing `PointStyle` or the visible range
    /// before printing is enough to change the output.
    /// </summary>
    public override System.Drawing.Printing.PrintDocument PrintableDocument
    {
        get
        {
            System.Drawing.Printing.Margins margins;
            // `document` and `printDocument` are the same object, so setting `PrintStyle` through
            // either name has the same effect.
            var document = printDocument;
            Infragistics.Win.UltraWinSchedule.SchedulePrintStyle printStyle;
            // TwoWeeks has no case here and falls to the default print style, unlike Days, Week
            // and Month.
            switch (Session.Config.PointStyle)
            {
                case DisplayMode.Days:
                    printStyle = (Infragistics.Win.UltraWinSchedule.SchedulePrintStyle)5;
                    break;

                case DisplayMode.Week:
                    printStyle = (Infragistics.Win.UltraWinSchedule.SchedulePrintStyle)1;
                    break;

                case DisplayMode.Month:
                    printStyle = (Infragistics.Win.UltraWinSchedule.SchedulePrintStyle)2;
                    break;

                default:
                    printStyle = (Infragistics.Win.UltraWinSchedule.SchedulePrintStyle)0;
                    break;
            }

            document.PrintStyle = printStyle;
            // Layouts that `UsesMonthView` covers get the Horizontal orientation value; day and
            // labelled week layouts get Vertical.
            SetPageOrientation(printDocument, UsesMonthView ? ResizeCursor.Horizontal : ResizeCursor.Vertical);
            printDocument.WeeklyLayoutStyle = Session.Config.ShowPointLabels ? (Infragistics.Win.UltraWinSchedule.WeeklyLayoutStyle)1 : (Infragistics.Win.UltraWinSchedule.WeeklyLayoutStyle)2;
            // This branch order matches `UsesMonthView`. A Week mode with labels off therefore
            // takes its start date from `monthView`, because that is the control `ConfigureViews`
            // shows for that case.
            if (UsesMonthView)
            {
                calendarInfo.ActiveDay = monthView.FirstVisibleDay;
                DisplayMode mode;
                System.DateTime firstDay = monthView.FirstVisibleDay.Date;
                printDocument.StartDate = firstDay;
                mode = Session.Config.PointStyle;
                bool isMonthMode = mode == DisplayMode.TwoWeeks || mode == DisplayMode.Month;

                if (isMonthMode)
                {
                    // The threshold reads `MarkerSize` directly, not `VisibleWeekCount`. Month
                    // mode with a `MarkerSize` of 6 gets layout 0, and with 2 gets layout 1.
                    // TwoWeeks also checks `MarkerSize`, even though its visible week count is
                    // fixed at 2.
                    if (Session.Config.MarkerSize >= 4)
                    {
                        printDocument.MonthlyLayoutStyle = (Infragistics.Win.UltraWinSchedule.MonthlyLayoutStyle)0;
                    }
                    else
                    {
                        printDocument.MonthlyLayoutStyle = (Infragistics.Win.UltraWinSchedule.MonthlyLayoutStyle)1;
                    }
                }
            }
            else if (Session.Config.PointStyle == DisplayMode.Week)
            {
                calendarInfo.ActiveDay = weekView.FirstVisibleDay;
                printDocument.StartDate = weekView.FirstVisibleDay.Date;
            }
            else if (Session.Config.PointStyle == DisplayMode.Days)
            {
                // `VisibleDays[0]` throws when the day view shows no days. In that case the catch
                // leaves `ActiveDay` and `StartDate` at whatever values they already had.
                try
                {
                    calendarInfo.ActiveDay = dayView.VisibleDays[0].Day;
                    printDocument.StartDate = calendarInfo.ActiveDay.Date;
                }
                catch
                {
                }
            }

            // Falls back to an empty header when the document has no name, so the header text is
            // never assigned null.
            printDocument.Header.TextLeft = printDocument.DocumentName ?? "";
            printDocument.Header.Appearance.FontData.Bold = Infragistics.Win.DefaultableBoolean.True;
            printDocument.Header.Appearance.FontData.SizeInPoints = 12f;
            // Splits the footer onto two lines, with the `aizw` text above `BrandingUrl`.
            printDocument.Footer.TextCenter = aizw + "\r\n" + BrandingUrl;
            printDocument.Footer.Appearance.FontData.Bold = Infragistics.Win.DefaultableBoolean.True;
            printDocument.Footer.Appearance.FontData.SizeInPoints = 10f;
            printDocument.Footer.Appearance.ForeColor = System.Drawing.Color.Black;
            printDocument.Footer.Appearance.TextHAlign = Infragistics.Win.HAlign.Center;
            printDocument.Footer.Margins.Top = 7;
            printDocument.Header.Margins.Bottom = 7;
            // `Margins` values are in hundredths of an inch, so every side gets a tenth of an
            // inch.
            margins = new System.Drawing.Printing.Margins(10, 10, 10, 10);
            printDocument.DefaultPageSettings.Margins = margins;
            return printDocument;
        }
    }

    public override ItemKind ViewKind
    {
        get
        {
            return ItemKind.Calendar;
        }
    }

    /// <summary>
    /// The action string is ignored; any action simply recolours the appointments.
    /// </summary>
    protected override void OnRunAction(string action)
    {
        ColorAppointments();
    }

    /// <summary>
    /// The action string is ignored here too; the alternate action only flushes pending work.
    /// </summary>
    protected override void OnRunAlternateAction(string action)
    {
        FlushPending();
    }

    /// <summary>
    /// True only for Week mode with point labels off. That case is drawn by `monthView` with a
    /// single visible week, not by `weekView`.
    /// </summary>
    bool ShowsSingleWeek
    {
        get
        {
            return Session.Config.PointStyle == DisplayMode.Week && !Session.Config.ShowPointLabels;
        }
    }

    /// <summary>
    /// Week gives 1 and TwoWeeks gives 2. Every other mode uses `MarkerSize`, so Month with a
    /// `MarkerSize` of 5 shows five weeks. Days never reaches this value, because `ConfigureViews`
    /// returns before reading it.
    /// </summary>
    int VisibleWeekCount
    {
        get
        {
            int weeks;
            switch (Session.Config.PointStyle)
            {
                case DisplayMode.Week:
                    weeks = 1;
                    break;

                case DisplayMode.TwoWeeks:
                    weeks = 2;
                    break;

                default:
                    weeks = Session.Config.MarkerSize;
                    break;
            }

            return weeks;
        }
    }

    /// <summary>
    /// True for TwoWeeks, Month, or a Week with labels off. This must stay equal to the condition
    /// in `ConfigureViews`; otherwise printing and scrolling would target a hidden control.
    /// </summary>
    bool UsesMonthView
    {
        get
        {
            DisplayMode mode = Session.Config.PointStyle;
            bool isMonthMode = mode == DisplayMode.TwoWeeks || mode == DisplayMode.Month;

            return isMonthMode || Session.Config.PointStyle == DisplayMode.Week && !Session.Config.ShowPointLabels;
        }
    }

    /// <summary>
    /// Relayout must come first, because scrolling goes to whichever control the relayout made
    /// visible.
    /// </summary>
    protected override void OnRunDefaultAction()
    {
        ConfigureViews();
        ScrollToActiveDay();
    }

    /// <summary>
    /// All three controls are hidden and undocked first, so exactly one ends up filling the view
    /// and `activeView` always names it. A `PointStyle` matching none of the branches leaves all
    /// three hidden and keeps the previous `activeView`.
    /// </summary>
    void ConfigureViews()
    {
        dayView.Visible = false;
        weekView.Visible = false;
        monthView.Visible = false;
        dayView.Dock = System.Windows.Forms.DockStyle.None;
        weekView.Dock = System.Windows.Forms.DockStyle.None;
        monthView.Dock = System.Windows.Forms.DockStyle.None;
        if (Session.Config.PointStyle == DisplayMode.Days)
        {
            dayView.Visible = true;
            dayView.Dock = System.Windows.Forms.DockStyle.Fill;
            dayView.GroupingStyle = (Infragistics.Win.UltraWinSchedule.DayViewGroupingStyle)2;
            dayView.MinimumColumnWidth = 150;
            // Caps the visible day columns at the anchor length rounded up. A span of 2.5 days
            // allows 3 columns.
            dayView.MaximumVisibleDays = MathUtil.CeilingToInt(Session.Anchor.Duration.TotalDays);
            dayView.CurrentTimeIndicatorVisible = Infragistics.Win.DefaultableBoolean.True;
            activeView = dayView;
            return;
        }

        // Set before the branch is chosen; it only matters when `monthView` ends up shown.
        monthView.VisibleWeeks = VisibleWeekCount;
        DisplayMode mode = Session.Config.PointStyle;
        bool isMonthMode = mode == DisplayMode.TwoWeeks || mode == DisplayMode.Month;

        if (isMonthMode || ShowsSingleWeek)
        {
            monthView.Visible = true;
            monthView.Dock = System.Windows.Forms.DockStyle.Fill;
            monthView.OwnerDisplayStyle = (Infragistics.Win.UltraWinSchedule.OwnerDisplayStyle)1;
            monthView.OwnerNavigationStyle = (Infragistics.Win.UltraWinSchedule.OwnerNavigationStyle)4;
            monthView.MaximumOwnersInView = 3;
            // The anchor start is converted to local time before scrolling, because the controls
            // display local dates.
            monthView.ScrollDayIntoView(MarketFormatting.ToLocalTime(Session.Anchor.Start));
            monthView.ShowEditorButtons = (Infragistics.Win.UltraWinSchedule.ShowEditorButtons)0;
            monthView.TimeDisplayStyle = (Infragistics.Win.UltraWinSchedule.TimeDisplayStyleEnum)1;
            monthView.AppointmentEndTimeVisible = false;
            activeView = monthView;
            return;
        }

        if (Session.Config.PointStyle == DisplayMode.Week)
        {
            weekView.Visible = true;
            weekView.Dock = System.Windows.Forms.DockStyle.Fill;
            weekView.OwnerDisplayStyle = (Infragistics.Win.UltraWinSchedule.OwnerDisplayStyle)1;
            weekView.OwnerNavigationStyle = (Infragistics.Win.UltraWinSchedule.OwnerNavigationStyle)4;
            weekView.MaximumOwnersInView = 3;
            weekView.ScrollDayIntoView(MarketFormatting.ToLocalTime(Session.Anchor.Start));
            weekView.ShowEditorButtons = (Infragistics.Win.UltraWinSchedule.ShowEditorButtons)0;
            weekView.TimeDisplayStyle = (Infragistics.Win.UltraWinSchedule.TimeDisplayStyleEnum)2;
            weekView.AppointmentEndTimeVisible = false;
            activeView = weekView;
        }
    }

    /// <summary>
    /// Rebuilds the owners with one per source. Each key is "p" plus `Id2`, the same string written
    /// into column 4 of every row, and that string is what links an appointment to its owner. Every
    /// owner is then locked with appointment actions disabled. When the collection holds exactly
    /// two owners, the one at index 1 receives the look's default colour scheme.
    /// </summary>
    void LoadOwners()
    {
        calendarInfo.Owners.UnassignedOwner.Visible = false;
        calendarInfo.Owners.Clear();
        foreach (DiaryEntry source in Session.Sources)
        {
            calendarInfo.Owners.Add("p" + source.Id2, source.Name);
        }

        foreach (Infragistics.Win.UltraWinSchedule.Owner owner in calendarInfo.Owners)
        {
            owner.AppointmentActionsEnabled = Infragistics.Win.DefaultableBoolean.False;
            owner.Locked = true;
        }

        if (calendarInfo.Owners.Count == 2)
        {
            calendarInfo.Owners[1].Outlook2007ColorScheme = calendarLook.Outlook2007ColorSchemes.DefaultScheme;
        }
    }

    /// <summary>
    /// Rebuilds every appointment from the session. `cells` is cleared first because column 6 of
    /// each row stores an index into it, and the event handlers later resolve `DataKey` through
    /// that index. `activeView` is detached before rebinding and reattached only at the end, so the
    /// control never draws a half-built table. Columns by position are: 0 subject, 1 description, 2
    /// start, 3 end, 4 owner key, 5 all-day flag, 6 cell index.
    /// </summary>
    protected override void RefreshData()
    {
        cells.Clear();
        ConfigureViews();
        activeView.CalendarInfo = null;
        LoadOwners();
        System.Data.DataTable table = new System.Data.DataTable(Strings.Lookup(""));
        table.Columns.Add(Strings.Lookup(""), typeof(string));
        table.Columns.Add(Strings.Lookup(""), typeof(string));
        table.Columns.Add(Strings.Lookup(""), typeof(System.DateTime));
        table.Columns.Add(Strings.Lookup(""), typeof(System.DateTime));
        table.Columns.Add(Strings.Lookup(""), typeof(string));
        table.Columns.Add(Strings.Lookup(""), typeof(bool));
        table.Columns.Add(Strings.Lookup(""), typeof(int));
        System.Data.DataRow row;
        // Rows become all-day events only when the session step is at least one day.
        bool allDay = Session.Step >= DateTimeHelpers.Day;
        int decimalPlaces = AppSettings2.AppSettings.ViewsValueDecimalPlaces;
        bool showUnits = Session.Config.TrendNextToValue;
        // Adds one row per value of every entry in every series. Start and end both equal the
        // entry's creation time in local time, so each value appears as a point event.
        foreach (SeriesTable series in Session.Catalog.aiyn)
        {
            foreach (EntryView entry in series)
            {
                foreach (PageValue value in entry)
                {
                    row = table.NewRow();
                    row[2] = row[3] = MarketFormatting.ToLocalTime(entry.CreatedAt);
                    var currentValue = value.CurrentValue;
                    var valueText = TextFormatter.FormatDisplayNumber(currentValue, decimalPlaces, showUnits ? value.Unit : null, false, false);
                    string subject;
                    int subjectStyle;
                    // Days and Week show the full page name with the value. Month uses
                    // `StringExtensions.Left` with length 3 on the name. Any other mode, including
                    // TwoWeeks, leaves the subject empty.
                    switch (Session.Config.PointStyle)
                    {
                        case DisplayMode.Days:
                        case DisplayMode.Week:
                            subjectStyle = 0;
                            break;
                        case DisplayMode.Month:
                            subjectStyle = 1;
                            break;
                        default:
                            subjectStyle = 2;
                            break;
                    }

                    switch (subjectStyle)
                    {
                        case 0:
                            subject = value.Page.Name + ": " + valueText;
                            break;

                        case 1:
                            subject = StringExtensions.Left(value.Page.Name, 3, "") + ": " + valueText;
                            break;

                        default:
                            subject = "";
                            break;
                    }

                    row[0] = subject;
                    row[1] = TextFormatter.FormatPageLine(value.Page, currentValue);
                    row[4] = "p" + series.Source.Id2;
                    row[5] = allDay;
                    MeasurementCell cell = new MeasurementCell(value, entry.CreatedAt, series.Source, null);
                    cells.Add(cell);
                    // The index is taken right after adding the cell, so it points at that cell.
                    // Before any add, `Count - 1` would be -1.
                    row[6] = cells.Count - 1;
                    table.Rows.Add(row);
                }
            }
        }

        // For each source this walks the anchor day by day and starts a new segment whenever
        // `LocalMoment.Zone` differs from the previous day's zone. A segment closes one second
        // before the day that changes zone. With 3.5 days, `lastDayIndex` is floor(3.5) - 1 = 2,
        // so days 0 to 2 are checked. A span under one day skips the loop and yields a single
        // segment from start to `Anchor.End`.
        if (Session.Config.ShowTrendArea)
        {
            foreach (DiaryEntry source in Session.Sources)
            {
                System.DateTime segmentStart = Session.Anchor.Start;
                var segmentMoment = new LocalMoment(segmentStart);
                var zone = segmentMoment.Zone;
                for (int dayIndex = 0, lastDayIndex = (int)System.Math.Round(System.Math.Floor(Session.Anchor.Duration.TotalDays)) - 1; dayIndex <= lastDayIndex; dayIndex++)
                {
                    System.DateTime day = Session.Anchor.Start.AddDays(dayIndex);
                    System.DateTime segmentEnd = day.AddSeconds(-1);
                    var moment = new LocalMoment(day);
                    if (moment.Zone != zone)
                    {
                        AddSegmentRows(segmentMoment, segmentStart, segmentEnd, table, cells, source);
                        segmentStart = day;
                        segmentMoment = moment;
                    }

                    // Tracks the previous day's zone, so each comparison is made against the day
                    // just before it.
                    zone = moment.Zone;
                }

                AddSegmentRows(segmentMoment, segmentStart, Session.Anchor.End, table, cells, source);
            }
        }

        // The blocks are cached on the catalog. They are built only when `aiyp` is null, and later
        // refreshes reuse the stored result.
        if (Session.Config.ShowTrendRange)
        {
            var catalog = Session.Catalog;
            var blocks = catalog.aiyp;
            if (blocks == null)
            {
                blocks = Session.BuildBlocks(null, null, true);
                catalog.aiyp = blocks;
            }

            foreach (SourceCollection collection in blocks)
            {
                foreach (ActivityOccurrence occurrence in collection)
                {
                    Activity activity;
                    DateTimeRange span;
                    // Each occurrence supplies its activity and time span; the row covers that
                    // span in local time and is never all-day.
                    occurrence.Deconstruct(out activity, out span);
                    row = table.NewRow();
                    row[4] = "p" + collection.Scope.Id2;
                    row[0] = activity.Title;
                    row[2] = MarketFormatting.ToLocalTime(span.Start);
                    row[3] = MarketFormatting.ToLocalTime(span.End);
                    row[5] = false;
                    MeasurementCell cell = new MeasurementCell(activity, span, collection.Scope, activity.RenderSummary(span, collection.Scope));
                    row[1] = cell.Label3;
                    cells.Add(cell);
                    row[6] = cells.Count - 1;
                    table.Rows.Add(row);
                }
            }
        }

        if (Session.Config.ShowTrendLabels)
        {
            AddGroupRows(table);
        }

        // The four calls differ only in window getter, caption and kind. Their order fixes the
        // order in which window cells are appended to `cells`.
        if (Session.Config.ShowTrendMarkers)
        {
            AddWindowRows(table, new System.Func<DiaryEntry, Cycle2, DateTimeRange[]>((DiaryEntry source, Cycle2 cycle) =>
            {
                return cycle.GetBelowWindows(Session.Anchor, source.Date, true);
            }), Strings.Lookup(""), ByteMask.Below);
            AddWindowRows(table, new System.Func<DiaryEntry, Cycle2, DateTimeRange[]>((DiaryEntry source, Cycle2 cycle) =>
            {
                return cycle.GetAboveWindows(Session.Anchor, source.Date, true);
            }), Strings.Lookup(""), ByteMask.Above);
            AddWindowRows(table, new System.Func<DiaryEntry, Cycle2, DateTimeRange[]>((DiaryEntry source, Cycle2 cycle) =>
            {
                return cycle.GetTroughWindows(Session.Anchor, source.Date, true);
            }), Strings.Lookup(""), ByteMask.Trough);
            AddWindowRows(table, new System.Func<DiaryEntry, Cycle2, DateTimeRange[]>((DiaryEntry source, Cycle2 cycle) =>
            {
                return cycle.GetPeakWindows(Session.Anchor, source.Date, true);
            }), Strings.Lookup(""), ByteMask.Peak);
        }

        // The table is wrapped in a `DataSet` for binding. Each member name set below must match
        // one of the column names created above.
        System.Data.DataSet dataSet = new System.Data.DataSet();
        dataSet.Tables.Add(table);
        calendarInfo.DataBindingsForAppointments.SetDataBinding(dataSet, Strings.Lookup(""));
        calendarInfo.DataBindingsForAppointments.BindingContextControl = this;
        calendarInfo.DataBindingsForAppointments.DescriptionMember = Strings.Lookup("");
        calendarInfo.DataBindingsForAppointments.SubjectMember = Strings.Lookup("");
        calendarInfo.DataBindingsForAppointments.StartDateTimeMember = Strings.Lookup("");
        calendarInfo.DataBindingsForAppointments.EndDateTimeMember = Strings.Lookup("");
        calendarInfo.DataBindingsForAppointments.OwnerKeyMember = Strings.Lookup("");
        calendarInfo.DataBindingsForAppointments.AllDayEventMember = Strings.Lookup("");
        calendarInfo.DataBindingsForAppointments.DataKeyMember = Strings.Lookup("");
        // Allows navigation up to seven days before and after the anchor, in local time.
        calendarInfo.MinDate = MarketFormatting.ToLocalTime(Session.Anchor.Start).AddDays(-7);
        calendarInfo.MaxDate = MarketFormatting.ToLocalTime(Session.Anchor.End).AddDays(7);
        // Called after binding, because colouring works on the appointments the binding just
        // created.
        ColorAppointments();
        // With no appointments, `ActiveDay` keeps its previous value.
        if (calendarInfo.Appointments.Count > 0)
        {
            calendarInfo.ActiveDay = calendarInfo.Appointments[0].Day;
        }

        activeView.CalendarInfo = calendarInfo;
        ScrollToActiveDay();
    }

    /// <summary>
    /// Scrolls `monthView` for the layouts `UsesMonthView` covers, and `weekView` for a labelled
    /// Week. Days mode does not scroll.
    /// </summary>
    void ScrollToActiveDay()
    {
        if (UsesMonthView)
        {
            monthView.ScrollDayIntoView(calendarInfo.ActiveDay.Date, true);
            return;
        }

        if (Session.Config.PointStyle == DisplayMode.Week)
        {
            weekView.ScrollDayIntoView(calendarInfo.ActiveDay.Date);
        }
    }

    /// <summary>
    /// Adds one row per window, for each source and each target cycle. A glyph is appended to the
    /// subject only when `TrendNextToValue` is on. `kind` selects both the glyph and the
    /// description builder; an unmatched kind gets an empty glyph and a null description.
    /// </summary>
    void AddWindowRows(System.Data.DataTable table, System.Func<DiaryEntry, Cycle2, DateTimeRange[]> getWindows, string caption, ByteMask kind)
    {
        string marker;
        if (Session.Config.TrendNextToValue)
        {
            switch (kind)
            {
                case ByteMask.Below:
                    marker = "➕";
                    break;

                case ByteMask.Above:
                    marker = "➖";
                    break;

                case ByteMask.Trough:
                    marker = "⬈";
                    break;

                case ByteMask.Peak:
                    marker = "⬊";
                    break;

                default:
                    marker = "";
                    break;
            }
        }
        else
        {
            marker = "";
        }

        foreach (DiaryEntry source in Session.Sources)
        {
            foreach (Cycle2 cycle in Session.Targets)
            {
                foreach (DateTimeRange window in getWindows(source, cycle))
                {
                    System.DateTime windowStart = window.Start;
                    // Stops at the first window whose start lies after the anchor end. Any later
                    // entries in that array are skipped for this source and cycle pair.
                    if (windowStart > Session.Anchor.End)
                    {
                        break;
                    }

                    System.Data.DataRow row = table.NewRow();
                    string description;
                    switch (kind)
                    {
                        case ByteMask.Below:
                            description = TextFormatter.DescribeBelowWindow(cycle, MarketFormatting.ToLocalRange(window), source);
                            break;

                        case ByteMask.Above:
                            description = TextFormatter.DescribeAboveWindow(cycle, MarketFormatting.ToLocalRange(window), source);
                            break;

                        case ByteMask.Trough:
                            description = TextFormatter.DescribeTroughWindow(cycle, MarketFormatting.ToLocalRange(window), source);
                            break;

                        case ByteMask.Peak:
                            description = TextFormatter.DescribePeakWindow(cycle, MarketFormatting.ToLocalRange(window), source);
                            break;

                        default:
                            description = null;
                            break;
                    }

                    MeasurementCell cell = new MeasurementCell(cycle, kind, window, source, null, description);
                    row[4] = "p" + source.Id2;
                    // Subject is the cycle name, a space, the caption, a looked-up separator and
                    // the marker.
                    row[0] = cycle.Name + " " + caption + Strings.Lookup("") + marker;
                    row[2] = MarketFormatting.ToLocalTime(window.Start);
                    row[3] = MarketFormatting.ToLocalTime(window.End);
                    row[5] = false;
                    row[1] = cell.Label3;
                    cells.Add(cell);
                    row[6] = cells.Count - 1;
                    table.Rows.Add(row);
                }
            }
        }
    }

    /// <summary>
    /// `Session.FillTable` calls back once per row with the collection, the row and its cell. The
    /// callback fills the columns and registers the cell, but the shown callback does not add the
    /// row to the table itself.
    /// </summary>
    void AddGroupRows(System.Data.DataTable table)
    {
        Session.FillTable(table, new System.Action<SeriesCollection, System.Data.DataRow, MeasurementCell>((SeriesCollection collection, System.Data.DataRow row, MeasurementCell cell) =>
        {
            DiaryEntry scope = cell.Scope;
            Quartet group = cell.Group;
            row[4] = "p" + scope.Id2;
            row[0] = group.FormatDetailed(3, collection.Config.TrendNextToValue, AppSettings2.AppSettings.ViewsValueDecimalPlaces);
            row[2] = row[3] = MarketFormatting.ToLocalTime(cell.Date);
            // The all-day flag comes from the collection's own step rather than from
            // `Session.Step`.
            row[5] = collection.Step >= DateTimeHelpers.Day;
            row[1] = cell.Label3;
            cells.Add(cell);
            row[6] = cells.Count - 1;
        }));
    }

    /// <summary>
    /// Returns an empty list when `cells` is null, so callers can always enumerate the result.
    /// </summary>
    override protected System.Collections.Generic.IEnumerable<MeasurementCell> GetExportItems()
    {
        return cells ?? new System.Collections.Generic.List<MeasurementCell>();
    }

    /// <summary>
    /// Publishes the active day as a point range in UTC. `selectionGate` suppresses repeats of the
    /// same day, and a null active day publishes nothing.
    /// </summary>
    void OnAfterActiveDayChanged(object sender, Infragistics.Win.UltraWinSchedule.AfterActiveDayChangedEventArgs e)
    {
        Infragistics.Win.UltraWinSchedule.Day activeDay = calendarInfo.ActiveDay;
        if (activeDay == null || !selectionGate.SetIfChanged(activeDay))
        {
            return;
        }

        SetValue(new ScopeStamp(null, DateTimeRange.FromPoint(MarketFormatting.ToUtcTime(activeDay.Date))));
    }

    /// <summary>
    /// Only the first selected appointment counts. Its `DataKey` is converted to an int, with 0 as
    /// the fallback, and used as an index into `cells`. The gate drops a reselection of the same
    /// cell.
    /// </summary>
    void OnSelectedAppointmentsChanged(object sender, System.EventArgs e)
    {
        if (calendarInfo.SelectedAppointments.Count == 0 || !(calendarInfo.SelectedAppointments[0] is Infragistics.Win.UltraWinSchedule.Appointment appointment))
        {
            return;
        }

        int index = ValueConversions.ToIntFromNumeric(appointment.DataKey, 0);
        MeasurementCell cell = cells[index];
        if (!selectionGate.SetIfChanged(cell))
        {
            return;
        }

        SetValue(new ScopeStamp(cell.Scope, cell.Timestamp));
    }

    /// <summary>
    /// Cancels the built-in tooltip; `OnScheduleMouseMove` shows the cell's own tip instead.
    /// </summary>
    void OnBeforeAppointmentToolTipDisplayed(object sender, Infragistics.Win.UltraWinSchedule.BeforeAppointmentToolTipDisplayedEventArgs e)
    {
        e.Cancel = true;
    }

    /// <summary>
    /// Nothing happens while loading, when highlights are off, or when the sender is not a schedule
    /// control.
    /// </summary>
    void OnScheduleMouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
    {
        if (isLoading2 || !Session.Config.ShowHighlights || !(sender is Infragistics.Win.UltraWinSchedule.UltraScheduleControlBase control))
        {
            return;
        }

        // The screen point is snapped to a 20-pixel grid, so hit testing runs only when the
        // pointer enters a new grid cell.
        ChartHost2<int> hoverArea = ChartHost2<int>.SnapToGrid(PointConverter.AsPair(control.PointToScreen(e.Location)), 20);
        if (!hoverGate.SetIfChanged(hoverArea))
        {
            return;
        }

        Infragistics.Win.UltraWinSchedule.Appointment hit;
        switch (control)
        {
            case Infragistics.Win.UltraWinSchedule.UltraDayView dayControl:
                hit = dayControl.GetAppointmentFromPoint(e.Location);
                break;
            case Infragistics.Win.UltraWinSchedule.UltraWeekView weekControl:
                hit = weekControl.GetAppointmentFromPoint(e.Location);
                break;
            case Infragistics.Win.UltraWinSchedule.UltraMonthViewSingle monthControl:
                hit = monthControl.GetAppointmentFromPoint(e.Location);
                break;
            default:
                hit = null;
                break;
        }

        // `ReplaceValue` reports a change and hands back the previously hovered appointment.
        // Hovering the same appointment again stops here.
        if (hit == null || !hoverSelection.ReplaceValue(hit, out Infragistics.Win.UltraWinSchedule.Appointment previous))
        {
            return;
        }

        if (previous != null)
        {
            previous.Selected = false;
        }

        hit.Selected = true;
        // The tip is placed 10 pixels off the pointer's screen position and uses the configured
        // value format.
        cells[ValueConversions.ToIntFromNumeric(hit.DataKey, 0)]?.ShowTip(PointConverter.AsPair(PointConverter.OffsetXY(control.PointToScreen(e.Location), 10)), Session.Config.ValueFormat);
    }

    /// <summary>
    /// On a right click, this hit-tests the control that the mode selects. A found appointment
    /// becomes the only selected one and is raised with its screen point. Modes other than Days,
    /// Week and Month find no appointment.
    /// </summary>
    void OnScheduleMouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
    {
        try
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Right)
            {
                System.Drawing.Point screenPoint;
                System.ValueTuple<Infragistics.Win.UltraWinSchedule.Appointment, System.Drawing.Point> hitInfo;
                switch (Session.Config.PointStyle)
                {
                    case DisplayMode.Days:
                        hitInfo = new System.ValueTuple<Infragistics.Win.UltraWinSchedule.Appointment, System.Drawing.Point>(dayView.GetAppointmentFromPoint(e.Location), dayView.PointToScreen(e.Location));
                        break;

                    case DisplayMode.Week:
                        hitInfo = new System.ValueTuple<Infragistics.Win.UltraWinSchedule.Appointment, System.Drawing.Point>(weekView.GetAppointmentFromPoint(e.Location), weekView.PointToScreen(e.Location));
                        break;

                    case DisplayMode.Month:
                        hitInfo = new System.ValueTuple<Infragistics.Win.UltraWinSchedule.Appointment, System.Drawing.Point>(monthView.GetAppointmentFromPoint(e.Location), monthView.PointToScreen(e.Location));
                        break;

                    default:
                        hitInfo = new System.ValueTuple<Infragistics.Win.UltraWinSchedule.Appointment, System.Drawing.Point>(null, default);
                        break;
                }

                contextAppointment = hitInfo.Item1;
                screenPoint = hitInfo.Item2;
                if (contextAppointment != null)
                {
                    for (int index = 0, lastIndex = calendarInfo.Appointments.Count - 1; index <= lastIndex; index++)
                    {
                        calendarInfo.Appointments[index].Selected = false;
                    }

                    contextAppointment.Selected = true;
                    RaiseSelectionChanged(new ItemTarget(GetContextCell(), PointConverter.AsPair(screenPoint)));
                }
            }
        }
        catch
        {
        }
    }

    /// <summary>
    /// Depends on `contextAppointment` having been set by a right click. Its `DataKey` maps back
    /// into `cells` the same way the other handlers map it.
    /// </summary>
    MeasurementCell GetContextCell()
    {
        return cells[ValueConversions.ToIntFromNumeric(contextAppointment.DataKey, 0)];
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
    /// Builds the three schedule controls. They share one `calendarInfo` and one `calendarLook`,
    /// all send `MouseDown` to `OnScheduleMouseDown`, and all serve as templates for the print
    /// document. `BeginInit` and `EndInit` bracket the property setup of all three.
    /// </summary>
    void InitializeComponent()
    {
        components = new System.ComponentModel.Container();
        monthView = new Infragistics.Win.UltraWinSchedule.UltraMonthViewSingle();
        monthView.MouseDown += OnScheduleMouseDown;
        calendarInfo = new Infragistics.Win.UltraWinSchedule.UltraCalendarInfo(components);
        calendarLook = new Infragistics.Win.UltraWinSchedule.UltraCalendarLook(components);
        dayView = new Infragistics.Win.UltraWinSchedule.UltraDayView();
        dayView.MouseDown += OnScheduleMouseDown;
        weekView = new Infragistics.Win.UltraWinSchedule.UltraWeekView();
        weekView.MouseDown += OnScheduleMouseDown;
        printDocument = new Infragistics.Win.UltraWinSchedule.UltraSchedulePrintDocument(components);
        ((System.ComponentModel.ISupportInitialize)monthView).BeginInit();
        ((System.ComponentModel.ISupportInitialize)dayView).BeginInit();
        ((System.ComponentModel.ISupportInitialize)weekView).BeginInit();
        SuspendLayout();
        monthView.AutoAppointmentDialog = false;
        monthView.CalendarInfo = calendarInfo;
        monthView.CalendarLook = calendarLook;
        monthView.Name = Strings.Lookup("");
        monthView.TabIndex = 1;
        monthView.WeekendDisplayStyle = (Infragistics.Win.UltraWinSchedule.WeekendDisplayStyleEnum)1;
        calendarInfo.AppointmentActionsEnabled = false;
        calendarLook.ViewStyle = (Infragistics.Win.UltraWinSchedule.ViewStyle)4;
        dayView.AutoAppointmentDialog = false;
        dayView.CalendarInfo = calendarInfo;
        dayView.CalendarLook = calendarLook;
        dayView.Name = Strings.Lookup("");
        dayView.TabIndex = 2;
        weekView.AutoAppointmentDialog = false;
        weekView.CalendarInfo = calendarInfo;
        weekView.CalendarLook = calendarLook;
        weekView.Name = Strings.Lookup("");
        weekView.TabIndex = 3;
        printDocument.CalendarInfo = calendarInfo;
        printDocument.CalendarLook = calendarLook;
        printDocument.TemplateDayView = dayView;
        printDocument.TemplateMonthViewSingle = monthView;
        printDocument.TemplateWeekView = weekView;
        AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        Controls.Add(weekView);
        Controls.Add(dayView);
        Controls.Add(monthView);
        Name = Strings.Lookup("");
        ((System.ComponentModel.ISupportInitialize)monthView).EndInit();
        ((System.ComponentModel.ISupportInitialize)dayView).EndInit();
        ((System.ComponentModel.ISupportInitialize)weekView).EndInit();
        ResumeLayout(false);
    }

    /// <summary>
    /// Creates the single save dialog that every instance shares through `SaveDialog`.
    /// </summary>
    static ScheduleView()
    {
        saveFileDialog = ExportableView.CreateImageSaveDialog(false);
    }

    /// <summary>
    /// Adds one row for a time-zone segment. The zone name is the subject, and the formatted zone
    /// label is both the description and the cell label. The row index comes from `items`, so
    /// callers must pass the same list the handlers index, as `RefreshData` does with `cells`.
    /// </summary>
    internal static void AddSegmentRows(LocalMoment moment, System.DateTime start, System.DateTime end, System.Data.DataTable table, System.Collections.Generic.List<MeasurementCell> items, DiaryEntry source)
    {
        System.Data.DataRow row = table.NewRow();
        string label = moment.FormatZoneLabel();
        row[4] = "p" + source.Id2;
        row[0] = moment.ZoneName;
        row[1] = label;
        row[2] = MarketFormatting.ToLocalTime(start);
        row[3] = MarketFormatting.ToLocalTime(end);
        row[5] = false;
        MeasurementCell cell = new MeasurementCell(moment, new DateTimeRange(start, end), source, label);
        items.Add(cell);
        row[6] = items.Count - 1;
        table.Rows.Add(row);
    }
}
