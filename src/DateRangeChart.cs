/*
 * Builds and keeps current a LiveCharts cartesian model that shows, for each Cycle2 in DataSource,
 * bars at x index 0 for the selected date and, when isDualSeries is on, at index 1 for the visible
 * range. Setters that change a value call Refresh, which can hand the work to the action queue or
 * run RefreshCore at once. RefreshCore rebuilds markers, series and axes inside SyncLock, the same
 * lock given to the chart and to the ChartSync series cache. Each cycle is keyed twice: weight 0
 * gives a hoverable column series of IntegerPoint values, and weight 1 gives a stacked series of
 * ±1 doubles that only carries a short name label. Point-measured and hover callbacks create
 * HoverInfo markers and show tips, and each refresh disposes the markers it finds.
 */
using System;
using System.Collections.Generic;
using System.Text.Json.Serialization;
using System.Threading;
using LiveChartsCore;
using LiveChartsCore.Drawing;
using LiveChartsCore.Kernel;
using LiveChartsCore.Kernel.Sketches;
using LiveChartsCore.Measure;
using LiveChartsCore.Painting;
using LiveChartsCore.SkiaSharpView;
using LiveChartsCore.SkiaSharpView.Avalonia;
using LiveChartsCore.SkiaSharpView.Drawing.Geometries;
using LiveChartsCore.SkiaSharpView.Painting;
using SkiaSharp;
using Bitmap = Avalonia.Media.Imaging.Bitmap;

public class DateRangeChart : ImageItem, IAxisPresenter, IChartHoverHandler {
    /// <summary>
    /// Flag set handed unchanged to TipsHost.ShowTip whenever a column point is hovered.
    /// </summary>
    private const FlagSet HoverTipFlags = (FlagSet)0x300030;

    /// <summary>
    /// Guards the rebuild of series and axes in RefreshCore; the constructor also gives it to the
    /// chart and to the ChartSync, so all three share one lock.
    /// </summary>
    private readonly Lock syncLock = new Lock();
    private DateTime selectedDate;
    private DateTimeRange visibleRange;
    private ItemList<Cycle2> dataSource;
    private ItemList<Activity> secondaryDataSource;
    private LocaleEntry style = LocaleEntry.Current;
    private readonly TimeSpan? timeZoneOffset;
    private Slot groupMode = Slot.Bar;
    private string displayRangeText;
    /// <summary>
    /// Lazily filled by DayKey and set back to null by ResetSelection, so the next read rebuilds it
    /// from the current selectedDate.
    /// </summary>
    private LocalMoment? dayValueCache;
    private string startLabelText;
    private string endLabelText;
    private readonly CartesianChart chart;
    private CartesianChartModel axes;
    /// <summary>
    /// Set only in the constructor; when true every series holds two values, the selected date and
    /// the visible range, and the bottom axis gets two labels.
    /// </summary>
    private readonly bool isDualSeries = true;
    private readonly bool isCompact;
    private readonly bool showLabels = true;
    private UniqueQueue<Action> actionQueue;
    /// <summary>
    /// Holds every HoverInfo made by AddMarker so that RefreshCore can dispose them all before new
    /// markers are made.
    /// </summary>
    private readonly List<HoverInfo> markers = new List<HoverInfo>(50);
    /// <summary>
    /// Column series are attached to this cache in CreateSeries and detached again in DetachSeries
    /// when their key drops out of the collection.
    /// </summary>
    private readonly ChartSync seriesCache;

    public DateRangeChart(
        DiaryEntry entry,
        DateTime date,
        DateTimeRange range,
        ItemList<Cycle2> dataSource,
        ItemList<Activity> secondaryDataSource,
        CartesianChart chart,
        LocaleEntry style = null,
        TimeSpan? timeZoneOffset = null,
        Slot groupMode = Slot.Bar,
        Boolean isDualSeries = true,
        Boolean isCompact = false,
        Boolean showLabels = true
    ) : base(entry) {
        // All fields are assigned before UpdateLabels and Refresh run, because both read them.
        selectedDate = date;
        visibleRange = range;
        this.dataSource = dataSource;
        this.secondaryDataSource = secondaryDataSource;
        // A null style falls back to the current LocaleEntry here and again in AddMarker.
        this.style = style ?? LocaleEntry.Current;
        this.timeZoneOffset = timeZoneOffset;
        this.chart = chart;
        this.isDualSeries = isDualSeries;
        this.isCompact = isCompact;
        this.showLabels = showLabels;
        this.groupMode = groupMode;
        // Auto refresh is turned off before the cache is stored, so redraws come only through this
        // class's own Refresh calls.
        var sync = new ChartSync(SyncLock, this, true);
        sync.AutoRefresh = false;
        seriesCache = sync;
        this.chart.SyncContext = SyncLock;
        UpdateLabels();
        Refresh();
    }

    public Lock SyncLock => syncLock;

    [JsonPropertyName("BioritmItemDate")]
    public DateTime SelectedDate {
        get => selectedDate;
        set {
            // SetProperty returns true only when the value really changes, so setting the same
            // date raises no notifications and triggers no rebuild.
            if (SetProperty(ref selectedDate, value)) {
                ResetSelection("");
                Refresh();
            }
        }
    }

    public DateTime SelectedDateLocal => MarketFormatting.ToLocalTime(selectedDate);

    [JsonPropertyName("BioritmItemForecast")]
    public DateTimeRange VisibleRange {
        get => visibleRange;
        set {
            if (SetProperty(ref visibleRange, value)) {
                // Keeps the selection inside the range: with a range of 1–31 March and a selected
                // date of 5 April, the selection moves to 1 March and its derived labels are reset
                // before the refresh.
                if (!visibleRange.Contains(selectedDate)) {
                    selectedDate = visibleRange.Start;
                    ResetSelection("");
                }
                Refresh();
            }
        }
    }

    [JsonPropertyName("BioritmItemPossibilities")]
    public ItemList<Cycle2> DataSource {
        get => dataSource;
        set {
            if (SetPropertyValue(ref dataSource, value)) {
                Refresh();
            }
        }
    }

    [JsonPropertyName("BioritmItemResults")]
    public ItemList<Activity> SecondaryDataSource {
        get => secondaryDataSource;
        set {
            // Unlike the other data setters this one does not call Refresh, so the chart keeps its
            // current series until some other change rebuilds it.
            SetPropertyValue(ref secondaryDataSource, value);
        }
    }

    [JsonPropertyName("BioritmItemGraphColor")]
    public LocaleEntry Style {
        get => style;
        set {
            if (SetPropertyValue(ref style, value)) {
                Refresh();
            }
        }
    }

    [JsonPropertyName("BioritmItemStyle")]
    public Slot GroupMode {
        get => groupMode;
        set {
            if (SetPropertyRef(ref groupMode, ref value)) {
                Refresh();
            }
        }
    }

    /// <summary>
    /// Applies style and group together with at most one Refresh.
    /// </summary>
    internal void SetStyleAndGroup(LocaleEntry actual, Slot group) {
        // The style result is stored before the condition, so the style is always assigned even
        // when the group change alone would satisfy the or.
        var change = SetPropertyValue(ref style, actual);
        if (SetPropertyRef(ref groupMode, ref group) || change) {
            Refresh();
        }
    }

    /// <summary>
    /// After the base defaults are applied, the selection-derived state is cleared and the chart is
    /// rebuilt from the restored values.
    /// </summary>
    protected override void setDefaultValues() {
        base.setDefaultValues();
        ResetSelection("");
        Refresh();
    }

    /// <summary>
    /// Clears the cached DayKey, recomputes the labels and raises change notifications; passing
    /// "Rebind" skips the first notification, while null or any other value raises it.
    /// </summary>
    protected void ResetSelection(String? action = null) {
        dayValueCache = null;
        if (action != "Rebind") {
            RaisePropertyChanged("", NotifyFlags.None);
        }
        UpdateLabels();
        RaisePropertiesChanged(["", "", "", "", "", "", "", "", "", "", ""]);
    }

    public String DisplayRange {
        get => displayRangeText;
        private set {
            displayRangeText = value;
        }
    }

    public LocalMoment DayKey {
        get {
            // Built once per selection and reused until ResetSelection clears the cache.
            dayValueCache ??= new LocalMoment(selectedDate);
            return dayValueCache.Value;
        }
    }

    public Bitmap DayIcon => SeriesHelper.GetIcon(DayKey);

    /// <summary>
    /// Returns null when data tips are turned off in the settings, so no tooltip text is produced.
    /// </summary>
    public String? TooltipText => AppSettings2.AppSettings.TipsDataTipsEnabled ? TextFormatter.ShortInformation(DayKey) : null;

    /// <summary>
    /// When the selected date equals Item.Date the end label is empty and DisplayRange becomes the
    /// title followed by a single space; for dates before or after it, the end label is the elapsed
    /// text from Item.FormatElapsed.
    /// </summary>
    private void UpdateLabels() {
        var today = Item.Date;
        if (today == selectedDate) {
            StartLabel = string.Concat(Item.NormalizedTitle, "");
            EndLabel = "";
            DisplayRange = string.Concat(StartLabel, " ", EndLabel);
            return;
        }
        var text = Item.FormatElapsed(selectedDate);
        if (today < selectedDate) {
            StartLabel = string.Concat(Item.NormalizedTitle, "");
            EndLabel = text;
        }
        else {
            StartLabel = string.Concat(Item.NormalizedTitle, "");
            EndLabel = text;
        }
        DisplayRange = string.Concat(StartLabel, " ", EndLabel);
    }

    public String StartLabel {
        get => startLabelText;
        private set {
            startLabelText = value;
        }
    }

    public String EndLabel {
        get => endLabelText;
        private set {
            endLabelText = value;
        }
    }

    /// <summary>
    /// Computed from Item.Detail on every read; nothing is cached.
    /// </summary>
    public int StartIndex => Item.Detail.GetPersonalYear(selectedDate);

    public int EndIndex => Item.Detail.GetPersonalMonth(selectedDate);

    [JsonPropertyName("")]
    public CartesianChartModel Axes {
        get => axes;
        set {
            SetPropertyValue(ref axes, value);
        }
    }

    /// <summary>
    /// Matches the existing series against the keys made for the current DataSource, creating
    /// series for new keys, updating those already present and detaching those that are gone.
    /// </summary>
    private void UpdateSeriesList(ref ObservableList<ISeries> series) {
        // Each cycle goes through two selectors, giving keys with weight 0 and weight 1;
        // CreateSeries later treats weight above 0 as the stacked series.
        IEnumerable<LinkKey> keys = EnumerableExtensions2.SelectWithArgument<Cycle2, LinkKey, DiaryEntry>(
            DataSource,
            (cycle, entry) => new LinkKey(entry, cycle, 0),
            (cycle, entry) => new LinkKey(entry, cycle, 1),
            Item
        );
        // On the first refresh series is null because the chart model does not exist yet; the
        // factory lambda builds the list with a comparer that keys each series by its SeriesTag
        // link.
        series = CollectionExtensions.UpdateCollection<ISeries, LinkKey, ObservableList<ISeries>>(
            series,
            keys,
            GetSeriesKey,
            CreateSeries,
            items => new ObservableList<ISeries>(items, new KeySelectorComparer<ISeries, LinkKey>(GetSeriesKey, null), null),
            UpdateSeries,
            DetachSeries,
            null
        );
    }

    /// <summary>
    /// A series without a SeriesTag maps to the default LinkKey.
    /// </summary>
    private static LinkKey GetSeriesKey(ISeries series) {
        return TryGetSeriesTag(series, out var tag) ? tag.Link : default;
    }

    /// <summary>
    /// The tag is set to null whenever false is returned, so callers must test the result before
    /// using it.
    /// </summary>
    internal static bool TryGetSeriesTag(ISeries series, out SeriesTag tag) {
        tag = null!;
        if (series?.Tag is SeriesTag found) {
            tag = found;
            return true;
        }
        return false;
    }

    /// <summary>
    /// Created on first use; Defer in Refresh relies on this queue.
    /// </summary>
    protected sealed override UniqueQueue<Action> ActionQueue => actionQueue ??= new UniqueQueue<Action>(null);

    internal void Refresh() {
        // When Defer returns true the rebuild is left to the queued Refresh delegate, so the model
        // is not touched in this call.
        if (Defer(Refresh)) {
            return;
        }
        RefreshCore();
    }

    private void RefreshCore() {
        // Taken before the lock because axes is assigned inside it; the notification at the end is
        // raised only for the first build and only after the lock is released.
        var isNew = axes == null;
        using (SyncLock.EnterScope()) {
            // Old markers go first, because updated points get their HoverState cleared and
            // receive new HoverInfo objects.
            DisposeMarkers();
            var series = axes?.Series;
            UpdateSeriesList(ref series);
            // On the first pass the chart model is created around the list that was just
            // reconciled; later passes reuse it.
            if (axes == null) {
                axes = new CartesianChartModel(series);
            }
            // The graph date and time formats are joined with a space and used for both
            // bottom-axis labels.
            var format = string.Concat(AppSettings2.AppSettings.LocFormatDateGraph, " ", AppSettings2.AppSettings.LocFormatTimeGraph);
            // Axes are built only once; later refreshes only replace the bottom-axis labels below.
            if (axes.XAxes.Length == 0) {
                var bottomAxis = new Axis {
                    LabelsRotation = 0,
                    SeparatorsPaint = null,
                    SeparatorsAtCenter = false,
                    ShowSeparatorLines = false,
                    ForceStepToMin = true,
                    MinStep = 1,
                    TextSize = 14,
                    Position = AxisPosition.Start,
                    Padding = isCompact ? new Padding(0, 5, 0, 0) : new Padding(0, 20, 0, 0),
                };
                SolidColorPaint labelsPaint;
                // In compact mode the bottom labels are drawn in transparent paint, so the axis
                // keeps its layout but shows no text.
                if (!isCompact) {
                    labelsPaint = new SolidColorPaint(SKColors.Black, 1f) {
                        SKFontStyle = SKFontStyle.Bold,
                        FontFamily = SKTypeface.Default?.FamilyName,
                    };
                }
                else {
                    labelsPaint = new SolidColorPaint(SKColors.Transparent);
                }
                bottomAxis.LabelsPaint = labelsPaint;
                // The top axis draws nothing and only adds padding; that padding becomes 40 when
                // showLabels is on, the same flag that lets AddMarker draw markers above the bars.
                var topAxis = new Axis {
                    DrawTicksPath = false,
                    CrosshairPaint = null,
                    CrosshairLabelsPaint = null,
                    TicksPaint = null,
                    LabelsPaint = new SolidColorPaint(SKColors.Transparent),
                    NamePaint = null,
                    SeparatorsPaint = null,
                    ShowSeparatorLines = false,
                    SubseparatorsCount = 0,
                    SubseparatorsPaint = null,
                    SubticksPaint = null,
                    ZeroPaint = null,
                    CrosshairLabelsBackground = null,
                    Position = AxisPosition.End,
                    Padding = showLabels ? new Padding(0, 40, 0, 0) : new Padding(0, 5, 0, 0),
                };
                axes.XAxes = new Axis[] { bottomAxis, topAxis };
            }
            var dateText = MarketFormatting.FormatDate(selectedDate, format);
            var firstAxis = axes.XAxes[0];
            // Label positions follow the point indexes: index 0 is the formatted selected date and
            // index 1 is the formatted visible range.
            firstAxis.Labels = isDualSeries
                ? new List<string> { dateText, MarketFormatting.FormatRange(visibleRange, format) }
                : new List<string> { dateText };
            if (axes.YAxes.Length == 0) {
                // The value axis is fixed to −100..100 with no visible parts; AddMarker places
                // markers relative to the pixel row of the value 100.
                var valueAxis = new Axis {
                    MinLimit = -100,
                    MaxLimit = 100,
                    DrawTicksPath = false,
                    CrosshairPaint = null,
                    CrosshairLabelsPaint = null,
                    TicksPaint = null,
                    LabelsPaint = new SolidColorPaint(SKColors.Transparent),
                    NamePaint = null,
                    SeparatorsPaint = null,
                    ShowSeparatorLines = false,
                    SubseparatorsCount = 0,
                    SubseparatorsPaint = null,
                    SubticksPaint = null,
                    ZeroPaint = null,
                    Padding = new Padding(0),
                };
                axes.YAxes = new Axis[] { valueAxis };
            }
        }
        // Notifies listeners only once, the first time the chart model is created.
        if (isNew) {
            RaisePropertyChanged("", NotifyFlags.None);
        }
    }

    private void DisposeMarkers() {
        if (markers != null) {
            // Each marker is disposed before the list is cleared so no HoverInfo outlives a
            // refresh.
            EnumerableExtensions2.ForEach(markers, marker => marker.Dispose());
        }
        markers?.Clear();
    }

    void IChartHoverHandler.OnHover<TModel, TVisual, TLabel>(
        ISeries series,
        object model,
        ChartPoint<TModel, TVisual, TLabel> point,
        ChartHost2<int> eventArgs
    ) {
        // Only tagged series with IntegerPoint models are handled; the stacked series holds plain
        // doubles and is built with hovering turned off.
        if (model is not SeriesTag || point.Model is not IntegerPoint entry) {
            return;
        }
        // The range point was built with a null timestamp, so only the selected-date point hands a
        // date to the tip.
        TipsHost.ShowTip(entry.Data, entry.Timestamp, Item, eventArgs, Style, Slot.Bar, HoverTipFlags, false, false);
    }

    void IChartHoverHandler.OnPointHovered<TModel, TVisual, TLabel>(
        ISeries series,
        object model,
        ChartPoint<TModel, TVisual, TLabel> point
    ) {
        // Tips are refreshed only for points of tagged series.
        if (model is not SeriesTag) {
            return;
        }
        TipsHost.RefreshTips(true);
    }

    /// <summary>
    /// Runs for each measured column point and adds its marker; it does nothing when labels are off
    /// or when the chart view, visual or model is not yet there.
    /// </summary>
    private void OnPointMeasured(ChartPoint<IntegerPoint, RoundedRectangleGeometry, LabelGeometry> point) {
        var visualPoint = point.Visual;
        var chartView = point.Context.Chart as ICartesianChartView;
        if (chartView == null || visualPoint == null || point.Model == null || !showLabels) {
            return;
        }
        AddMarker(point.Model, visualPoint, point.Context.Series, chartView);
    }

    private void AddMarker(IntegerPoint entry, RoundedRectangleGeometry bar, ISeries series, ICartesianChartView chartView) {
        // Marker size follows bar width within 16 to 32: a 10-wide bar gives 16, a 20-wide bar
        // gives 20 and a 40-wide bar gives 32.
        var size = MathUtil.Clamp(bar.Width, 16f, 32f);
        var data = entry.Data;
        var top = ScaleHelper.ScaleToPixels(chartView, 100d, AxisOrientation.Y, null, null);
        // Centres the marker over the bar: a bar 40 wide with a marker of 32 gives an offset of 4.
        var offset = (bar.Width - size) * 0.5f;
        // Sits above the pixel of value 100 by the marker size plus 21: if that pixel is 60 and
        // the size is 20, Y is 19.
        var position = new LvcPoint(bar.X + offset, top - size - 10f - 11f);
        // A point that already has a marker is not given another: the first repeat call only sets
        // IsHovered, and later calls move the geometry straight to the new place with transforms
        // and transition removed, so it does not animate.
        if (CoreUtilities.TryGetNullable(entry.HoverState, out HoverInfo marker)) {
            if (entry.IsHovered) {
                marker.Geometry.Width = marker.Geometry.Height = size;
                marker.Geometry.X = position.X;
                marker.Geometry.Y = position.Y;
                marker.Geometry.ScaleTransform = new LvcPoint(1f, 1f);
                marker.Geometry.TranslateTransform = default;
                marker.Geometry.RemoveTransition();
                return;
            }
            entry.IsHovered = true;
            return;
        }
        // A new marker takes the style, the point's current value, the tag when the series has
        // one, and the point value; storing it on the point and in markers lets later calls reuse
        // it and the next refresh dispose it.
        var created = new HoverInfo(style ?? LocaleEntry.Current, data.CurrentValue, chartView, position, size, axes, TryGetSeriesTag(series, out var tag) ? tag : null, entry.Value);
        entry.HoverState = created;
        markers.Add(created);
    }

    private void DetachSeries(ISeries series, ResultCode code) {
        // Only column series were attached to the cache in CreateSeries, so only they are
        // detached.
        if (series is ColumnSeries<IntegerPoint, RoundedRectangleGeometry, LabelGeometry> column) {
            seriesCache.Detach(column);
        }
    }

    /// <summary>
    /// The current value uses the stored time-zone offset, while the range is sampled with a zero
    /// offset and is left at default when dual series are off.
    /// </summary>
    private void GetValues(Cycle2 cycle, out PageValue current, out PageValue range) {
        current = cycle.GetRange(selectedDate, Item.Date, timeZoneOffset);
        range = isDualSeries ? cycle.GetSampledRange(visibleRange, Item.Date, TimeSpan.Zero) : default;
    }

    /// <summary>
    /// Refreshes an existing series in place from its cycle; series without a SeriesTag are
    /// skipped.
    /// </summary>
    private void UpdateSeries(ISeries series, ResultCode code) {
        if (!TryGetSeriesTag(series, out var tag)) {
            return;
        }
        var cycle = tag.Link.Second;
        GetValues(cycle, out var current, out var range);
        if (series.Values is IEnumerable<double>) {
            // Stacked values are only signs: a positive current value gives −1 and anything else
            // gives 1, so current 35 and range −10 give {−1, 1}.
            series.Values = isDualSeries
                ? new double[] { current.CurrentValue > 0 ? -1 : 1, range.CurrentValue > 0 ? -1 : 1 }
                : new double[] { current.CurrentValue > 0 ? -1 : 1 };
        }
        else if (series.Values is IReadOnlyList<IntegerPoint> points) {
            var length = isDualSeries ? 2 : 1;
            // Points are changed in place only for an update with the expected count; any other
            // case replaces the whole array below.
            if (points.Count == length && code == ResultCode.Update) {
                var first = points[0];
                first.Timestamp = selectedDate;
                // Clearing HoverState makes AddMarker build fresh markers, since the old ones were
                // disposed at the start of this refresh.
                first.HoverState = null;
                first.Data = current;
                if (isDualSeries) {
                    points[1].HoverState = null;
                    points[1].Data = range;
                }
                if (showLabels) {
                    // Markers are rebuilt at once from the visuals the chart already holds for
                    // this series.
                    foreach (ChartPoint point in series.Fetch(chart.CoreChart)) {
                        if (point.Context?.Entity is IntegerPoint entry &&
                            point.Context?.Visual is RoundedRectangleGeometry visual &&
                            chart.CoreChart.View is ICartesianChartView view
                        ) {
                            AddMarker(entry, visual, series, view);
                        }
                    }
                }
            }
            else {
                // Fresh points use x index 0 for the selected date and index 1, with no timestamp,
                // for the range.
                series.Values = isDualSeries
                    ? new IntegerPoint[] { new IntegerPoint(0, current, selectedDate), new IntegerPoint(1, range, null) }
                    : new IntegerPoint[] { new IntegerPoint(0, current, selectedDate) };
            }
        }
        // Stacked series only refresh their label paint, and column fills are swapped only when
        // the paint reference has changed; compact mode uses the edge gradient, otherwise the full
        // gradient.
        if (tag.IsStacked) {
            if (series is StackedColumnSeries<double, RoundedRectangleGeometry, LabelGeometry> stacked) {
                stacked.DataLabelsPaint = cycle.BoldLabelPaint.GetValue();
            }
        }
        else if (series is ColumnSeries<IntegerPoint, RoundedRectangleGeometry, LabelGeometry> column) {
            if (!isCompact) {
                if (CoreUtilities.IsReferenceChanged<Paint>(column.Fill, cycle.GradientPaint.Value, out _)) {
                    column.Fill = cycle.GradientPaint.GetValue();
                }
            }
            else {
                if (CoreUtilities.IsReferenceChanged<Paint>(column.Fill, cycle.EdgeGradientPaint.Value, out _)) {
                    column.Fill = cycle.EdgeGradientPaint.GetValue();
                }
            }
        }
    }

    /// <summary>
    /// Builds a new series for a key; a weight above 0 gives the stacked name-label series,
    /// otherwise the hoverable column series.
    /// </summary>
    private ISeries CreateSeries(LinkKey key, ResultCode eventType) {
        var cycle = key.Second;
        var stacked = key.Weight > 0;
        GetValues(cycle, out var current, out var range);
        ICartesianSeries result;
        if (stacked) {
            IReadOnlyCollection<double> values;
            if (!isDualSeries) {
                // The same sign rule as UpdateSeries: a positive value gives −1, anything else
                // gives 1.
                values = [current.CurrentValue > 0 ? -1d : 1d];
            }
            else {
                values = [current.CurrentValue > 0 ? -1d : 1d, range.CurrentValue > 0 ? -1d : 1d];
            }
            // With no fill or stroke only the data label shows; it is cut to the first 4
            // characters of the name in compact mode and 3 otherwise, and bars are grouped by
            // cycle.Id2.
            var column = new StackedColumnSeries<double, RoundedRectangleGeometry, LabelGeometry>() {
                StackGroup = cycle.Id2,
                Values = values,
                IsVisibleAtLegend = false,
                Fill = null,
                Stroke = null,
                MaxBarWidth = isCompact ? 45 : 35,
                IsHoverable = false,
                DataLabelsSize = 12,
                DataLabelsPosition = DataLabelsPosition.Middle,
                DataLabelsFormatter = isCompact
                    ? point => FormatSeriesName(point, 4)
                    : point => FormatSeriesName(point, 3),
                DataLabelsPaint = cycle.BoldLabelPaint.GetValue(),
            };
            result = column;
        }
        else {
            var first = new IntegerPoint(0, current, selectedDate);
            var values = isDualSeries
                ? new[] { first, new IntegerPoint(1, range, null) }
                : new[] { first };
            // Rounded bars whose labels show the formatted point value; PointMeasured feeds
            // AddMarker, and the series is attached to the cache so DetachSeries can release it.
            var column = new ColumnSeries<IntegerPoint, RoundedRectangleGeometry, LabelGeometry>() {
                Values = values,
                Rx = 3,
                Ry = 3,
                DataLabelsSize = 14,
                DataLabelsPosition = DataLabelsPosition.Middle,
                DataLabelsPaint = new SolidColorPaint(SKColors.Black) { FontFamily = "Cascadia", },
                DataLabelsFormatter = FormatPointValue,
            };
            column.PointMeasured += OnPointMeasured;
            column.Fill = (isCompact ? cycle.EdgeGradientPaint : cycle.GradientPaint).GetValue();
            column.MaxBarWidth = isCompact ? 45 : 35;
            seriesCache.Attach(column);
            result = column;
        }
        // The tag lets the reconciler match this series by key and lets the hover handlers and
        // UpdateSeries tell the two kinds apart.
        result.Tag = new SeriesTag { Link = key, IsStacked = stacked };
        // Both kinds scale on the first x axis, the labelled bottom one, and on the only value
        // axis.
        result.ScalesXAt = 0;
        result.ScalesYAt = 0;
        result.ClippingMode = ClipMode.None;
        result.Name = cycle.Name;
        result.DataLabelsPadding = AnimationTypes.LabelPadding;
        return result;
    }

    private static string FormatSeriesName(ChartPoint point, int length) {
        var name = point.Context.Series.Name;
        // A null series name yields an empty label; otherwise StringExtensions.Left shortens it to
        // the given length.
        return (name == null ? null : StringExtensions.Left(name, length, "")) ?? "";
    }

    private static string FormatPointValue(ChartPoint<IntegerPoint, RoundedRectangleGeometry, LabelGeometry> point) {
        PageValue? data = point.Model?.Data;
        // A point with no model or no data gets an empty label.
        if (!data.HasValue) {
            return "";
        }
        var value = data.Value;
        // The unit is passed only when the ShowTrendNextToValue setting is on; otherwise null is
        // passed in its place.
        return TextFormatter.FormatValue(value.CurrentValue, 0, AppSettings2.AppSettings.ShowTrendNextToValue ? value.Unit : null, false, false);
    }
}
