/*
 * Holds the options of a trend chart view as JSON-serializable properties and tells listeners
 * which option changed. Each backed setter stores through SetField or SetFieldByRef and raises an
 * event only when that call returns true. DataChanged or LayoutChanged carry the property's name,
 * ViewOptionsChanged serves the trend overlay switches, and ModeChanged serves the point style and
 * the two values that depend on it. The copy constructor runs the default constructor, then writes
 * backing fields directly, so copying raises no events. Several read-only properties recompute
 * their value on each read from the scale, the format index or application-wide settings.
 */
using System;
using System.Text.Json.Serialization;

public class TrendViewSettings : SettingsBase
{
    /// <summary>
    /// Raised without arguments, and only by the four trend overlay switches: ShowTrendArea,
    /// ShowTrendRange, ShowTrendMarkers and ShowTrendLabels.
    /// </summary>
    public event Action ViewOptionsChanged;
    /// <summary>
    /// Carries the name of the changed property, so one handler can tell which display option
    /// moved; raised by switches and sizes such as ShowGridLines, LegendPosition, ColumnWidth and
    /// LineStyle.
    /// </summary>
    public event Action<string> LayoutChanged;
    /// <summary>
    /// Raised with the property's name by exactly four setters: TrendScale, FormatIndex, LabelFont
    /// and TrendNextToValue.
    /// </summary>
    public event Action<string> DataChanged;
    /// <summary>
    /// PointStyle raises this on any accepted change, while MarkerSize and ShowPointLabels raise it
    /// only under a matching point style.
    /// </summary>
    public event Action ModeChanged;

    /// <summary>
    /// ScaleHelper classifies this value as a time or category axis, and LabelFontSize consults
    /// LabelFont only when it counts as time.
    /// </summary>
    private Slot _trendScale;
    private int _formatIndex;
    private FlagSet _labelFont;
    private bool _showGridLines;
    private bool _trendNextToValue;
    private Month2 _legendPosition;
    private double _columnWidth;
    private bool _showAxisTitles;
    private bool _showLegend;
    private bool _showMarkers;
    private bool _showDataLabels;
    private bool _showTooltips;
    private bool _showMinorTicks;
    private bool _animateChanges;
    private float _lineThickness;
    private Transform _lineStyle;
    private bool _smoothCurves;
    /// <summary>
    /// Besides its own setter, this value decides whether MarkerSize (Decimal) and ShowPointLabels
    /// (Standard) raise ModeChanged.
    /// </summary>
    private DisplayMode _pointStyle;
    private int _markerSize;
    private bool _showPointLabels;
    private bool _showZeroLine;
    private bool _showGridBands;
    private bool _showAverageLine;
    private bool _showBaseline;
    private bool _showHighlights;
    private bool _showTrendArea;
    private bool _showTrendRange;
    private bool _showTrendMarkers;
    private bool _showTrendLabels;

    /// <summary>
    /// Fields not assigned here (_smoothCurves, _showPointLabels, _showAverageLine) keep the
    /// language default of false.
    /// </summary>
    public TrendViewSettings()
    {
        _trendScale = Slot.Time;
        _formatIndex = 1;
        // Packed value whose high part LabelFontSize reads through PackedPairHelper.High.
        _labelFont = (FlagSet)0x00180018u;
        _showGridLines = true;
        // With no PersistentSettings.Current the default is true and AppSettings2 is never read,
        // because || short-circuits; otherwise the app-wide preference decides.
        _trendNextToValue = PersistentSettings.Current == null || AppSettings2.AppSettings.ShowTrendNextToValue;
        _legendPosition = Month2.October;
        _columnWidth = 9d;
        _showAxisTitles = true;
        _showLegend = true;
        _showMarkers = true;
        _showDataLabels = true;
        _showTooltips = true;
        _showMinorTicks = true;
        _animateChanges = true;
        _lineThickness = 2f;
        _lineStyle = Transform.Linear;
        _pointStyle = DisplayMode.Standard;
        _markerSize = 3;
        _showZeroLine = true;
        _showGridBands = true;
        _showBaseline = true;
        _showHighlights = true;
        _showTrendArea = true;
        _showTrendRange = true;
        _showTrendMarkers = true;
        _showTrendLabels = true;
    }

    /// <summary>
    /// Because of : this(), the defaults and the app-settings read for _trendNextToValue run first
    /// and are then overwritten. A null other throws on the first field read. IsDirty is not
    /// copied, so the copy starts with false.
    /// </summary>
    public TrendViewSettings(TrendViewSettings other) : this()
    {
        // Direct field writes bypass the setters, so SetField is never called and no change event
        // fires while copying.
        _trendScale = other._trendScale;
        _formatIndex = other._formatIndex;
        _labelFont = other._labelFont;
        _showGridLines = other._showGridLines;
        _trendNextToValue = other._trendNextToValue;
        _legendPosition = other._legendPosition;
        _columnWidth = other._columnWidth;
        _lineStyle = other._lineStyle;
        _showMinorTicks = other._showMinorTicks;
        _animateChanges = other._animateChanges;
        _showAxisTitles = other._showAxisTitles;
        _showLegend = other._showLegend;
        _showMarkers = other._showMarkers;
        _showDataLabels = other._showDataLabels;
        _showTooltips = other._showTooltips;
        _lineThickness = other._lineThickness;
        _smoothCurves = other._smoothCurves;
        _pointStyle = other._pointStyle;
        _showPointLabels = other._showPointLabels;
        _markerSize = other._markerSize;
        _showZeroLine = other._showZeroLine;
        _showBaseline = other._showBaseline;
        _showGridBands = other._showGridBands;
        _showAverageLine = other._showAverageLine;
        _showTrendArea = other._showTrendArea;
        _showTrendRange = other._showTrendRange;
        _showTrendMarkers = other._showTrendMarkers;
        _showTrendLabels = other._showTrendLabels;
        _showHighlights = other._showHighlights;
        (ShowSections, CrossCursor, ShowPercentText, HideGridLines, ShowWeekNumbers, FillArea) = (other.ShowSections, other.CrossCursor, other.ShowPercentText, other.HideGridLines, other.ShowWeekNumbers, other.FillArea);
        (ShowXLabels, ShowYLabels, FitToWidth, Orientation, KeepCrosshair, ShowPageSections, FollowPointer, IconExportMode) = (other.ShowXLabels, other.ShowYLabels, other.FitToWidth, other.Orientation, other.KeepCrosshair, other.ShowPageSections, other.FollowPointer, other.IconExportMode);
    }

    /// <summary>
    /// Recomputed on every read, so it follows TrendScale immediately after a change.
    /// </summary>
    public bool IsTimeAxis => ScaleHelper.IsTime(_trendScale);

    public bool IsCategoryAxis => ScaleHelper.IsCategory(_trendScale);

    [JsonPropertyName("Buffer")]
    public Slot TrendScale
    {
        get => _trendScale;
        set
        {
            // Passes the new value by reference together with a trailing 0u flag; DataChanged
            // fires only when the call returns true.
            if (this.SetFieldByRef(ref _trendScale, ref value, null, NotifyFlags.None, nameof(TrendScale), 0u))
                DataChanged?.Invoke(nameof(TrendScale));
        }
    }

    [JsonPropertyName("LangMode")]
    public int FormatIndex
    {
        get => _formatIndex;
        set
        {
            if (this.SetField(ref _formatIndex, value, null, NotifyFlags.None, nameof(FormatIndex)))
                DataChanged?.Invoke(nameof(FormatIndex));
        }
    }

    /// <summary>
    /// Looks up a new LocaleEntry from the index on every read; being internal, System.Text.Json
    /// does not serialize it.
    /// </summary>
    internal LocaleEntry ValueFormat => LocaleEntry.FromIndex(_formatIndex);

    [JsonPropertyName("FontMode")]
    public FlagSet LabelFont
    {
        get => _labelFont;
        set
        {
            if (this.SetFieldByRef(ref _labelFont, ref value, null, NotifyFlags.None, nameof(LabelFont), 0u))
                DataChanged?.Invoke(nameof(LabelFont));
        }
    }

    /// <summary>
    /// Derived on each read and never stored, so it follows both the base font size setting and
    /// LabelFont.
    /// </summary>
    public int LabelFontSize
    {
        get
        {
            // For any scale that is not a time axis, LabelFont has no effect and the base size is
            // returned unchanged.
            if (!IsTimeAxis)
                return AppSettings2.AppSettings.BaseViewFontSize;

            // Example with BaseViewFontSize 12: a high part of 24 gives 11, 32 gives 12, 48 gives
            // 14, and any other value gives 10.
            return PackedPairHelper.High(LabelFont) switch
            {
                24 => AppSettings2.AppSettings.BaseViewFontSize - 1,
                32 => AppSettings2.AppSettings.BaseViewFontSize,
                48 => AppSettings2.AppSettings.BaseViewFontSize + 2,
                _ => AppSettings2.AppSettings.BaseViewFontSize - 2
            };
        }
    }

    [JsonPropertyName("IsFormulaVisible")]
    public bool ShowGridLines
    {
        get => _showGridLines;
        set
        {
            if (this.SetField(ref _showGridLines, value, null, NotifyFlags.None, nameof(ShowGridLines)))
                LayoutChanged?.Invoke(nameof(ShowGridLines));
        }
    }

    /// <summary>
    /// Also initialised from the app-wide ShowTrendNextToValue setting when
    /// PersistentSettings.Current exists.
    /// </summary>
    [JsonPropertyName("IsTrendVisible")]
    public bool TrendNextToValue
    {
        get => _trendNextToValue;
        set
        {
            if (this.SetField(ref _trendNextToValue, value, null, NotifyFlags.None, nameof(TrendNextToValue)))
                DataChanged?.Invoke(nameof(TrendNextToValue));
        }
    }

    [JsonPropertyName("CdaMode")]
    public Month2 LegendPosition
    {
        get => _legendPosition;
        set
        {
            if (this.SetFieldByRef(ref _legendPosition, ref value, null, NotifyFlags.None, nameof(LegendPosition), 0u))
                LayoutChanged?.Invoke(nameof(LegendPosition));
        }
    }

    /// <summary>
    /// A double compared by SetField, so any different value, however small the difference, can
    /// trigger LayoutChanged.
    /// </summary>
    [JsonPropertyName("CdMassSalt")]
    public double ColumnWidth
    {
        get => _columnWidth;
        set
        {
            if (this.SetField(ref _columnWidth, value, null, NotifyFlags.None, nameof(ColumnWidth)))
                LayoutChanged?.Invoke(nameof(ColumnWidth));
        }
    }

    [JsonPropertyName("CdIsFactorE")]
    public bool ShowAxisTitles
    {
        get => _showAxisTitles;
        set
        {
            if (this.SetField(ref _showAxisTitles, value, null, NotifyFlags.None, nameof(ShowAxisTitles)))
                LayoutChanged?.Invoke(nameof(ShowAxisTitles));
        }
    }

    [JsonPropertyName("CdIsFactorEy")]
    public bool ShowLegend
    {
        get => _showLegend;
        set
        {
            if (this.SetField(ref _showLegend, value, null, NotifyFlags.None, nameof(ShowLegend)))
                LayoutChanged?.Invoke(nameof(ShowLegend));
        }
    }

    [JsonPropertyName("CdIsFactorEm")]
    public bool ShowMarkers
    {
        get => _showMarkers;
        set
        {
            if (this.SetField(ref _showMarkers, value, null, NotifyFlags.None, nameof(ShowMarkers)))
                LayoutChanged?.Invoke(nameof(ShowMarkers));
        }
    }

    [JsonPropertyName("CdIsFactorEso")]
    public bool ShowDataLabels
    {
        get => _showDataLabels;
        set
        {
            if (this.SetField(ref _showDataLabels, value, null, NotifyFlags.None, nameof(ShowDataLabels)))
                LayoutChanged?.Invoke(nameof(ShowDataLabels));
        }
    }

    [JsonPropertyName("ShowTooltips")]
    public bool ShowTooltips
    {
        get => _showTooltips;
        set
        {
            if (this.SetField(ref _showTooltips, value, null, NotifyFlags.None, nameof(ShowTooltips)))
                LayoutChanged?.Invoke(nameof(ShowTooltips));
        }
    }

    [JsonPropertyName("ShowMinorTicks")]
    public bool ShowMinorTicks
    {
        get => _showMinorTicks;
        set
        {
            if (this.SetField(ref _showMinorTicks, value, null, NotifyFlags.None, nameof(ShowMinorTicks)))
                LayoutChanged?.Invoke(nameof(ShowMinorTicks));
        }
    }

    [JsonPropertyName("AnimateChanges")]
    public bool AnimateChanges
    {
        get => _animateChanges;
        // The result of SetField is discarded, so a change here raises none of the four events
        // declared above.
        set => this.SetField(ref _animateChanges, value, null, NotifyFlags.None, nameof(AnimateChanges));
    }

    /// <summary>
    /// Always returns the app-wide ViewsGraphLineThickness; with no setter, deserialization cannot
    /// change it.
    /// </summary>
    public float LineThickness
    {
        get => AppSettings2.AppSettings.ViewsGraphLineThickness;
    }

    [JsonPropertyName("GraphMode")]
    public Transform LineStyle
    {
        get => _lineStyle;
        set
        {
            if (this.SetFieldByRef(ref _lineStyle, ref value, null, NotifyFlags.None, nameof(LineStyle), 0u))
                LayoutChanged?.Invoke(nameof(LineStyle));
        }
    }

    [JsonPropertyName("IsGraphTaper")]
    public bool SmoothCurves
    {
        get => _smoothCurves;
        set
        {
            if (this.SetField(ref _smoothCurves, value, null, NotifyFlags.None, nameof(SmoothCurves)))
                LayoutChanged?.Invoke(nameof(SmoothCurves));
        }
    }

    [JsonPropertyName("VdMode")]
    public DisplayMode PointStyle
    {
        get => _pointStyle;
        set
        {
            // ModeChanged carries no name, so handlers re-read PointStyle and its dependants
            // themselves.
            if (this.SetFieldByRef(ref _pointStyle, ref value, null, NotifyFlags.None, nameof(PointStyle), 0u))
                ModeChanged?.Invoke();
        }
    }

    [JsonPropertyName("VdKeyDecimalNumbers")]
    public int MarkerSize
    {
        get => _markerSize;
        set
        {
            // Because && short-circuits after SetField, the new size is stored under every point
            // style; only the event depends on the style being Decimal.
            if (this.SetField(ref _markerSize, value, null, NotifyFlags.None, nameof(MarkerSize)) && _pointStyle == DisplayMode.Decimal)
                ModeChanged?.Invoke();
        }
    }

    [JsonPropertyName("IsGraphKeyValueCdVisible")]
    public bool ShowPointLabels
    {
        get => _showPointLabels;
        set
        {
            // As with MarkerSize, the value is always stored, but ModeChanged fires only while the
            // point style is Standard.
            if (this.SetField(ref _showPointLabels, value, null, NotifyFlags.None, nameof(ShowPointLabels)) && _pointStyle == DisplayMode.Standard)
                ModeChanged?.Invoke();
        }
    }

    [JsonPropertyName("IsDecimalSeparatorApproved")]
    public bool ShowZeroLine
    {
        get => _showZeroLine;
        set
        {
            if (this.SetField(ref _showZeroLine, value, null, NotifyFlags.None, nameof(ShowZeroLine)))
                LayoutChanged?.Invoke(nameof(ShowZeroLine));
        }
    }

    [JsonPropertyName("IsSciFormat")]
    public bool ShowGridBands
    {
        get => _showGridBands;
        set
        {
            if (this.SetField(ref _showGridBands, value, null, NotifyFlags.None, nameof(ShowGridBands)))
                LayoutChanged?.Invoke(nameof(ShowGridBands));
        }
    }

    [JsonPropertyName("IsFactoryHighlighted")]
    public bool ShowAverageLine
    {
        get => _showAverageLine;
        set
        {
            if (this.SetField(ref _showAverageLine, value, null, NotifyFlags.None, nameof(ShowAverageLine)))
                LayoutChanged?.Invoke(nameof(ShowAverageLine));
        }
    }

    [JsonPropertyName("ShowBaseline")]
    public bool ShowBaseline
    {
        get => _showBaseline;
        set
        {
            if (this.SetField(ref _showBaseline, value, null, NotifyFlags.None, nameof(ShowBaseline)))
                LayoutChanged?.Invoke(nameof(ShowBaseline));
        }
    }

    [JsonPropertyName("ShowHighlights")]
    public bool ShowHighlights
    {
        get => _showHighlights;
        // Like AnimateChanges, this setter stores the value without raising any of this class's
        // events.
        set => this.SetField(ref _showHighlights, value, null, NotifyFlags.None, nameof(ShowHighlights));
    }

    [JsonPropertyName("IsResultHighlighting")]
    public bool ShowTrendArea
    {
        get => _showTrendArea;
        set
        {
            // The four overlay switches share one argument-less event, so a handler cannot tell
            // which of them changed.
            if (this.SetField(ref _showTrendArea, value, null, NotifyFlags.None, nameof(ShowTrendArea)))
                ViewOptionsChanged?.Invoke();
        }
    }

    [JsonPropertyName("IsResultColored")]
    public bool ShowTrendRange
    {
        get => _showTrendRange;
        set
        {
            if (this.SetField(ref _showTrendRange, value, null, NotifyFlags.None, nameof(ShowTrendRange)))
                ViewOptionsChanged?.Invoke();
        }
    }

    [JsonPropertyName("IsResultStrikethrough")]
    public bool ShowTrendMarkers
    {
        get => _showTrendMarkers;
        set
        {
            if (this.SetField(ref _showTrendMarkers, value, null, NotifyFlags.None, nameof(ShowTrendMarkers)))
                ViewOptionsChanged?.Invoke();
        }
    }

    [JsonPropertyName("ShowTrendLabels")]
    public bool ShowTrendLabels
    {
        get => _showTrendLabels;
        set
        {
            if (this.SetField(ref _showTrendLabels, value, null, NotifyFlags.None, nameof(ShowTrendLabels)))
                ViewOptionsChanged?.Invoke();
        }
    }

    /// <summary>
    /// Not written by any setter or by the copy constructor here; JsonIgnore keeps it out of the
    /// serialized settings.
    /// </summary>
    [JsonIgnore]
    public bool IsDirty { get; set; }

    /// <summary>Whether the chart shows its elapsed-time section (toggled by the chart's section command).</summary>
    public bool ShowSections { get; set; } = true;

    /// <summary>Whether the chart shows a cross cursor.</summary>
    public bool CrossCursor { get; set; }
    /// <summary>The extended views (printing, the activity reports): the user's extended-view preference.</summary>
    [JsonIgnore]
    public bool ExtendedViewsEnabled => AppSettings2.AppSettings.ExtendedViewEnabled;

    /// <summary>The tables' data export: what the edition allows for it (the export gate, asked without telling the user).</summary>
    [JsonIgnore]
    public bool DataExportEnabled => AccessChecker.Evaluate(ProductCatalog.ProductDefinitions.TierSetting, Priority.Normal, default(AccessOptions), null).Allowed;

    /// <summary>The grid's total row shows the cycles' average as a percentage.</summary>
    public bool ShowPercentText { get; set; } = true;
    /// <summary>The timeline draws no grid lines.</summary>
    public bool HideGridLines { get; set; }

    /// <summary>The timeline shows the week numbers on its scale.</summary>
    public bool ShowWeekNumbers { get; set; }
    // The chart's style switches the chart views read (ChartExporter).
    public bool FillArea { get; set; }

    /// <summary>
    /// This and the plain auto-properties that follow raise no events when set; the copy
    /// constructor transfers them through tuple assignment.
    /// </summary>
    public bool ShowXLabels { get; set; } = true;

    public bool ShowYLabels { get; set; } = true;

    public bool FitToWidth { get; set; }

    /// <summary>
    /// Uses the same Transform type as LineStyle and starts at default(Transform), since no
    /// initializer is given.
    /// </summary>
    public Transform Orientation { get; set; }

    public bool KeepCrosshair { get; set; }

    /// <summary>
    /// Defaults to true, like ShowSections, ShowXLabels and ShowYLabels; the other plain switches
    /// start false.
    /// </summary>
    public bool ShowPageSections { get; set; } = true;

    public bool FollowPointer { get; set; }
    /// <summary>Whether the icon export view also saves the icon set's images (0: it does not).</summary>
    public int IconExportMode { get; set; }
}
