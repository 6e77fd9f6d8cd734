using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Image = System.Drawing.Image;

public partial class MainForm
{
    private static MainForm _instance;

    /// <summary>The main window once it exists (null before).</summary>
    internal static MainForm Current => _instance;

    // the state the MainForm parts keep between events
    private DockItemContent _dockItemContent;
    private ExportableView _lastView;
    private int _tabCount;
    private MeasurementCell _currentItem;
    private UserPreferences _preferences => AppSettings2.AppSettings;
    private Image[] _viewImages;
    private Image[] viewImages => _viewImages;
    private Color panelBackColor = PanelBackColor;
    private bool sidebarCollapsed;
    private bool suppressDateEvents;
    private bool suppressDateSync;
    private bool suppressDurationEvents;
    private bool suppressTimePickerEvents;
    private bool suppressZoomEvents;
    private bool suppressZoomSync;
    private bool syncingZoom;
    private int autoNavTickCount;
    private bool _minimizeToTray;
    private FormWindowState _previousWindowState = FormWindowState.Normal;
    private FormWindowState lastWindowState = FormWindowState.Normal;
    private readonly HashSet<ItemKind> shownStatusKinds = new HashSet<ItemKind>();
    private readonly Dictionary<string, Image> pendingTooltipImages = new Dictionary<string, Image>();

    /// <summary>The main window: placed where it was last; closing it saves the settings and removes the tray icon.</summary>
    public MainForm() : base(new WindowPlacementSettings(nameof(MainForm)))
    {
        FormClosing += OnFormClosing2;
        Load += OnMainFormLoad;
    }

    /// <summary>Once the designer part is built: the view images, the bus handlers, the first view and the ribbon's state.</summary>
    private void OnMainFormLoad(object sender, EventArgs e)
    {
        _viewImages = new Image[Enum.GetValues<ItemKind>().Length];
        for (int i = 0; i < _viewImages.Length; i++)
            _viewImages[i] = typeof(ImageResources2).GetProperty($"Image{i + 1:00}", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic)?.GetValue(null) as Image;
        RegisterDelegates();
        EnsureCurrentEntry();
        CreateView(AppSettings2.AppSettings.AURecentAppMode, RestoreSession());
        BuildStyleGallery();
        ApplyBarColors();
        ApplyBasicMode(false, true, true);
        RefreshNavigationView();
        RebuildEntryTabs(null, null, true);
    }

    /// <summary>Brings the window back from the tray or the task bar.</summary>
    private void RestoreWindow()
    {
        _minimizeToTray = false;
        if (WindowState == FormWindowState.Minimized)
            WindowState = lastWindowState == FormWindowState.Minimized ? FormWindowState.Normal : lastWindowState;
        ShowInTaskbar = true;
        Activate();
    }

    /// <summary>Shows each docked view's title and kind image on its tab.</summary>
    private void UpdateThumbnails()
    {
        foreach ((ExportableView view, DevComponents.DotNetBar.DockContainerItem item) in GetDockedViews())
        {
            item.Text = view.Session.DisplayName;
            int index = (int)view.ViewKind - 1;
            if (_viewImages != null && index >= 0 && index < _viewImages.Length)
                item.Image = _viewImages[index];
        }
    }

    /// <summary>Carries the trend-next-to-value choice of the view left behind over to the view now shown, and its ribbon button.</summary>
    private void UpdateValidity(bool trendNextToValue)
    {
        ActiveView.Session.Config.TrendNextToValue = trendNextToValue;
        trendNextToValueButton.Checked = trendNextToValue;
    }

    /// <summary>The first view's session, from what SaveSettings keeps: its profiles (else the current entry), cycles and
    /// activities, its start, length and step (else the default viewport from today) and its chart style.</summary>
    private static SeriesCollection RestoreSession()
    {
        UserPreferences settings = AppSettings2.AppSettings;
        int[] profiles = settings.AUProfiles.Length > 0 ? settings.AUProfiles : new[] { settings.CurrentEntryId };
        TimeSpan length = settings.AURelativeDuration > TimeSpan.Zero ? settings.AURelativeDuration : TimeSpan.FromSeconds(settings.DefaultViewportSeconds);
        TimeSpan step = settings.AURelativeInterval > TimeSpan.Zero ? settings.AURelativeInterval : TimeSpan.FromSeconds(settings.DefaultStepSeconds);
        DateTime start = settings.AURelativeStart != default ? settings.AURelativeStart : DateTime.Today;
        return new SeriesCollection(DiaryEntry.All.GetItems(profiles), Cycle2.Registry.GetItems(settings.AUCycles), Activity.Instances.GetItems(settings.AUCyclesScope),
            new DateTimeRange(start, length), step, settings.AURecentAppMode, settings.AUCurvePlot ?? new TrendViewSettings());
    }
}
