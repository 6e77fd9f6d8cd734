/*
 * Holds the state of a Cartesian chart: a series list, primary and secondary axes, sections and
 * visual elements, a visibility flag, an optional float transform and a period. Each is a
 * JSON-named property whose setter goes through SetProperty or SetValue. The static MapSeries and
 * ProjectSeries reconcile an existing series list against a set of keys: matched series are
 * updated, unmatched series are removed, and the result is projected.
 */
using LiveChartsCore;
using LiveChartsCore.Kernel;
using LiveChartsCore.SkiaSharpView;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Serialization;

public class CartesianChartModel : ObjectBase
{
    private Func<float, float>? _transform;
    private TimeSpan _period;
    private ObservableList<ISeries> _series;
    private Axis[] _xAxes;
    private Axis[] _yAxes;
    private RectangularSection[] _xSections;
    private ChartElement[] _visualElements;
    private bool _isVisible;
    private ObservableList<ISeries> _legendSeries;
    private Axis[] _secondaryXAxes;
    private Axis[] _secondaryYAxes;
    private RectangularSection[] _secondarySections;
    private ChartElement[] _secondaryElements;

    [JsonPropertyName(nameof(Transform))]
    public Func<float, float>? Transform
    {
        get => _transform;
        set => SetProperty(ref _transform, value, null, NotifyFlags.None, nameof(Transform), 0);
    }

    [JsonPropertyName(nameof(Period))]
    public TimeSpan Period
    {
        get => _period;
        set => SetValue(ref _period, value, null, NotifyFlags.None, nameof(Period));
    }
    /// <summary>
    /// True only while Transform holds a delegate; Transform starts out null because the
    /// constructor never assigns it.
    /// </summary>
    internal bool HasTransform => Transform is not null;

    [JsonPropertyName(nameof(Series))]
    public ObservableList<ISeries> Series
    {
        get => _series; set => SetProperty(ref _series, value, null, NotifyFlags.None, nameof(Series), 0);
    }

    /// <summary>
    /// Keys come from collection.FlattenPairs() and each value series is keyed by its Key. Keys
    /// with no series are built with ToTimed from the collection's Anchor and Step and paired with
    /// a null Series; they come ahead of the kept series.
    /// </summary>
    internal static IEnumerable<(ValueSeries Values, ISeries Series)> MapSeries(
     ICollection<ISeries>? series, SeriesCollection collection, bool reset)
    {
        // Computed once, so every Reset of a matched value series receives the same flag.
        var resetFlag = reset | Cycle2.DefaultFlag | DiaryEntry.ConsumeFlag;

        // A series that is not a value series gets the default key and projects to null Values, so
        // the final Where drops it from the output even if it stays in the list.
        return ProjectSeries<(ValueSeries Values, ISeries Series)>(series, collection.FlattenPairs(),
            static s => SeriesHelper.TryGetValueSeries(s, out var values) ? values.Key : default,
            s =>
            {
                if (SeriesHelper.TryGetValueSeries(s, out var values))
                    values.Reset(collection.Anchor, collection.Step, resetFlag);
            },
            (key, s) => (s is null
                ? key.ToTimed(collection.Anchor, collection.Step)
                : SeriesHelper.TryGetValueSeries(s, out var values) ? values : null, s))
            .Where(static p => p.Values != null);
    }

    /// <summary>
    /// Changes series in place and returns unmatched keys projected with a null series, followed by
    /// each remaining series projected with its own key. For example, with series keyed A and B and
    /// keys B and C, where the join pairs B: B is updated, A is removed, and the result is
    /// project(C, null) then project(B, seriesB).
    /// </summary>
    internal static IEnumerable<T> ProjectSeries<T>(
     ICollection<ISeries>? series, IEnumerable<LinkKey> keys, Func<ISeries, LinkKey> keyOf,
     Action<ISeries> update, Func<LinkKey, ISeries?, T> project)
    {
        // With a null list nothing is joined, updated or removed, and every key is projected with
        // a null series.
        if (series is not null)
        {
            var join = EnumerableExtensions.FullOuterJoinBy<ISeries, LinkKey, LinkKey>(
                series, keys, keyOf, static k => k, null);

            if (join.Pairs is not null)
            {
                foreach (var (existing, _) in join.Pairs)
                    update(existing);
            }

            // Series found only on the first side of the join are removed from the caller's
            // collection, so they never reach the output.
            if (join.FirstItems.Count > 0)
                CollectionExtensions.RemoveItemsFrom<ISeries>(series, join.FirstItems, null, false, true);

            keys = join.SecondItems;
        }

        // Both projections are deferred, while update and removal have already run. The kept
        // projection reads series as it is when the result is enumerated.
        var added = keys.Select(k => project(k, null));
        IEnumerable<T> kept = series is not null
            ? series.Select(s => project(keyOf(s), s))
            : Array.Empty<T>();

        return added.Concat(kept);
    }

    [JsonPropertyName(nameof(XAxes))]
    public Axis[] XAxes
    {
        get => _xAxes; set => SetProperty(ref _xAxes, value, null, NotifyFlags.None, nameof(XAxes), 0);
    }

    [JsonPropertyName(nameof(YAxes))]
    public Axis[] YAxes
    {
        get => _yAxes; set => SetProperty(ref _yAxes, value, null, NotifyFlags.None, nameof(YAxes), 0);
    }

    [JsonPropertyName(nameof(XSections))]
    public RectangularSection[] XSections
    {
        get => _xSections; set => SetProperty(ref _xSections, value, null, NotifyFlags.None, nameof(XSections), 0);
    }

    [JsonPropertyName(nameof(VisualElements))]
    public ChartElement[] VisualElements
    {
        get => _visualElements; set => SetProperty(ref _visualElements, value, null, NotifyFlags.None, nameof(VisualElements), 0);
    }

    [JsonPropertyName(nameof(IsVisible))]
    public bool IsVisible
    {
        get => _isVisible; set => SetValue(ref _isVisible, value, null, NotifyFlags.None, nameof(IsVisible));
    }

    [JsonPropertyName(nameof(LegendSeries))]
    public ObservableList<ISeries> LegendSeries
    {
        get => _legendSeries; set => SetProperty(ref _legendSeries, value, null, NotifyFlags.None, nameof(LegendSeries), 0);
    }

    [JsonPropertyName(nameof(SecondaryXAxes))]
    public Axis[] SecondaryXAxes
    {
        get => _secondaryXAxes; set => SetProperty(ref _secondaryXAxes, value, null, NotifyFlags.None, nameof(SecondaryXAxes), 0);
    }

    [JsonPropertyName(nameof(SecondaryYAxes))]
    public Axis[] SecondaryYAxes
    {
        get => _secondaryYAxes; set => SetProperty(ref _secondaryYAxes, value, null, NotifyFlags.None, nameof(SecondaryYAxes), 0);
    }

    [JsonPropertyName(nameof(SecondarySections))]
    public RectangularSection[] SecondarySections
    {
        get => _secondarySections; set => SetProperty(ref _secondarySections, value, null, NotifyFlags.None, nameof(SecondarySections), 0);
    }

    [JsonPropertyName(nameof(SecondaryElements))]
    public ChartElement[] SecondaryElements
    {
        get => _secondaryElements; set => SetProperty(ref _secondaryElements, value, null, NotifyFlags.None, nameof(SecondaryElements), 0);
    }

    /// <summary>
    /// A null argument gets a fresh empty list and every array starts empty, but LegendSeries stays
    /// null.
    /// </summary>
    public CartesianChartModel(ObservableList<ISeries>? series)
    {
        _series = series ?? new ObservableList<ISeries>();
        _xAxes = [];
        _yAxes = [];
        _xSections = [];
        _visualElements = [];
        _secondaryXAxes = [];
        _secondaryYAxes = [];
        _secondarySections = [];
        _secondaryElements = [];
    }
}
