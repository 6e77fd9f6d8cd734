/*
 * Groups one or more diary entries with cycles and activities over a shared time window and step,
 * and builds per-entry tables, activity reports and sample slices from them. The window is stored
 * twice: anchor holds the range after MarketFormatting.ToUtcRange, while StartValue and EndValue
 * are built from the range as it was passed in. Anchor, Step and Window setters go through
 * BusExtensions.TrySet so that changes are notified, whereas ApplyWindow in silent mode writes the
 * fields directly. A map gives each entry id a number drawn from the values already in use, and
 * the map is pruned when entries leave Sources. Most members near the end forward to the same
 * state under other names.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text.Json.Serialization;

public sealed class SeriesCollection : SeriesBase
{
    string? customName;
    ItemList<DiaryEntry> sources;
    ItemList<Cycle2> targets;
    ItemList<Activity> extras;
    DisplayOptions sheet;
    ChartAxisState catalog;
    CartesianChartModel? metadata;
    Dictionary<int, int> idMap;
    DateTimeRange anchor;
    LocalMoment startValue;
    LocalMoment endValue;
    TimeSpan step;
    ItemQueue builder;
    TimelineOptions options;
    TrendViewSettings config;

    /// <summary>
    /// Copies the source's entries, cycles, activities, its stored anchor and its step, takes kind
    /// from the caller, and wraps the source's Config in a new TrendViewSettings.
    /// </summary>
    internal SeriesCollection(SeriesCollection source, ItemKind kind) : this(source.Sources, source.Targets, source.Extras, source.anchor, source.step, kind, new TrendViewSettings(source.Config))
    {
    }
    internal SeriesCollection(IEnumerable<DiaryEntry> entries, IEnumerable<Cycle2> cycles, IEnumerable<Activity> activities, DateTimeRange range, TimeSpan stepSize, ItemKind kind, TrendViewSettings settings)
    {
        sheet = DisplayOptions.Create(null);
        catalog = new ChartAxisState();
        idMap = new();
        options = new TimelineOptions();
        sources = new(entries, false);
        targets = new(cycles, true);
        extras = new(activities, true);
        // Fills anchor, StartValue and EndValue together before the step is set; Builder below is
        // seeded with the raw range, not the converted one.
        UpdateAnchor(range);
        step = stepSize;
        Builder = new(new ReminderItem(range, stepSize, kind, ProcessPhase.None));
        Config = settings;
        // Keeps IdMap in step with Sources: whenever Sources changes, ids that are no longer among
        // the entries are dropped. For example, with map {3→0, 7→1} and only entry 7 left, key 3
        // is removed and 7 keeps 1.
        Sources.CollectionChanged += (sender, args) =>
        {
            // Skips the work when the map is empty or null.
            if (!(IdMap?.Count > 0)) return;
            // The keys are copied to a list first because entries are removed from the dictionary
            // inside the loop.
            var knownIds = IdMap.Keys.ToList();
            var currentIds = SourceIds.ToList();
            foreach (int id in knownIds)
                if (!currentIds.Contains(id))
                    IdMap.Remove(id);
        };
    }

    /// <summary>
    /// Falls back to the joined source names whenever no custom name is set.
    /// </summary>
    public override string DisplayName => CustomName ?? TextFormatter.JoinNames(Sources);

    internal string? CustomName
    {
        get => customName;
        set => customName = value;
    }

    /// <summary>
    /// Clears both the custom name and the chart model, and clearing the model goes through the
    /// notifying Metadata setter.
    /// </summary>
    internal void ResetNames()
    {
        CustomName = null;
        Metadata = null;
    }

    public ItemList<DiaryEntry> Sources => sources;

    public bool HasMultipleSources => Sources.Count > 1;

    /// <summary>
    /// Fewer than two sources count as unique. Otherwise the distinct normalized titles are
    /// counted: titles a, a, b give 2 distinct for 3 sources, so the result is false.
    /// </summary>
    public bool HasUniqueNames => Sources.Count >= 2 ? Sources.Select(entry => entry.NormalizedTitle).Distinct().Count() == Sources.Count : true;

    /// <summary>
    /// First() throws when Sources is empty, and so does every member below that falls back to it.
    /// </summary>
    public DiaryEntry FirstSource => Sources.First();

    public IEnumerable<int> SourceIds => Sources.Select(entry => entry.Id2);

    public string DefaultName => TextFormatter.JoinNames(Sources);

    public ItemList<Cycle2> Targets => targets;

    public IEnumerable<int> TargetIds => Targets.Select(cycle => cycle.Id2);

    internal ItemList<Activity> Extras => extras;

    public IEnumerable<int> ExtraIds => Extras.Select(activity => activity.Id2);

    /// <summary>
    /// Pairs each source with each target, source-major, with 0 as the third argument. For example,
    /// 2 sources and 3 targets give 6 keys.
    /// </summary>
    internal LinkKey[] FlattenPairs() => Sources
    .SelectMany(entry => Targets.Select(cycle => new LinkKey(entry, cycle, 0))).ToArray();

    /// <summary>
    /// One table per source. All of them share the same window and step, which are the arguments
    /// when given and Anchor and Step otherwise.
    /// </summary>
    internal SeriesTable[] BuildFrames(DateTimeRange? range = default,TimeSpan? stepSize = default)
    {
        return Sources.Select(entry =>
        {
            DateTimeRange window = range.HasValue ? range.GetValueOrDefault() : Anchor;
            return new SeriesTable(entry, window, stepSize.HasValue ? stepSize.GetValueOrDefault() : this.Step, Targets);
        }).ToArray();
    }

    /// <summary>
    /// A null entry means the first source.
    /// </summary>
    internal SeriesTable BuildFrame(DiaryEntry? entry = null,DateTimeRange? range = default,TimeSpan? stepSize = default)
    {
        DiaryEntry source = entry;
        if (entry == null)
            source = FirstSource;
        DateTimeRange window = range.HasValue ? range.GetValueOrDefault() : this.Anchor;
        return new(source, window, stepSize.HasValue ? stepSize.GetValueOrDefault() : this.Step, Targets);
    }

    /// <summary>
    /// Hands every source and every activity to Activity.BuildReports in a single call, with the
    /// same range and step defaults as BuildFrames.
    /// </summary>
    internal SourceCollection[] BuildBlocks(DateTimeRange? range = default,TimeSpan? stepSize = default,bool includeAll = true)
    {
        ItemList<DiaryEntry> entries = this.Sources;
        ItemList<Activity> activities = this.Extras;
        DateTimeRange window = range.HasValue ? range.GetValueOrDefault() : this.Anchor;
        return Activity.BuildReports(entries, activities, window, stepSize.HasValue ? stepSize.GetValueOrDefault() : this.Step, includeAll);
    }

    /// <summary>
    /// Single-entry form of BuildBlocks. It resolves a null entry to the first source and passes
    /// true as the final argument to Activity.BuildReport.
    /// </summary>
    internal SourceCollection BuildBlock(DiaryEntry? entry = null,DateTimeRange? range = default,TimeSpan? stepSize = default,bool includeAll = true)
    {
        DiaryEntry source = entry;
        if (entry == null)
            source = FirstSource;
        ItemList<Activity> activities = this.Extras;
        DateTimeRange window = range.HasValue ? range.GetValueOrDefault() : this.Anchor;
        return Activity.BuildReport(source, activities, window, stepSize.HasValue ? stepSize.GetValueOrDefault() : this.Step, includeAll, true);
    }

    /// <summary>
    /// Builds one sample per row view of the entry's table. Each sample carries only the activities
    /// that are enabled at that view's time.
    /// </summary>
    internal SampleSet[] BuildSlices(DiaryEntry? entry = null)
    {
        List<SampleSet> samples = new();
        SeriesTable table = BuildFrame(entry);
        // Takes the entry back from the table so the report below is built for the same source the
        // table used.
        if (entry == null)
            entry = table.Source;
        SourceCollection reports = BuildBlock(entry);
        foreach (EntryView view in table)
        {
            DateTime createdAt = view.CreatedAt;
            Activity[] active = reports.SourcesAt(createdAt).Where(activity => activity.IsEnabled).ToArray();
            SampleSet sample = new SampleSet(createdAt, view.ToArray<PageValue>(), active, new LocalMoment(createdAt), entry);
            samples.Add(sample);
        }
        return samples.ToArray();
    }

    /// <summary>
    /// Adds one row per time-grouped value of every source over Anchor. The caller's callback fills
    /// each row before it is added to the table.
    /// </summary>
    internal void FillTable(DataTable table, Action<SeriesCollection, DataRow, MeasurementCell> fill)
    {
        // With fewer than two targets nothing is added.
        if (Targets.Count < 2)
            return;
        foreach (DiaryEntry entry in Sources)
        {
            List<Stamped<Quartet>> grouped;
            foreach (Stamped<Quartet> stamped in ChartMath.GroupSeriesByTime(entry.Date, Anchor, Targets.ToArray(), out grouped).Order())
            {
                (Quartet value, DateTime time) = stamped;
                // The stamps are ordered, so the first one past the window's end ends the scan for
                // this entry.
                if (time > Anchor.End)
                    break;
                DataRow row = table.NewRow();
                MeasurementCell cell = new MeasurementCell(value, time, entry, null);
                fill(this, row, cell);
                table.Rows.Add(row);
            }
        }
    }

    internal DisplayOptions Sheet
    {
        get => sheet;
        set => sheet = value;
    }

    internal ChartAxisState Catalog
    {
        get => catalog;
        set => catalog = value;
    }

    [JsonPropertyName("")]
    public CartesianChartModel? Metadata
    {
        get => metadata;
        set => this.SetClassIfChanged(ref metadata, value, null, NotifyFlags.None, Strings.Lookup(""), 0);
    }

    Dictionary<int, int> IdMap
    {
        get => idMap;
        set => idMap = value;
    }

    /// <summary>
    /// Returns the number already stored for the entry's id. Otherwise it asks
    /// BaseConverter.NextValue for a new value based on the numbers already in use, stores it under
    /// the id and returns it.
    /// </summary>
    public int GetOrAssignId(DiaryEntry entry)
    {
        if (IdMap.TryGetValue(entry.Id2, out var id))
            return id;
        var existing = IdMap.Values.ToArray();
        return IdMap[entry.Id2] = BaseConverter.NextValue<int>(existing, 0);
    }

    internal DateTimeRange Anchor
    {
        get => anchor;
        // UpdateAnchor runs only when TrySet reports a change. It then overwrites the just-set
        // anchor with its UTC form and refreshes the local moments.
        set { if (BusExtensions.TrySet(this, ref anchor, value, null, null, NotifyFlags.None, Strings.Lookup(""), default(BindingOptions<BindingTarget>))) UpdateAnchor(value); }
    }

    /// <summary>
    /// Only anchor is converted; the start and end moments come from the unconverted input range.
    /// </summary>
    void UpdateAnchor(DateTimeRange range)
    {
        anchor = MarketFormatting.ToUtcRange(range);
        StartValue = new LocalMoment(range.Start);
        EndValue = new LocalMoment(range.End);
    }

    internal LocalMoment StartValue
    {
        get => startValue;
        private set => startValue = value;
    }

    internal LocalMoment EndValue
    {
        get => endValue;
        private set => endValue = value;
    }

    internal TimeSpan Step
    {
        get => step;
        set => BusExtensions.TrySet(this, ref step, value, null, null, NotifyFlags.None, Strings.Lookup(""), default(BindingOptions<BindingTarget>));
    }

    /// <summary>
    /// Counts the points from the range start to its end at each step, inclusive. For example, a
    /// 10-hour range with a 3-hour step gives floor(3.33) + 1 = 4. A zero step gives 1.
    /// </summary>
    public int PageCount
    {
        get
        {
            if (!DateTimeHelpers.IsZero(step))
                return (int)Math.Floor(anchor.Length.TotalSeconds / step.TotalSeconds) + 1;
            else
                return 1;
        }
    }

    internal TimeViewport Window
    {
        get => new TimeViewport(anchor, step);
        // Captures the previous viewport before any write. The non-short-circuit | makes sure the
        // step is still set when the range has already changed, and a single Window-level
        // notification follows if either one changed.
        set
        {
            TimeViewport previous = Window;
            bool changed = BusExtensions.TrySet(this, ref anchor, value.Range, null, null, NotifyFlags.None, Strings.Lookup(""), default(BindingOptions<BindingTarget>));
            if (changed)
                UpdateAnchor(value.Range);
            if (changed | BusExtensions.TrySet(this, ref step, value.Step, null, null, NotifyFlags.None, Strings.Lookup(""), default(BindingOptions<BindingTarget>)))
                BusExtensions.TryModify(this, previous, value, null, default(BindingOptions<IEqualityComparer<TimeViewport>>), Strings.Lookup(""), default(BindingOptions<BindingTarget>));
        }
    }

    /// <summary>
    /// A null viewport does nothing. Silent mode writes the fields with no notification, while the
    /// normal path uses the Anchor and Step setters one after the other, each notifying on its own.
    /// </summary>
    internal void ApplyWindow(TimeViewport? viewport,bool silent = false)
    {
        if (!viewport.HasValue)
            return;
        if (silent)
        {
            UpdateAnchor(viewport.Value.Range);
            step = viewport.Value.Step;
        }
        else
        {
            Anchor = viewport.Value.Range;
            Step = viewport.Value.Step;
        }
    }

    /// <summary>
    /// Sets Config.IsDirty and Options.IsEnabled to the same value.
    /// </summary>
    internal void SetReadOnly(bool value)
    {
        Config.IsDirty = value;
        Options.IsEnabled = value;
    }

    internal ItemQueue Builder
    {
        get => builder;
        set => builder = value;
    }

    internal TimelineOptions Options
    {
        get => options;
        set => options = value;
    }

    internal TrendViewSettings Config
    {
        get => config;
        set => config = value;
    }

    // The members above under the other names their callers use.
    internal DateTimeRange Range { get => Anchor; set => Anchor = value; }

    internal DateTimeRange CurrentRange { get => Anchor; set => Anchor = value; }

    internal DateTimeRange VisibleRange { get => Anchor; set => Anchor = value; }

    internal DateTimeRange Period => Anchor;

    internal DateTimeRange Scope => Anchor;

    internal TimeSpan ZoomSpan { get => Step; set => Step = value; }

    internal TimeSpan Interval => Step;

    internal int PointCount => PageCount;

    internal TimeViewport Viewport { get => Window; set => Window = value; }

    internal void SetViewport(TimeViewport? viewport, bool silent = false) => ApplyWindow(viewport, silent);

    internal ItemQueue History => Builder;

    internal ItemQueue NavigationHistory => Builder;

    internal ItemQueue Navigator => Builder;

    internal CartesianChartModel? ChartModel { get => Metadata; set => Metadata = value; }

    internal CartesianChartModel? Model { get => Metadata; set => Metadata = value; }

    internal ChartAxisState AxisState => Catalog;

    internal DiaryEntry Entry => FirstSource;

    internal DiaryEntry CurrentEntry => FirstSource;

    internal IEnumerable<int> SelectedIds => SourceIds;

    internal ItemList<Cycle2> Cycles => Targets;

    internal IEnumerable<int> CycleIds => TargetIds;

    internal ItemList<Activity> Activities => Extras;

    internal SourceCollection[] LoadSources(DateTimeRange? range = default, TimeSpan? stepSize = default, bool includeAll = true) => BuildBlocks(range, stepSize, includeAll);

    internal SeriesTable GetEntryViews(DiaryEntry? entry = null, DateTimeRange? range = default, TimeSpan? stepSize = default) => BuildFrame(entry, range, stepSize);

    internal SourceCollection GetActivityOccurrences(DiaryEntry? entry = null, DateTimeRange? range = default, TimeSpan? stepSize = default, bool includeAll = true) => BuildBlock(entry, range, stepSize, includeAll);

    internal int GetEntryIndex(DiaryEntry entry) => GetOrAssignId(entry);

    internal TimeSpan TimeUnit => Step;

    internal TrendViewSettings TrendSettings => Config;

    internal TimelineOptions AutoNavOptions => Options;

    /// <summary>
    /// Only Options.IsEnabled changes; Config is left as it is.
    /// </summary>
    internal void SetAutoNavigating(bool newdatetimesense) => Options.IsEnabled = newdatetimesense;

    /// <summary>
    /// Returns the collection itself for callers that expect a separate navigation object.
    /// </summary>
    internal SeriesCollection Navigation => this;

    internal bool IsAutoNavigating => Options.IsEnabled;

    /// <summary>Whether a value tip names the person whose value it shows: when the collection shows several.</summary>
    internal bool TipOwner => HasMultipleSources;

    /// <summary>Whether the chart is drawn in its compact form (no data-label margin, small tips).</summary>
    internal bool IsCompact { get; set; }
    // The chart's look and how it names its series (ChartExporter).
    internal ChartTheme Theme { get; } = new ChartTheme();

    // Qualify series and section labels with their entry when several entries are shown.
    internal bool LabelByItem => HasMultipleSources;

    // Name the entries by their short title when those are unique.
    internal bool LabelWithOwner => HasUniqueNames;
    /// <summary>Exports of the session's grids keep the records' id column.</summary>
    internal bool ShowIds { get; set; }
}
