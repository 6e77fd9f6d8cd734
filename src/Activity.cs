/*
 * Models an activity whose criteria are a list of page bands, each pairing a cycle page with a
 * value interval, and keeps its settings in SQLite through LegacyDataImporter.Connection. Each
 * persisting setter writes its new value at once unless PersistEnabled is false, which the
 * constructors hold while they fill fields. EnumerateOccurrences samples a time range and turns
 * runs of moments that pass every band into ranges. BuildReport and BuildReports gather those
 * ranges for diary entries as ActivityOccurrence values, after WhereCriteriaValid drops activities
 * whose bands name an unregistered cycle.
 */
#nullable enable
using System.Data.SQLite;
using System.Diagnostics;
using System.Text.Json.Serialization;
#pragma warning disable CA2252

public class Activity : PaintedSeries, IEntity2<Activity>, IDisplayable2<string>
{
    public const string CustomActivityName = "Custom Activity";
    public const string ActivityDescriptionText = "Activity Description";

    public static ReadOnlySpan<int> SupportedKinds => [1, 2, 5];

    protected override string EntityName => Strings.Lookup("");

    /// <summary>
    /// Shared collection of loaded activities; its AssignId and DeleteRow carry out the database
    /// inserts and deletes.
    /// </summary>
    internal static readonly ActivityCollection Instances = new();
    internal static readonly TimeSpan DefaultInterval = DateTimeHelpers.Hour;
    internal static readonly ColorValue DefaultMode = ColorValue.NewItemColor;

    /// <summary>
    /// Builds an unsaved activity with Id2 0, enabled, and one band over a four-week cycle that
    /// accepts values from 0 to 100 with toggle Off.
    /// </summary>
    internal Activity()
    {
        PersistEnabled = false;
        nameValue = Strings.Lookup("");
        labelValue = Strings.Lookup("");
        criteriaValue.Add(new PageBand(new Cycle2(DateTimeHelpers.FourWeeks, Strings.Lookup(""), Level4.eln, 0),
                                       new Interval<double>(0, 100), 0, Toggle3.Off));
        Id2 = 0;
        isEnabledValue = true;
        PersistEnabled = true;
    }

    /// <summary>
    /// The one assignment here that does not go to a backing field, ColorValue, runs while
    /// PersistEnabled is still false.
    /// </summary>
    internal Activity(string name, string label, List<PageBand> criteria, bool isEnabled, int id, int sortOrder,
                      bool isRecurring, ColorValue color, ToggleState2 flags = default)
    {
        PersistEnabled = false;
        nameValue = name;
        labelValue = label;
        criteriaValue = criteria;
        Id2 = id;
        isEnabledValue = isEnabled;
        isRecurringValue = isRecurring;
        sortOrderValue = sortOrder;
        ColorValue = color;
        flagsValue = flags;
        PersistEnabled = true;
    }

    internal List<PageBand> Criteria
    {
        get => criteriaValue;
        // When persisting, first deletes every band row keyed by this activity's Id2, then inserts
        // each new band with the activity id, page id, Min, Max and flags, and stores the scalar
        // each insert returns in band.Id2. The delete has to come first or the old rows would stay
        // beside the new ones. There is no equality check, so assigning the same list again
        // rewrites all of its rows.
        set
        {
            criteriaValue = value;
            if (!PersistEnabled) return;
            SqliteHelpers.ExecuteNonQuery2(LegacyDataImporter.Connection,
                SqlBuilder<IFilteredQuery, IDefaultEntity>.Render(
                    SqlFragments.SetValue<DeleteQuery, IDefaultEntity>(
                        SqliteHelpers.SelectFromTableOnly(TableName.FromString(Strings.Lookup(""))),
                        ColumnName.FromString(Strings.Lookup("")), ObjectValue.FromInt32(Id2))));

            foreach (PageBand band in value)
                band.Id2 = SqliteHelpers.ExecuteScalarInt(LegacyDataImporter.Connection,
                    SqlBuilder<IValuedQuery, IDefaultEntity>.Render(
                        SqlFragments.ValueTuple<IJoinSource, IDefaultEntity>(
                            SqliteHelpers.SelectTableColumns(TableName.FromString(Strings.Lookup("")),
                                [
                                    ColumnName.FromString(Strings.Lookup("")), ColumnName.FromString(Strings.Lookup("")),
                                    ColumnName.FromString(Strings.Lookup("")), ColumnName.FromString(Strings.Lookup("")),
                                    ColumnName.FromString(Strings.Lookup(""))
                                ]),
                            [
                                ObjectValue.FromInt32(Id2), ObjectValue.FromInt32(band.Page.Id2),
                                ObjectValue.FromDouble(band.Band.Min), ObjectValue.FromDouble(band.Band.Max),
                                ObjectValue.FromInt64((long) band.Flags)
                            ])));
        }
    }

    private List<PageBand> criteriaValue = [];

    [JsonPropertyName("")]
    public bool IsEnabled
    {
        get => isEnabledValue;
        // An unchanged value returns early, so repeated sets issue no query; otherwise one column
        // of the row whose ID equals Id2 is updated.
        set
        {
            if (value == isEnabledValue) return;
            isEnabledValue = value;
            if (PersistEnabled)
                SqliteHelpers.ExecuteNonQuery2(LegacyDataImporter.Connection,
                    SqlBuilder<IFilteredQuery, IDefaultEntity>.Render(
                        SqlFragments.SetValue<IWhereQuery, IDefaultEntity>(
                            SqliteHelpers.SelectWhere(TableName.FromString(Strings.Lookup("")),
                                [ColumnValue.FromTuple((ColumnName.FromString(Strings.Lookup("")), value))]),
                            ColumnName.FromString("ID"), ObjectValue.FromInt32(Id2))));
        }
    }

    private bool isEnabledValue;

    internal bool IsRecurring
    {
        get => isRecurringValue;
        // Same pattern as IsEnabled: skipped when unchanged, otherwise one column of the row with
        // ID equal to Id2 is updated.
        set
        {
            if (value == isRecurringValue) return;
            isRecurringValue = value;
            if (PersistEnabled)
                SqliteHelpers.ExecuteNonQuery2(LegacyDataImporter.Connection,
                    SqlBuilder<IFilteredQuery, IDefaultEntity>.Render(
                        SqlFragments.SetValue<IWhereQuery, IDefaultEntity>(
                            SqliteHelpers.SelectWhere(TableName.FromString(Strings.Lookup("")),
                                [ColumnValue.FromTuple((ColumnName.FromString(Strings.Lookup("")), value))]),
                            ColumnName.FromString("ID"), ObjectValue.FromInt32(Id2))));
        }
    }

    private bool isRecurringValue;

    internal int SortOrder
    {
        get => sortOrderValue;
        // Skipped when unchanged; otherwise the stored sort order of the row with ID equal to Id2
        // is updated.
        set
        {
            if (value == sortOrderValue) return;
            sortOrderValue = value;
            if (PersistEnabled)
                SqliteHelpers.ExecuteNonQuery2(LegacyDataImporter.Connection,
                    SqlBuilder<IFilteredQuery, IDefaultEntity>.Render(
                        SqlFragments.SetValue<IWhereQuery, IDefaultEntity>(
                            SqliteHelpers.SelectWhere(TableName.FromString(Strings.Lookup("")),
                                [ColumnValue.FromTuple((ColumnName.FromString(Strings.Lookup("")), value))]),
                            ColumnName.FromString("ID"), ObjectValue.FromInt32(Id2))));
        }
    }

    private int sortOrderValue;

    /// <summary>
    /// Goes through StoredName, so every display label costs a database query.
    /// </summary>
    string IDisplayable2<string>.DisplayLabel() => StoredName;

    /// <summary>
    /// Runs a query on every access instead of using the cached name; a null result turns into an
    /// empty string through the converter and the trailing ?? fallback.
    /// </summary>
    internal string StoredName => SqliteHelpers.ExecuteScalarAs<string>(LegacyDataImporter.Connection,
                                      SqlBuilder<IFilteredQuery, IDefaultEntity>.Render(
                                          SqlFragments.SetValue<IJoinedQuery, IDefaultEntity>(
                                              SqlFragments.AppendClause<ColumnList, IDefaultEntity>(
                                                  SqliteHelpers.SelectAllColumns(Strings.Lookup("")), Strings.Lookup("")),
                                              ColumnName.FromString("ID"), ObjectValue.FromInt32(sortOrderValue))),
                                      value => value?.ToString() ?? "", null) ?? string.Empty;

    internal ToggleState2 Flags
    {
        get => flagsValue;
        set
        {
            if (value == flagsValue) return;
            flagsValue = value;
            if (PersistEnabled)
                SqliteHelpers.ExecuteNonQuery2(LegacyDataImporter.Connection,
                    SqlBuilder<IFilteredQuery, IDefaultEntity>.Render(
                        SqlFragments.SetValue<IWhereQuery, IDefaultEntity>(
                            SqliteHelpers.SelectWhere(TableName.FromString(Strings.Lookup("")),
                                [ColumnValue.FromTuple((ColumnName.FromString(Strings.Lookup("")), (long) value))]),
                            ColumnName.FromString("ID"), ObjectValue.FromInt32(Id2))));
        }
    }

    private ToggleState2 flagsValue;

    /// <summary>
    /// True only when the Active bit is set, whatever other bits Flags holds.
    /// </summary>
    internal bool IsCustomised => (Flags & ToggleState2.Active) != 0;

    public string Title => IsCustomised ? Name + " ‼" : Name;

    /// <summary>
    /// The extra lookup text is added only for customised activities, after the marker that Title
    /// already carries.
    /// </summary>
    public string FullTitle => Title + (IsCustomised ? Strings.Lookup("") : "");

    internal string RenderSummary(DateTimeRange range, DiaryEntry entry) => TextFormatter.FormatEntrySummary(this, range, entry);

    /// <summary>
    /// Sampling is finer than the caller's step but never finer than one hour: a one-day step
    /// samples every 4.8 hours, while a two-hour step gives 24 minutes, which is raised to 1 hour.
    /// A run starts at its first passing moment and ends at the last passing moment before a
    /// failing one. With includeBoundary false, runs whose start equals their end are dropped. With
    /// no bands, inside is never set, so nothing is yielded.
    /// </summary>
    internal IEnumerable<DateTimeRange> EnumerateOccurrences(DateTime start, DateTimeRange range, TimeSpan step,
                                                             bool includeBoundary = true)
    {
        bool inside = false;
        bool previousInside = false;
        DateTime previous = DateTime.MinValue;
        DateTime spanStart = DateTime.MaxValue;
        step = DateTimeHelpers.Max(step / 5d, DefaultInterval);

        foreach (DateTime moment in range.EnumerateByStep(step, false))
        {
            foreach (PageBand band in Criteria)
            {
                double value = band.Page.GetScore(moment, start);
                // A band passes when Contains XOR HasPositiveRange is true, so HasPositiveRange
                // inverts the interval test; the first failing band settles the moment as outside.
                inside = band.Band.Contains(value) ^ band.HasPositiveRange;
                if (!inside) break;
            }

            if (previousInside)
            {
                if (!inside)
                {
                    DateTimeRange span = new(spanStart, previous);
                    if (includeBoundary || !span.IsEmpty)
                        yield return span;
                }
            }
            else if (inside)
            {
                spanStart = moment;
            }

            previousInside = inside;
            previous = moment;
        }

        // A run still open when sampling ends is closed at range.End and is yielded whatever
        // includeBoundary says.
        if (previousInside)
            yield return new DateTimeRange(spanStart, range.End);
    }

    /// <summary>
    /// Filters the activities once and passes filter false to BuildReport, so the registry check is
    /// not repeated for each entry; the result holds one report per entry, in input order, and is
    /// empty for no entries.
    /// </summary>
    internal static SourceCollection[] BuildReports(IEnumerable<DiaryEntry> entries, IEnumerable<Activity> activities,
                                                    DateTimeRange range, TimeSpan step, bool includeBoundary = true)
    {
        Activity[] valid = WhereCriteriaValid(activities).ToArray();
        List<SourceCollection> reports = [];
        foreach (DiaryEntry entry in entries)
            reports.Add(BuildReport(entry, valid, range, step, includeBoundary, false));

        return reports.ToArray();
    }

    internal static SourceCollection BuildReport(DiaryEntry entry, IEnumerable<Activity> activities,
                                                 DateTimeRange range, TimeSpan step, bool includeBoundary,
                                                 bool filter = true)
    {
        IEnumerable<Activity> source = filter ? WhereCriteriaValid(activities).ToArray() : activities;
        // The step is floored at one hour here and then divided by five and floored again inside
        // EnumerateOccurrences: a three-hour step gives max(36 minutes, 1 hour), so samples fall
        // one hour apart.
        step = DateTimeHelpers.Max(step, DefaultInterval);
        SourceCollection report = new(entry);
        DateTime start = entry.Date;
        foreach (Activity activity in source)
            CollectionExtensions2.AddEnumerable<ActivityOccurrence, IEnumerable<ActivityOccurrence>>(report,
                activity.EnumerateOccurrences(start, range, step, includeBoundary)
                        .Where(occurrence => occurrence.Duration > DateTimeHelpers.Minute)
                        .Select(occurrence => new ActivityOccurrence(activity, occurrence)));

        return report;
    }

    /// <summary>
    /// An activity with no bands passes, because All is true on an empty sequence. The result is
    /// lazy, so callers call ToArray to run the check once.
    /// </summary>
    internal static IEnumerable<Activity> WhereCriteriaValid(IEnumerable<Activity> activities) =>
        activities.Where(activity => activity.Criteria.Select(band => band.Page.Id2)
                                             .All(id => Cycle2.Registry.ContainsKey(id)));
}
#nullable restore
