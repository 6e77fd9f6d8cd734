/*
 * Models a repeating cycle that either uses its own length or takes its values from a template
 * group of other cycles, and answers timing questions about a sine-shaped curve over that cycle.
 * LoadAll reads stored rows into the shared static Registry. Each constructor switches
 * PersistEnabled off while it fills fields and switches it back on at the end. After that, each
 * persisting setter writes its one column to the row whose ID equals Id2. UsesOwnValues, derived
 * from the template's kind, chooses between two paths in most queries: closed-form arithmetic over
 * Duration, or sampling the curve through SampleCurve and GetValueAtTime and then grouping or
 * pairing the samples. Value and score lookups over a template combine the member cycles' results
 * by minimum, maximum, random pick or average, according to the template kind.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text.Json.Serialization;

/// <summary>
/// Represents a repeating cycle whose length is either set directly or taken from a template of other cycles.
/// Values are persisted to the local database when <see cref="ModelBase.PersistEnabled"/> is set.
/// </summary>
public sealed partial class Cycle2 : PaintedSeries, IEntity2<Cycle2>, IHasId, IIdentified, IKeyed<int>, IValueSource3<int>, IEquatable<Cycle2>, IComparable2<Level4>, IEquatable2<Level4>
{
    /// <summary>
    /// Backing field for DefaultFlag, whose getter resets it, so each value set is read only once.
    /// </summary>
    static bool defaultFlag;

    /// <summary>
    /// Specifies the default name of a new cycle.
    /// </summary>
    public const string CustomName = "Custom Cycle";

    /// <summary>
    /// Specifies the default description text of a new cycle.
    /// </summary>
    public const string DefaultDescription = "No description";

    /// <summary>
    /// Number of sine samples that SampleWindow takes per full cycle when it averages a window; a
    /// window half a cycle long gets 12 samples.
    /// </summary>
    const int SamplesPerCycle = 24;
    /// <summary>
    /// Divides the own length into the Resolution step, so a 30-day cycle steps by 1.8 hours.
    /// SampleWindow also treats a window no longer than cycleLength divided by this as a single
    /// point.
    /// </summary>
    const int ResolutionDivisor = 400;
    /// <summary>
    /// Value that GetValueAt and SampleWindow return when there is no usable cycle length to
    /// sample.
    /// </summary>
    const double MinimumValue = 0.01;

    /// <summary>
    /// Holds all loaded cycles.
    /// </summary>
    public static readonly PageRepository Registry = new PageRepository();

    /// <summary>
    /// Gets the shortest cycle length that is sampled.
    /// </summary>
    public static readonly TimeSpan MinimumSpan = DateTimeHelpers.Minute * 2d;

    TimeSpan __Duration;
    /// <summary>
    /// Cached result of TagText; the Tags setter clears it so the next read rebuilds it.
    /// </summary>
    string? __TagText;
    /// <summary>
    /// Filled by splitting a comma-separated text in the full constructor. The Tags setter persists
    /// it joined with commas, the same format the constructor splits.
    /// </summary>
    string[] __Tags;
    /// <summary>
    /// Cached result of LabelText; the Labels setter resets it through the private setter.
    /// </summary>
    string? __LabelText;
    string[] __Labels;
    /// <summary>
    /// Can be forced to Sinusodial by the full constructor or the Template setter when a
    /// non-Automatic template is attached, unless it is MAI or WBTB.
    /// </summary>
    Level4 __Kind;
    bool __IsLocked;
    /// <summary>
    /// Starts as PageGroup.Empty unless a template is passed in. Its Kind decides UsesOwnValues and
    /// therefore which path every query takes.
    /// </summary>
    PageGroup __Template;

    /// <summary>
    /// Returns the flag and clears it.
    /// </summary>
    internal static bool DefaultFlag
    {
        get
        {
            // The value is copied before the field is cleared, so the first read after a set
            // returns it and any later read returns false until the flag is set again.
            bool value = defaultFlag;
            defaultFlag = false;
            return value;
        }
        set => defaultFlag = value;
    }

    /// <summary>
    /// Reads the stored cycles and adds them to the <see cref="Registry"/>.
    /// </summary>
    internal static void LoadAll()
    {
        // Each row of the query result becomes one Cycle2 added to Registry; the query text is
        // assembled from looked-up strings.
        foreach (DataRow row in SqliteHelpers.FillTable(LegacyDataImporter.Connection, SqlBuilder<IJoinedQuery, IDefaultEntity>.Render(SqlFragments.AppendClause<ColumnList, IDefaultEntity>(SqliteHelpers.SelectAllColumns("*"), Strings.Lookup("")))).Rows)
        {
            // The period column holds the template's id: a value of zero or less yields
            // PageGroup.Empty, and a positive value is looked up in PageGroup.Repository.
            int period = ValueConversions.ToIntFromNumeric(row[Strings.Lookup("")], 0);
            // The length column is read as whole seconds. Numeric columns default to 0 and text
            // columns to an empty string when null. The colour comes from a stored ARGB integer.
            // The full constructor may still replace the stored kind.
            Registry.AddItem(new Cycle2(new TimeSpan(0, 0, ValueConversions.ToIntFromNumeric(row[Strings.Lookup("")], 0)), row[Strings.Lookup("")]?.ToString() ?? string.Empty, (Level4)ValueConversions.ToIntFromNumeric(row[Strings.Lookup("")], 0), LegacyDataImporter.ToIntOrDefault(row["ID"], 0), period > 0 ? PageGroup.Repository[period] : PageGroup.Empty, row[Strings.Lookup("")]?.ToString() ?? string.Empty, ColorValue.FromArgb(ValueConversions.ToIntFromNumeric(row[Strings.Lookup("")], 0)), LegacyDataImporter.ToBool(row[Strings.Lookup("")]), row[Strings.Lookup("")]?.ToString() ?? string.Empty, row[Strings.Lookup("")]?.ToString() ?? string.Empty));
        }
    }

    protected override string EntityName => Strings.Lookup("");

    public Cycle2()
    {
        // Persistence is off while the defaults are assigned, so any persisting setter used here
        // issues no database update.
        PersistEnabled = false;
        __Duration = DateTimeHelpers.ThirtyDays;
        nameValue = CustomName;
        __Kind = Level4.DSwitch;
        // A new default cycle takes id 1.
        Id2 = 1;
        __Template = PageGroup.Empty;
        labelValue = CustomName;
        ColorValue = ColorValue.Default;
        PersistEnabled = true;
    }

    public Cycle2(TimeSpan cycleLength, string cycleLabelString, Level4 cycleType, int programId)
    {
        // Same pattern as the default constructor; this overload attaches no template and uses
        // DefaultDescription as the label.
        PersistEnabled = false;
        __Duration = cycleLength;
        nameValue = cycleLabelString;
        __Kind = cycleType;
        Id2 = programId;
        __Template = PageGroup.Empty;
        labelValue = DefaultDescription;
        ColorValue = ColorValue.Default;
        PersistEnabled = true;
    }

    /// <param name="tags">Comma separated tag texts.</param>
    /// <param name="labels">Comma separated label texts.</param>
    public Cycle2(TimeSpan cycleLength, string cycleLabelString, Level4 cycleType, int id, PageGroup template, string label, ColorValue color, bool isLocked, string tags, string labels)
    {
        // With persistence off, the kind coercion and the assignments below change only memory.
        PersistEnabled = false;
        __Duration = cycleLength;
        nameValue = cycleLabelString;
        __Kind = cycleType;
        Id2 = id;
        __Template = template;
        // A non-Automatic template means the template supplies the values. The kind then becomes
        // Sinusodial unless it is MAI or WBTB, matching the Template setter; for example, a
        // DSwitch row with a Longest template loads as Sinusodial.
        if (__Template.Kind != Stage3.Automatic && __Kind is not Level4.MAI and not Level4.WBTB)
        {
            __Kind = Level4.Sinusodial;
        }
        labelValue = label;
        ColorValue = color;
        __IsLocked = isLocked;
        // RemoveEmptyEntries drops blank pieces, so "a,,b" gives two tags and an empty column
        // gives an empty array.
        __Tags = tags.Split(",", StringSplitOptions.RemoveEmptyEntries);
        __Labels = labels.Split(",", StringSplitOptions.RemoveEmptyEntries);
        PersistEnabled = true;
    }

    /// <summary>
    /// Gets and sets the cycle length.
    /// </summary>
    [JsonPropertyName("CycleLength")]
    public TimeSpan Duration
    {
        get => __Duration;
        set
        {
            // The field is assigned before the write, so the in-memory value changes even when
            // persistence is off.
            __Duration = value;
            // Stores the length as total seconds, for example 2 hours as 7200, in the row with
            // this Id2; LoadAll reads it back as whole seconds.
            if (PersistEnabled) SqliteHelpers.ExecuteNonQuery2(LegacyDataImporter.Connection, SqlBuilder<IFilteredQuery, IDefaultEntity>.Render(SqlFragments.SetValue<IWhereQuery, IDefaultEntity>(SqliteHelpers.SelectWhereEquals(TableName.FromString(Strings.Lookup("")), ColumnName.FromString(Strings.Lookup("")), ObjectValue.FromDouble(value.TotalSeconds)), ColumnName.FromString("ID"), ObjectValue.FromInt32(Id2))));
        }
    }

    /// <summary>
    /// Gets the average length of the template's cycles, or the own length.
    /// </summary>
    public TimeSpan StartTime
    {
        get
        {
            // A template with no pages falls back to the own length, just as a template-free cycle
            // does.
            if (!UsesOwnValues)
            {
                PageGroup template = Template;
                if (template != null && template.Pages.Length != 0)
                {
                    // When the template supplies values, this is the average of its member cycle
                    // lengths rather than this cycle's Duration.
                    return template.AverageDuration;
                }
            }
            return __Duration;
        }
    }

    /// <summary>
    /// Gets the length of the template, or the own length.
    /// </summary>
    public TimeSpan EndTime
    {
        get
        {
            if (!UsesOwnValues)
            {
                PageGroup template = Template;
                if (template != null && template.Pages.Length != 0)
                {
                    // Unlike StartTime, this returns the template's own Duration, which
                    // SampleCurve uses to cap its sampling interval.
                    return template.Duration;
                }
            }
            return __Duration;
        }
    }

    /// <summary>
    /// Gets the text built from <see cref="Tags"/>.
    /// </summary>
    public string TagText => __TagText ??= TextFormatter.JoinList(Tags, true);

    /// <summary>
    /// Gets and sets the tag texts.
    /// </summary>
    [JsonPropertyName("CycleSegmentLabels")]
    public string[] Tags
    {
        get => __Tags;
        set
        {
            __Tags = value;
            // Clears the TagText cache so the next read rebuilds it from the new array.
            __TagText = null;
            if (PersistEnabled) SqliteHelpers.ExecuteNonQuery2(LegacyDataImporter.Connection, SqlBuilder<IFilteredQuery, IDefaultEntity>.Render(SqlFragments.SetValue<IWhereQuery, IDefaultEntity>(SqliteHelpers.SelectWhereEquals(TableName.FromString(Strings.Lookup("")), ColumnName.FromString(Strings.Lookup("")), ObjectValue.FromString(StringJoiner.Join<string>(value, ",", null))), ColumnName.FromString("ID"), ObjectValue.FromInt32(Id2))));
        }
    }

    /// <summary>
    /// Gets the text built from <see cref="Labels"/>.
    /// </summary>
    public string LabelText
    {
        // Built on the first read and cached until the Labels setter clears it.
        get => __LabelText ??= TextFormatter.JoinList(Labels, true);
        private set => __LabelText = value;
    }

    /// <summary>
    /// Gets and sets the label texts.
    /// </summary>
    [JsonPropertyName("GuideSegmentLabels")]
    public string[] Labels
    {
        get => __Labels;
        set
        {
            __Labels = value;
            // Goes through the private setter to clear the cache, so the next LabelText read
            // rebuilds it.
            LabelText = null!;
            if (PersistEnabled) SqliteHelpers.ExecuteNonQuery2(LegacyDataImporter.Connection, SqlBuilder<IFilteredQuery, IDefaultEntity>.Render(SqlFragments.SetValue<IWhereQuery, IDefaultEntity>(SqliteHelpers.SelectWhereEquals(TableName.FromString(Strings.Lookup("")), ColumnName.FromString(Strings.Lookup("")), ObjectValue.FromString(StringJoiner.Join<string>(value, ",", null))), ColumnName.FromString("ID"), ObjectValue.FromInt32(Id2))));
        }
    }

    /// <summary>
    /// Returns whether this cycle has any tag or label text.
    /// </summary>
    internal bool HasText => StringExtensions.HasValue(TagText) || StringExtensions.HasValue(LabelText);

    /// <summary>
    /// Returns whether the kind is one of the fixed kinds.
    /// </summary>
    internal bool IsFixed => __Kind is Level4.DSwitch or Level4.Sinusodial;

    /// <summary>
    /// Gets and sets the kind of this cycle.
    /// </summary>
    [JsonPropertyName("CycleType")]
    public Level4 Kind
    {
        get => __Kind;
        set
        {
            __Kind = value;
            // Persists the enum's integer value. Kind changes made by the Template setter write
            // the field directly and do not pass through here.
            if (PersistEnabled) SqliteHelpers.ExecuteNonQuery2(LegacyDataImporter.Connection, SqlBuilder<IFilteredQuery, IDefaultEntity>.Render(SqlFragments.SetValue<IWhereQuery, IDefaultEntity>(SqliteHelpers.SelectWhereEquals(TableName.FromString(Strings.Lookup("")), ColumnName.FromString(Strings.Lookup("")), ObjectValue.FromInt32((int)value)), ColumnName.FromString("ID"), ObjectValue.FromInt32(Id2))));
        }
    }

    /// <summary>
    /// Gets the key used for grouping.
    /// </summary>
    public string Key => "C_" + Id2 + '_';

    /// <summary>
    /// The first three characters of Name, taken through StringExtensions.Left.
    /// </summary>
    internal string ShortKey => StringExtensions.Left(Name, 3, string.Empty);

    /// <summary>
    /// Gets and sets whether this cycle is locked.
    /// </summary>
    [JsonPropertyName("TimeSensitive")]
    public bool IsLocked
    {
        get => __IsLocked;
        set
        {
            __IsLocked = value;
            // Persists the flag for the row with this Id2, only when PersistEnabled is set.
            if (PersistEnabled) SqliteHelpers.ExecuteNonQuery2(LegacyDataImporter.Connection, SqlBuilder<IFilteredQuery, IDefaultEntity>.Render(SqlFragments.SetValue<IWhereQuery, IDefaultEntity>(SqliteHelpers.SelectWhereEquals(TableName.FromString(Strings.Lookup("")), ColumnName.FromString(Strings.Lookup("")), ObjectValue.FromBoolean(value)), ColumnName.FromString("ID"), ObjectValue.FromInt32(Id2))));
        }
    }

    /// <summary>
    /// Returns <c>true</c> if <see cref="Duration"/> is used; <c>false</c> if the <see cref="Template"/> supplies the cycles.
    /// </summary>
    public bool UsesOwnValues => (Template?.Kind ?? Stage3.Automatic) == Stage3.Automatic;

    /// <summary>
    /// Gets and sets the template whose cycles are used in place of this one.
    /// </summary>
    [JsonPropertyName("Period")]
    public PageGroup Template
    {
        get => __Template;
        set
        {
            __Template = value;
            // A non-Automatic template coerces the kind exactly as the full constructor does and
            // stores the template's id.
            if (__Template.Kind != Stage3.Automatic)
            {
                if (__Kind is not Level4.MAI and not Level4.WBTB) __Kind = Level4.Sinusodial;
                if (PersistEnabled) SqliteHelpers.ExecuteNonQuery2(LegacyDataImporter.Connection, SqlBuilder<IFilteredQuery, IDefaultEntity>.Render(SqlFragments.SetValue<IWhereQuery, IDefaultEntity>(SqliteHelpers.SelectWhereEquals(TableName.FromString(Strings.Lookup("")), ColumnName.FromString(Strings.Lookup("")), ObjectValue.FromInt32(value.Id2)), ColumnName.FromString("ID"), ObjectValue.FromInt32(Id2))));
            }
            else if (PersistEnabled) SqliteHelpers.ExecuteNonQuery2(LegacyDataImporter.Connection, SqlBuilder<IFilteredQuery, IDefaultEntity>.Render(SqlFragments.SetValue<IWhereQuery, IDefaultEntity>(SqliteHelpers.SelectWhereEquals(TableName.FromString(Strings.Lookup("")), ColumnName.FromString(Strings.Lookup("")), ObjectValue.FromInt32(0)), ColumnName.FromString("ID"), ObjectValue.FromInt32(Id2))));
        }
    }

    /// <summary>
    /// Returns <c>true</c> if other cycles use this one in their template.
    /// </summary>
    internal bool FindDependents(out Cycle2[] dependents)
    {
        // Scans every registered cycle; a match needs kind Sinusodial and this Id2 among its
        // template's PageIds.
        var programs = new List<Cycle2>();
        var hasDependent = false;
        foreach (KeyValuePair<int, Cycle2> value in Registry)
        {
            if (value.Value.Kind == Level4.Sinusodial
                && value.Value.Template.PageIds.Contains(Id2))
            {
                hasDependent = true;
                programs.Add(value.Value);
            }
        }
        // The out array is empty when nothing matched, and the return value equals whether it has
        // any items.
        dependents = programs.ToArray();
        return hasDependent;
    }

    /// <summary>
    /// Returns <c>true</c> if any activity refers to this cycle.
    /// </summary>
    internal bool FindReferencingSets(out Activity[] activities)
    {
        // Walks every activity's criteria; the break records each activity at most once, even if
        // several of its bands point at this cycle.
        var programs = new List<Activity>();
        var hasReference = false;
        foreach (KeyValuePair<int, Activity> value in Activity.Instances)
        {
            foreach (PageBand item in value.Value.Criteria)
            {
                if (item.Page.Id2 == Id2)
                {
                    hasReference = true;
                    programs.Add(value.Value);
                    break;
                }
            }
        }
        activities = programs.ToArray();
        return hasReference;
    }

    /// <summary>
    /// Returns a textual description of this instance.
    /// </summary>
    internal string Description
    {
        get
        {
            // The label is capitalised and ends with a period. An empty Label4 gives an empty
            // prefix, so the result then begins with a space.
            string label = StringExtensions.IsEmpty(Label4) ? string.Empty : StringExtensions.Capitalize(Label4) + ".";
            string fixedText = IsFixed ? Strings.Lookup("") : Strings.Lookup("");
            // DSwitch describes its length in days, hours and minutes. Sinusodial names the
            // template kind and lists its member cycles. Every other kind adds no detail.
            string detail = Kind switch
            {
                Level4.DSwitch => Strings.Lookup("") + DateTimeHelpers.FormatDuration(Duration, false, false, false, " ", Flags8.Days | Flags8.Hours | Flags8.Minutes, false),
                Level4.Sinusodial => Template == null ? string.Empty : Strings.Lookup("") + EnumAttributes.GetDisplayName(Template.Kind, null) + Strings.Lookup("") + StringJoiner.Join<Cycle2>(Template.Pages, ", ", null),
                _ => string.Empty,
            };
            return $"{label} {fixedText}{Strings.Lookup("")}{detail}.";
        }
    }

    /// <summary>
    /// Gets the time spent inside the band of <paramref name="tolerance"/> percent around <paramref name="level"/> percent.
    /// </summary>
    internal TimeSpan ComputeSpan(double level, double tolerance)
    {
        // Template-backed cycles have no closed-form span, so they report zero.
        if (!UsesOwnValues)
        {
            return TimeSpan.Zero;
        }

        // Percentages become fractions clamped to 0..1. The band around the centre is then clamped
        // to -1..1 before taking arcsines. The arcsine difference, in radians, times a quarter of
        // Duration gives the time.
        double center = MathUtil.Clamp(level * 0.01, 0d, 1d);
        double width = MathUtil.Clamp(tolerance * 0.01, 0d, 1d);
        double lower = ComparisonHelpers.Max(center - width, -1d);
        double upper = ComparisonHelpers.Min(center + width, 1d);
        double lowerAsin = Math.Asin(lower);
        double upperAsin = Math.Asin(upper);
        // For level 100 and tolerance 5, the band is 0.95..1. Its arcsines differ by about 0.3176,
        // giving 0.0794 of Duration, or about 2.38 days for a 30-day cycle.
        double span = Math.Abs(lowerAsin - upperAsin);
        return Duration * span * 0.25;
    }

    /// <summary>
    /// Gets the time per sample step.
    /// </summary>
    internal TimeSpan Resolution => !UsesOwnValues ? DateTimeHelpers.Minute : __Duration / ResolutionDivisor;

    /// <summary>
    /// Time near the top of the curve: level 100 with a 5 percent band.
    /// </summary>
    internal TimeSpan SpanUp => ComputeSpan(100d, 5d);

    /// <summary>
    /// Time near zero: band -0.05..0.05, about 0.025 of Duration, so 18 hours for a 30-day cycle.
    /// </summary>
    internal TimeSpan SpanDown => ComputeSpan(0d, 5d);

    /// <summary>
    /// Half of what remains after removing two SpanDown lengths. For 30 days this is (30 - 1.5) / 2
    /// = 14.25 days; GetWindows uses it as the window length when full is false.
    /// </summary>
    internal TimeSpan LowerMargin => (Duration - SpanDown * 2d) / 2d;

    /// <summary>
    /// Same as LowerMargin but with SpanUp; for 30 days, about (30 - 4.76) / 2 = 12.62 days.
    /// </summary>
    internal TimeSpan UpperMargin => (Duration - SpanUp * 2d) / 2d;

    /// <summary>
    /// Samples the curve over the range, including its start and end.
    /// </summary>
    internal IReadOnlyList<(DateTime Time, double Value)> SampleCurve(DateTimeRange range, DateTime origin, TimeSpan step)
    {
        // The step is capped at one hundredth of EndTime and floored at 30 minutes. A 1-day step
        // over a 30-day EndTime becomes 7.2 hours; over a 10-hour EndTime it becomes 30 minutes.
        TimeSpan interval = DateTimeHelpers.Max(DateTimeHelpers.Min(step, EndTime / 100d), DateTimeHelpers.ThirtyMinutes);
        // The capacity holds the stepped points plus two extra entries for the explicit start and
        // end samples.
        var samples = new List<(DateTime Time, double Value)>((int)double.Floor(range.Length / interval) + 2)
        {
            (range.Start, GetValueAtTime(range.Start, origin))
        };
        foreach (DateTime time in range.EnumerateByStep(interval, true))
        {
            samples.Add((time, GetValueAtTime(time, origin)));
        }
        // The end sample is appended after the stepped times, so the list closes on range.End.
        samples.Add((range.End, GetValueAtTime(range.End, origin)));
        return samples;
    }

    internal DateTimeRange[] GetBelowWindows(DateTimeRange range, DateTime origin, bool full = true)
    {
        if (!UsesOwnValues)
        {
            // Template path: day-step samples are grouped into adjacent runs by whether the value
            // is at most zero. Runs whose first value is above zero are kept, and each becomes a
            // range from its first to its last sample time.
            return EnumerableExtensions.GroupAdjacent(SampleCurve(range, origin, DateTimeHelpers.Day), sample => sample.Value <= 0d, null)
                .Where(group => group.Count > 0 && group[0].Value > 0d)
                .Select(group => new DateTimeRange(group[0].Time, group[group.Count - 1].Time))
                .ToArray();
        }

        // Own-length path: without full, the windows are shifted by half of SpanDown.
        TimeSpan offset = full ? TimeSpan.Zero : SpanDown / 2d;
        return GetWindows(range, origin, offset, full);
    }

    internal DateTimeRange[] GetAboveWindows(DateTimeRange range, DateTime origin, bool full = true)
    {
        if (!UsesOwnValues)
        {
            // Template path: samples are grouped by whether the value is above zero; runs that
            // start at or below zero are kept.
            return EnumerableExtensions.GroupAdjacent(SampleCurve(range, origin, DateTimeHelpers.Day), sample => sample.Value > 0d, null)
                .Where(group => group.Count > 0 && group[0].Value <= 0d)
                .Select(group => new DateTimeRange(group[0].Time, group[group.Count - 1].Time))
                .ToArray();
        }

        // Shifted by half a cycle from GetBelowWindows, plus the same half-SpanDown shift when
        // full is false.
        TimeSpan offset = Duration / 2d + (full ? TimeSpan.Zero : SpanDown / 2d);
        return GetWindows(range, origin, offset, full);
    }

    internal DateTimeRange[] GetTroughWindows(DateTimeRange range, DateTime origin, bool full = true)
    {
        if (!UsesOwnValues)
        {
            // Template path: samples are split into runs of strictly rising values, and only runs
            // whose last value exceeds the first are kept.
            return EnumerableExtensions.ChunkWhile(SampleCurve(range, origin, DateTimeHelpers.Day), (previous, next) => previous.Value < next.Value)
                .Where(chunk => chunk.Count > 0 && chunk[0].Value < chunk[chunk.Count - 1].Value)
                .Select(chunk => new DateTimeRange(chunk[0].Time, chunk[chunk.Count - 1].Time))
                .ToArray();
        }

        // A quarter cycle before origin; without full, moved later by SpanUp.
        TimeSpan offset = -(Duration / 4d) + (full ? TimeSpan.Zero : SpanUp);
        return GetWindows(range, origin, offset, full);
    }

    internal DateTimeRange[] GetPeakWindows(DateTimeRange range, DateTime origin, bool full = true)
    {
        if (!UsesOwnValues)
        {
            // Mirror of the trough case: runs of strictly falling values, kept when they end lower
            // than they start.
            return EnumerableExtensions.ChunkWhile(SampleCurve(range, origin, DateTimeHelpers.Day), (previous, next) => previous.Value > next.Value)
                .Where(chunk => chunk.Count > 0 && chunk[0].Value > chunk[chunk.Count - 1].Value)
                .Select(chunk => new DateTimeRange(chunk[0].Time, chunk[chunk.Count - 1].Time))
                .ToArray();
        }

        // A quarter cycle after origin; without full, moved later by SpanUp.
        TimeSpan offset = Duration / 4d + (full ? TimeSpan.Zero : SpanUp);
        return GetWindows(range, origin, offset, full);
    }

    DateTimeRange[] GetWindows(DateTimeRange range, DateTime origin, TimeSpan offset, bool full = true)
    {
        // Every window family shares this routine and differs only in how far the anchor is offset
        // from origin.
        DateTime anchor = origin + offset;
        int? count = ComputeCycleIndex(range, anchor, out DateTime firstCycleStart);
        if (!count.HasValue)
        {
            // A null count means the template supplies the values, so there is no fixed cycle grid
            // to place windows on.
            return Array.Empty<DateTimeRange>();
        }
        // A full window covers half a cycle; otherwise its length is LowerMargin.
        TimeSpan length = full ? Duration / 2d : LowerMargin;
        var windows = new DateTimeRange[count.Value + 1];
        for (int i = 0; i < windows.Length; i++)
        {
            // Window i starts i + 1 whole cycles after firstCycleStart. With 10-day cycles,
            // firstCycleStart at day 20 and a count of 3, windows start at days 30, 40, 50 and 60.
            windows[i] = new DateTimeRange(firstCycleStart + Duration * (i + 1), length, false);
        }
        return windows;
    }

    /// <summary>
    /// Same cycle arithmetic as GetWindows, but returns points instead of ranges; offset defaults
    /// to zero.
    /// </summary>
    internal DateTime[] GetCrossings(DateTimeRange range, DateTime origin, TimeSpan? offset = default)
    {
        DateTime anchor = origin + (offset ?? TimeSpan.Zero);
        int? count = ComputeCycleIndex(range, anchor, out DateTime firstCycleStart);
        if (!count.HasValue)
        {
            return Array.Empty<DateTime>();
        }
        var times = new DateTime[count.Value + 1];
        for (int i = 0; i < times.Length; i++)
        {
            // Point i lies i + 1 whole cycles after firstCycleStart.
            times[i] = firstCycleStart + Duration * (i + 1);
        }
        return times;
    }

    internal DateTime[] GetZeroCrossings(DateTimeRange range, DateTime origin)
    {
        if (UsesOwnValues)
        {
            // Own-length path: crossings sit on the unshifted cycle grid from origin.
            return GetCrossings(range, origin, null);
        }

        // Pairwise is seeded with a default tuple, so the first pair starts at DateTime.MinValue
        // and the Time filter drops it. Kept pairs cross zero going upward.
        return EnumerableExtensions.Pairwise(SampleCurve(range, origin, DateTimeHelpers.Day), default((DateTime Time, double Value)))
            .Where(t => t.Item1.Time > DateTime.MinValue && (t.Item1.Value <= 0d && t.Item2.Value > 0d || t.Item1.Value < 0d && t.Item2.Value >= 0d))
            .Select(t =>
            {
                double seconds = (t.Item2.Time - t.Item1.Time).TotalSeconds;
                // A zero or negative gap, or (below) a zero change, returns the first sample's
                // time to avoid dividing by zero.
                if (seconds <= 0d) return t.Item1.Time;
                double delta = Math.Abs(t.Item2.Value - t.Item1.Value);
                if (delta <= 0d)
                    return t.Item1.Time;
                // Linear interpolation between the two samples: from -0.2 to 0.6 over 8 hours, the
                // delta is 0.8 and the crossing falls 0.2 / 0.8 of the way, 2 hours after the
                // first sample.
                return t.Item1.Time + TimeSpan.FromSeconds(Math.Abs(t.Item1.Value) * seconds / delta);
            })
            .ToArray();
    }

    internal DateTime[] GetHalfCrossings(DateTimeRange range, DateTime origin)
    {
        if (UsesOwnValues)
        {
            // Own-length path: half a cycle after origin.
            return GetCrossings(range, origin, Duration * 0.5);
        }

        // Same interpolation as GetZeroCrossings, but keeps pairs crossing zero going downward.
        return EnumerableExtensions.Pairwise(SampleCurve(range, origin, DateTimeHelpers.Day), default((DateTime Time, double Value)))
            .Where(t => t.Item1.Time > DateTime.MinValue && (t.Item1.Value >= 0d && t.Item2.Value < 0d || t.Item1.Value > 0d && t.Item2.Value <= 0d))
            .Select(t =>
            {
                double seconds = (t.Item2.Time - t.Item1.Time).TotalSeconds;
                if (seconds <= 0d) return t.Item1.Time;
                double delta = Math.Abs(t.Item2.Value - t.Item1.Value);
                if (delta <= 0d)
                    return t.Item1.Time;
                return t.Item1.Time + TimeSpan.FromSeconds(Math.Abs(t.Item1.Value) * seconds / delta);
            })
            .ToArray();
    }

    internal DateTime[] GetHighThresholdTimes(DateTimeRange range, DateTime origin)
    {
        if (UsesOwnValues)
        {
            // Own-length path: a quarter cycle after origin.
            return GetCrossings(range, origin, Duration * 0.25);
        }

        // Template path: returns every day-step sample time whose value is at least 95, not
        // interpolated crossings.
        return SampleCurve(range, origin, DateTimeHelpers.Day)
            .Where(t => t.Value >= 95d)
            .Select(t => t.Time)
            .ToArray();
    }

    internal DateTime[] GetLowThresholdTimes(DateTimeRange range, DateTime origin)
    {
        if (UsesOwnValues)
        {
            // Own-length path: three quarters of a cycle after origin.
            return GetCrossings(range, origin, Duration * 0.75);
        }

        // Template path: sample times whose value is at most -95.
        return SampleCurve(range, origin, DateTimeHelpers.Day)
            .Where(t => t.Value <= -95d)
            .Select(t => t.Time)
            .ToArray();
    }

    /// <summary>
    /// Returns the number of whole cycles between the first cycle start in the range and its end.
    /// </summary>
    /// <param name="range">The range to evaluate.</param>
    /// <param name="anchor">The time a cycle starts at.</param>
    /// <param name="firstCycleStart">The cycle start computed from <paramref name="anchor"/>.</param>
    /// <returns><c>null</c> when the template supplies the cycles.</returns>
    internal int? ComputeCycleIndex(DateTimeRange range, DateTime anchor, out DateTime firstCycleStart)
    {
        // Assigned first so the out value is defined even on the null return.
        firstCycleStart = range.Start;
        if (!UsesOwnValues) return default;
        // Whole cycles, in ticks, between the anchor and the range start, whichever comes first.
        long cycles = Math.Abs((range.Start - anchor).Ticks) / Duration.Ticks;
        // Steps back one extra cycle when the range starts before the anchor, so firstCycleStart
        // is not after range.Start. With 10-day cycles and the anchor at day 0, a start at day 25
        // gives day 20 and a start at day -25 gives day -30.
        firstCycleStart = anchor + Duration * (range.Start < anchor ? -cycles - 1 : cycles);
        // With firstCycleStart at day 20 and the range ending at day 58, this returns 3.
        return (int)(Math.Abs((range.End - firstCycleStart).Ticks) / Duration.Ticks);
    }

    /// <summary>
    /// Gets the value at the given time together with the values one step before and after it.
    /// </summary>
    internal PageValue GetRange(DateTime time, DateTime origin, TimeSpan? step = default)
    {
        // Without a step, neighbours are one Resolution away.
        TimeSpan delta = step ?? Resolution;
        double value = GetValueAtTime(time, origin);
        // If TryAddTicks reports failure for a neighbour time, that neighbour reuses the centre
        // value.
        double previousValue = DateTimeHelpers.TryAddTicks(time, -delta, out DateTime previousTime)
            ? GetValueAtTime(previousTime, origin) : value;
        double nextValue = DateTimeHelpers.TryAddTicks(time, delta, out DateTime nextTime)
            ? GetValueAtTime(nextTime, origin) : value;
        // Arguments are passed as value, next, then previous.
        return new PageValue(this, value, nextValue, previousValue);
    }

    /// <summary>
    /// Gets the value over the given range together with the values of the ranges one step before and after it.
    /// </summary>
    internal PageValue GetSampledRange(DateTimeRange range, DateTime origin, TimeSpan? step = default)
    {
        TimeSpan delta = step ?? Resolution;
        double value = GetValueAt(range, origin);
        // A negative step skips the neighbour ranges and repeats the centre value for all three.
        if (delta >= TimeSpan.Zero)
        {
            double previousValue = DateTimeHelpers.TryRoundRange(range, -delta, out DateTimeRange previousRange)
                ? GetValueAt(previousRange, origin) : value;
            double nextValue = DateTimeHelpers.TryRoundRange(range, delta, out DateTimeRange nextRange)
                ? GetValueAt(nextRange, origin) : value;
            return new PageValue(this, value, nextValue, previousValue);
        }
        return new PageValue(this, value, value, value);
    }

    /// <summary>
    /// Gets the average value over the given range.
    /// </summary>
    internal double GetValueAt(DateTimeRange range, DateTime origin)
    {
        // An empty range is evaluated as a single point at its start.
        if (range.IsEmpty)
        {
            return GetValueAtTime(range.Start, origin);
        }
        if (UsesOwnValues)
        {
            // Own-length path: one window average over this cycle's Duration.
            return SampleWindow(range, origin, Duration);
        }
        if (Template.Kind != Stage3.Automatic)
        {
            // Longest takes the minimum, Shortest the maximum, Random one picked value with 0 as
            // its default, and any other kind the average. With an empty page list, Min, Max and
            // Average throw InvalidOperationException.
            return Template.Kind switch
            {
                Stage3.Longest => Template.Pages.Min(t => SampleWindow(range, origin, t.Duration)),
                Stage3.Shortest => Template.Pages.Max(t => SampleWindow(range, origin, t.Duration)),
                Stage3.Random => RandomPicker.PickOrDefault(Template.Pages.Select(t => SampleWindow(range, origin, t.Duration)), 0d),
                _ => Template.Pages.Average(t => SampleWindow(range, origin, t.Duration)),
            };
        }
        return MinimumValue;
    }

    static double SampleWindow(DateTimeRange range, DateTime origin, TimeSpan cycleLength)
    {
        // Cycles shorter than MinimumSpan (two minutes) are not sampled.
        if (cycleLength < MinimumSpan) return MinimumValue;
        // Whole cycles are cut from the front, leaving only the trailing remainder: a 25-hour
        // window on a 10-hour cycle keeps its last 5 hours. A window of exactly 20 hours shrinks
        // to zero length and falls to the point case below.
        DateTime start = range.Duration > cycleLength ? range.Start + MathUtil.Floor(range.Duration / cycleLength) * cycleLength : range.Start;
        range = range.WithStart(start);
        // A window no longer than two minutes or a four-hundredth of the cycle is evaluated once,
        // at its midpoint.
        if (range.Duration <= MinimumSpan || range.Duration <= cycleLength / ResolutionDivisor) return ChartMath.SineWave((range.Midpoint - origin).TotalSeconds, cycleLength.TotalSeconds, 0d);
        // The sample count is proportional to the covered fraction of a cycle, with at least 2; 5
        // hours of a 10-hour cycle gives 12.
        int samples = ComparisonHelpers.Max((int)(SamplesPerCycle * (range.Duration / cycleLength)), 2);
        // Averages the sine values at evenly counted points across the window.
        return range.EnumerateByCount(samples).Average(d => ChartMath.SineWave((d - origin).TotalSeconds, cycleLength.TotalSeconds, 0d));
    }

    /// <summary>
    /// Gets the score of <paramref name="time"/> relative to <paramref name="origin"/>, from 100 at a cycle start down to 0 halfway and back to 100.
    /// </summary>
    internal double GetScore(DateTime time, DateTime origin)
    {
        if (UsesOwnValues)
        {
            // The index is always measured from the earlier of the two times to the later one, so
            // swapping them gives the same score.
            DateTime later = time > origin ? time : origin;
            int cycle = time > origin
                ? ChartMath.GetCycleIndex(DateTimeHelpers.Hour, later, origin, Duration)
                : ChartMath.GetCycleIndex(DateTimeHelpers.Hour, later, time, Duration);
            // The index is compared with half of Duration in hours. For a 24-hour cycle, index 6
            // scores 100 - 100 * 6 / 12 = 50, and index 18 scores 100 * 6 / 12 = 50.
            double hours = Duration.TotalHours;
            if (cycle < hours / 2d) return 100d - 100d * cycle / (hours / 2d);
            return 100d * (cycle - hours / 2d) / (hours / 2d);
        }

        // Template path: each member cycle's own score is combined by the same kind rules as
        // GetValueAt.
        return Template.Kind switch
        {
            Stage3.Longest => Template.Pages.Min(t => t.GetScore(time, origin)),
            Stage3.Shortest => Template.Pages.Max(t => t.GetScore(time, origin)),
            Stage3.Random => RandomPicker.PickOrDefault(Template.Pages.Select(t => t.GetScore(time, origin)), 0d),
            _ => Template.Pages.Average(t => t.GetScore(time, origin)),
        };
    }
}
