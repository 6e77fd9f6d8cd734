using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using Image = System.Drawing.Image;
using Control = System.Windows.Forms.Control;
using Panel = System.Windows.Forms.Panel;
using Timer = System.Windows.Forms.Timer;

public partial class MainForm
{
    private IContainer components;

    // ribbon: tabs, their panels and the bars on them
    private RibbonControl ribbonControl;
    private RibbonControl _ribbonControl;
    private RibbonControl _ribbon;
    private RibbonControl _ribbonBarComponent;
    private RibbonControl titleBar;
    private RibbonTabItem ribbonTab1;
    private RibbonTabItem ribbonTab2;
    private RibbonTabItem ribbonTab3;
    private RibbonTabItem ribbonTab4;
    private RibbonTabItem ribbonTab5;
    private RibbonTabItem proRibbonTab;
    private RibbonTabItem _viewTab;
    private RibbonTabItemGroup _viewTabGroup;
    private RibbonTabItemGroup viewGroup;
    private RibbonPanel ribbonPanel;
    private RibbonPanel sessionTabPanel;
    private RibbonPanel _ribbonWorkPanel;
    private RibbonPanel basicBarContainer;
    private RibbonPanel proBarContainer;
    private RibbonPanel viewPanel;
    private RibbonPanel printPanel;
    private RibbonBar sessionNavigationBar;
    private RibbonBar modeButtonPanel;
    private RibbonBar inputBar;
    private RibbonBar sidePanel1;
    private RibbonBar sidePanel2;
    private RibbonBar sidePanel3;
    private RibbonBar optionsPanel;
    private RibbonBar proPanel1;
    private RibbonBar proPanel2;
    private RibbonBar proPanel3;
    private RibbonBar proPanel4;
    private RibbonBar galleryRibbonBar;
    private RibbonBar basicPanelBar;
    private RibbonBar printBar;
    private LayoutPanel _layoutPanel;
    private RibbonBar _popupAnchor;
    private RibbonBar _sdAnchor;
    private RibbonBar _tiAnchor;
    private RibbonBar _neAnchor;
    private RibbonBar _ncAnchor;
    private RibbonBar _lyAnchor;
    private RibbonBar _rlAnchor;
    private GalleryContainer styleGallery;

    // navigation, history, presets, automatic navigation
    private ButtonItem navFirstButton;
    private ButtonItem navBackButton;
    private ButtonItem navBackMenuItem;
    private ButtonItem navForwardButton;
    private ButtonItem navLastButton;
    private ButtonItem historyMenu;
    private ButtonItem dateMenu;
    private ButtonItem presetMenu;
    private ButtonItem todayButton;
    private ButtonItem nowButton;
    private ButtonItem autoNavButton;
    private ButtonItem stepMultiplier100Item;
    private ButtonItem stepMultiplier1000Item;
    private ButtonItem stepMultiplier10000Item;
    private ButtonItem stepMultiplier100000Item;
    private ButtonItem stepMultiplierCustomItem;
    private ButtonItem stepHours1Item;
    private ButtonItem stepHours6Item;
    private ButtonItem stepHours12Item;
    private ButtonItem stepHours24Item;
    private ButtonItem stepHoursCustomItem;
    private ButtonItem stepPercent10Item;
    private ButtonItem stepPercent25Item;
    private ButtonItem stepPercent50Item;
    private ButtonItem stepPercent100Item;
    private ButtonItem stepPercentCustomItem;
    private ButtonItem directionForwardItem;
    private ButtonItem directionBackwardItem;
    private ButtonItem zoomInButton;
    private ButtonItem zoomOutButton;
    private Timer autoNavTimer;

    // duration / step / zoom / date inputs
    private Infragistics.Win.UltraWinEditors.UltraDateTimeEditor dateInput;
    private Infragistics.Win.UltraWinEditors.UltraDateTimeEditor timePicker;
    private DurationEditor durationSelector;
    private QuaraRa.DurationPicker stepSelector;
    private TimeSpanEditor zoomSpanInput;

    // view kinds, modes and commands
    private ButtonItem viewMenuButton;
    private ButtonItem overviewViewButton;
    private ButtonItem chartViewButton;
    private ButtonItem tableViewButton;
    private ButtonItem calendarViewButton;
    private ButtonItem timelineViewButton;
    private ButtonItem summaryViewButton;
    private ButtonItem reportViewButton;
    private ButtonItem trendViewButton;
    private ButtonItem compareViewButton;
    private ButtonItem forecastViewButton;
    private ButtonItem journalViewButton;
    private ButtonItem _simplePageButton;
    private ButtonItem _sizedViewButton;
    private ButtonItem _gridPageButton;
    private ButtonItem _detailViewButton;
    private ButtonItem _timelineButton;
    private ButtonItem _summaryButton;
    private ButtonItem _scoreGridButton;
    private ButtonItem _iconExportButton;
    private ButtonItem _plainPanelButton;
    private ButtonItem _scheduleButton;
    private ButtonItem _eventGridButton;
    private ButtonItem systemModeButton;
    private ButtonItem detailsModeButton;
    private ButtonItem listModeButton;
    private ButtonItem thumbnailsModeButton;
    private ButtonItem pendingModeButton;
    private ButtonItem recentModeButton;
    private ButtonItem verboseModeButton;
    private ButtonItem currentModeButton;
    private ButtonItem middleModeButton;
    private ButtonItem thresholdModeButton;
    private ButtonItem oldModeButton;
    private ButtonItem modeToggleButton;
    private ButtonItem basicModeCheckItem;
    private ButtonItem proBarItem;
    private ButtonItem proItem1;
    private ButtonItem proItem2;
    private ButtonItem proItem3;
    private ButtonItem proItem4;
    private ButtonItem proItem5;
    private ButtonItem proItem6;
    private ButtonItem proItem7;
    private ButtonItem commandItem1;
    private ButtonItem commandItem2;
    private ButtonItem commandItem3;
    private ButtonItem commandItem4;
    private ButtonItem commandItem5;
    private ButtonItem commandItem6;
    private ButtonItem commandItem7;
    private ButtonItem commandItem8;
    private ButtonItem commandItem9;
    private ButtonItem commandItem10;
    private ButtonItem commandItem11;
    private ButtonItem commandItem12;
    private ButtonItem commandItem13;
    private ButtonItem commandItem14;
    private ButtonItem commandItem15;
    private ButtonItem commandItem16;
    private ButtonItem commandItem17;
    private ButtonItem commandItem18;
    private ButtonItem commandItem19;
    private ButtonItem commandItem20;
    private ButtonItem commandItem21;
    private ButtonItem commandItem22;
    private ButtonItem commandItem23;
    private ButtonItem commonButton1;
    private ButtonItem commonButton2;
    private ButtonItem commonButton3;
    private ButtonItem layoutButton;
    private ButtonItem hostButton;
    private ButtonItem viewButton1;
    private ButtonItem viewButton2;
    private ButtonItem viewButton3;
    private ButtonItem optionButton1;
    private ButtonItem optionButton2;
    private ButtonItem optionButton3;
    private ButtonItem optionButton4;
    private ButtonItem optionButton5;
    private ButtonItem optionButton6;
    private ButtonItem optionButton7;
    private ButtonItem optionButton8;
    private ButtonItem optionButton9;
    private ButtonItem optionButton10;
    private ButtonItem optionButton11;
    private ButtonItem optionButton12;
    private ButtonItem optionButton13;
    private ButtonItem optionButton14;
    private ButtonItem optionButton15;
    private ButtonItem optionButton16;
    private ButtonItem optionButton17;
    private ButtonItem optionButton18;
    private ItemContainer extraGroup;
    private ItemContainer optionGroup;
    private ButtonItem sizeMenu;
    private ButtonItem selectionIcon;
    private ButtonItem legendShapeButton;

    // chart options
    private ButtonItem gridLinesButton;
    private ButtonItem highlightsButton;
    private ButtonItem averageLineButton;
    private ButtonItem trendNextToValueButton;
    private ButtonItem gridBandsButton;
    private ButtonItem axisTitlesButton;
    private ButtonItem baselineButton;
    private ButtonItem zeroLineButton;
    private ButtonItem pointLabelsButton;
    private ButtonItem _showGridLinesButton;
    private ButtonItem _showHighlightsButton;
    private ButtonItem _showAverageLineButton;
    private ButtonItem _trendNextToValueButton;
    private ButtonItem _showGridBandsButton;
    private ButtonItem _showAxisTitlesButton;
    private ButtonItem _showBaselineButton;
    private ButtonItem _showZeroLineButton;
    private ButtonItem _showPointLabelsButton;
    private ButtonItem trendRangeButton;
    private ButtonItem trendAreaButton;
    private ButtonItem trendMarkersButton;
    private ButtonItem smoothCurvesButton;
    private ButtonItem legendButton;
    private ButtonItem markersButton;
    private ButtonItem dataLabelsButton;
    private ButtonItem tooltipsButton;
    private ButtonItem minorTicksButton;
    private ButtonItem trendScaleBothButton;
    private ButtonItem trendScaleSecondaryButton;
    private ButtonItem trendScalePrimaryButton;
    private ButtonItem _firstScaleButton;
    private ButtonItem _secondScaleButton;
    private ButtonItem lineSolidButton;
    private ButtonItem lineDashButton;
    private ButtonItem lineDotButton;
    private ButtonItem lineDashDotButton;
    private ButtonItem lineDefaultButton;
    private ButtonItem shapeXMarkButton;
    private ButtonItem shapeCrossButton;
    private ButtonItem shapeLineButton;
    private ButtonItem shapeCircleButton;
    private ButtonItem shapeCirclePlusRectButton;
    private ButtonItem shapeDiamondButton;
    private ButtonItem shapeSquareButton;
    private ButtonItem shapeStarSixButton;
    private ButtonItem shapeStarButton;
    private ButtonItem shapeTempestButton;
    private ButtonItem shapeDotButton;
    private ButtonItem columnWidthNarrowButton;
    private ButtonItem columnWidthNormalButton;
    private ButtonItem columnWidthWideButton;
    private ButtonItem pointStyleLineButton;
    private ButtonItem pointStyleColumnButton;
    private ButtonItem pointStyleAreaButton;
    private ButtonItem pointStyleDotButton;
    private ButtonItem pointStyleSquareButton;
    private ButtonItem pointStyleDiamondButton;
    private ButtonItem markerSizeDefaultButton;
    private ButtonItem markerSizeSmallButton;
    private ButtonItem markerSizeMediumButton;
    private ButtonItem markerSizeLargeButton;
    private ButtonItem _markerSize2Button;
    private ButtonItem _markerSize3Button;
    private ButtonItem _markerSize4Button;
    private ButtonItem labelSizeSmallButton;
    private ButtonItem labelSizeMediumButton;
    private ButtonItem labelSizeLargeButton;
    private ButtonItem labelSizeExtraLargeButton;

    // window, print, copy, help
    private ButtonItem _minimizeButton;
    private ButtonItem _restoreButton;
    private ButtonItem _keepOnTopButton;
    private ButtonItem printPreviewButton;
    private ButtonItem printButton;
    private ButtonItem printSetupButton;
    private ButtonItem exportButton;
    private ButtonItem copyButton;
    private ButtonItem _copyResultsMenuItem;
    private ButtonItem _copyHeaderMenuItem;
    private ButtonItem _copyRemarkMenuItem;
    private ButtonItem recalculateButton;
    private ButtonItem optionsButton;
    private ButtonItem preferencesButton;
    private ButtonItem helpButton;
    private ButtonItem aboutButton;
    private PrintPreviewDialog _printPreviewDialog1;

    // context menu of a chart cell
    private ButtonItem _contextMenu;
    private ButtonItem _curveMenuItem;
    private ButtonItem _curveResetItem;
    private ButtonItem _curveOptionsItem;
    private ButtonItem _curveStyle0;
    private ButtonItem _curveStyle1;
    private ButtonItem _curveStyle2;
    private ButtonItem _curveStyle3;
    private ButtonItem _curveStyle4;
    private ButtonItem _curveStyle5;

    // side bar: icon picker (profiles), cycle and activity panels
    private ExpandablePanel sidebarPanel;
    private Splitter sidebarSplitter;
    private DevComponents.DotNetBar.ButtonX sidebarToggleButton;
    private ItemPanel navigationPanel;
    private ButtonItem photosButton;
    private ButtonItem filesButton;
    private ButtonItem mapButton;
    private ButtonItem photosPanelButton;
    private ButtonItem filesPanelButton;
    private ButtonItem collapsedSidebarItem;
    private Panel contentPanel;
    private Panel filterPanel;
    private ExpandablePanel _statesGroup;
    private ExpandablePanel _locationGroup;
    private ExpandablePanel tipsExpandPanel;
    private PanelEx tipsPanel;
    internal IconPickerForm IconPicker;
    private EntryListPanel cyclePicker;
    private PageNavigator activityPanel;
    private Control photosView;
    private Control filesView;
    private Control mapView;

    // work zone: document bar of the views, entry tabs, session bar
    private Panel _workZone;
    private Bar documentDock;
    private Bar sessionBar;
    private SuperTabControl entryTabControl;
    private SuperTabControl _superTabControl;

    // status bar
    private Bar statusBar;
    private Bar statusHost;
    private LabelItem statusIconLabel;
    private LabelItem statusLabel;
    private LabelItem statusSpacer;
    private LabelItem statusTrailingLabel;
    private ButtonItem windowStateItem;
    private Timer statusTimer;

    // tray icon and its menu
    private NotifyIcon _notifyIcon;
    private ContextMenuStrip trayMenu;
    private ToolStripMenuItem _restoreMenuItem;

    private SuperTooltip tooltipManager;

    /// <summary>The cycle panel under the name the dialogs use.</summary>
    internal EntryListPanel CyclePanel => cyclePicker;

    /// <summary>The activity panel, for the activity editor.</summary>
    internal PageNavigator ActivityPanel => activityPanel;

    /// <summary>A ribbon item named after its field, its Click (if any) wired.</summary>
    private static ButtonItem NewItem(string name, EventHandler click = null, string optionGroup = null)
    {
        ButtonItem item = new ButtonItem(name);
        if (optionGroup != null)
        {
            item.OptionGroup = optionGroup;
            item.AutoCheckOnClick = true;
        }
        if (click != null)
            item.Click += click;
        return item;
    }

    /// <summary>A group of the ribbon, docked left on its panel.</summary>
    private static RibbonBar NewBar(string name, RibbonPanel panel, params BaseItem[] items)
    {
        RibbonBar bar = new RibbonBar { Name = name, Dock = DockStyle.Left, Width = 60 + (items.Length * 40) };
        bar.Items.AddRange(items);
        panel.Controls.Add(bar);
        bar.BringToFront();
        return bar;
    }

    protected override void InitializeComponent()
    {
        components = new Container();
        SuspendLayout();
        tooltipManager = new SuperTooltip();
        tooltipManager.BeforeTooltipDisplay += GlobalSettings.ComposeTooltip;

        // ---------------- work zone: views in a document bar, entry tabs below ----------------
        _workZone = new Panel { Name = "_workZone", Dock = DockStyle.Fill };
        entryTabControl = new SuperTabControl { Name = "entryTabControl", Dock = DockStyle.Bottom, Height = 260 };
        _superTabControl = entryTabControl;
        sessionBar = new Bar { Name = "sessionBar", Dock = DockStyle.Bottom, DockSide = eDockSide.Bottom, Stretch = true };
        _workZone.Controls.Add(entryTabControl);
        _workZone.Controls.Add(sessionBar);
        BarManager = new DotNetBarManager(components) { ParentForm = _workZone };
        documentDock = new Bar
        {
            Name = "documentDock",
            CanDockDocument = true,
            DockSide = eDockSide.Document,
            LayoutType = eLayoutType.DockContainer,
            DockTabAlignment = eTabStripAlignment.Top,
            Stretch = true,
            Style = eDotNetBarStyle.Office2007,
        };
        BarManager.Bars.Add(documentDock);
        _dockItemContent = default(DockItemContent);

        // ---------------- side bar ----------------
        IconPicker = new IconPickerForm { Name = "IconPicker" };
        IconPicker.SelectionChanged += OnEntriesChanged;
        cyclePicker = new EntryListPanel { Name = "cyclePicker" };
        cyclePicker.CheckedItemsChanged += OnCyclesChanged;
        activityPanel = new PageNavigator { Name = "activityPanel" };
        activityPanel.SelectionChanged += OnActivitiesChanged;
        photosView = IconPicker;
        filesView = cyclePicker;
        mapView = activityPanel;

        photosButton = NewItem("photosButton", OnShowPhotosClick, "sidePanels");
        filesButton = NewItem("filesButton", OnShowFilesClick, "sidePanels");
        mapButton = NewItem("mapButton", OnShowMapClick, "sidePanels");
        navigationPanel = new ItemPanel { Name = "navigationPanel", Dock = DockStyle.Top };
        navigationPanel.Items.AddRange(new BaseItem[] { photosButton, filesButton, mapButton });
        contentPanel = new Panel { Name = "contentPanel", Dock = DockStyle.Fill };
        filterPanel = new Panel { Name = "filterPanel", Dock = DockStyle.Bottom, Height = 120 };
        filterPanel.Controls.Add(durationSelector = new DurationEditor { Name = "durationSelector", Dock = DockStyle.Top });
        durationSelector.DurationChanged += NotifyDuration;
        tipsPanel = new PanelEx { Name = "tipsPanel", Dock = DockStyle.Fill };
        tipsExpandPanel = new ExpandablePanel { Name = "tipsExpandPanel", Dock = DockStyle.Bottom, Height = 140 };
        tipsExpandPanel.Controls.Add(tipsPanel);
        tipsExpandPanel.ExpandedChanged += TipsPanel_Changed;
        _statesGroup = new ExpandablePanel { Name = "_statesGroup", Dock = DockStyle.Top, Height = 60 };
        _locationGroup = new ExpandablePanel { Name = "_locationGroup", Dock = DockStyle.Top, Height = 60 };
        sidebarPanel = new ExpandablePanel { Name = "sidebarPanel", Dock = DockStyle.Left, Width = 260 };
        sidebarPanel.Controls.Add(contentPanel);
        sidebarPanel.Controls.Add(_locationGroup);
        sidebarPanel.Controls.Add(_statesGroup);
        sidebarPanel.Controls.Add(filterPanel);
        sidebarPanel.Controls.Add(tipsExpandPanel);
        sidebarPanel.Controls.Add(navigationPanel);
        sidebarPanel.Click += OnSidebarHeaderClick;
        sidebarSplitter = new Splitter { Name = "sidebarSplitter", Dock = DockStyle.Left };
        sidebarToggleButton = new DevComponents.DotNetBar.ButtonX { Name = "sidebarToggleButton", Dock = DockStyle.Left, Width = 14, ImageList = new ImageList(components) };
        sidebarToggleButton.Click += OnSidebarToggleClick;

        // ---------------- ribbon ----------------
        ribbonControl = new RibbonControl { Name = "ribbonControl", Dock = DockStyle.Top, Height = 130 };
        _ribbonControl = _ribbon = _ribbonBarComponent = titleBar = ribbonControl;
        ribbonPanel = new RibbonPanel { Name = "ribbonPanel" };
        sessionTabPanel = new RibbonPanel { Name = "sessionTabPanel" };
        _ribbonWorkPanel = new RibbonPanel { Name = "_ribbonWorkPanel" };
        basicBarContainer = new RibbonPanel { Name = "basicBarContainer" };
        printPanel = new RibbonPanel { Name = "printPanel" };
        proBarContainer = new RibbonPanel { Name = "proBarContainer" };
        viewPanel = new RibbonPanel { Name = "viewPanel" };
        ribbonTab1 = new RibbonTabItem { Name = "ribbonTab1", Panel = ribbonPanel, Checked = true };
        ribbonTab2 = new RibbonTabItem { Name = "ribbonTab2", Panel = sessionTabPanel };
        ribbonTab3 = new RibbonTabItem { Name = "ribbonTab3", Panel = _ribbonWorkPanel };
        ribbonTab4 = new RibbonTabItem { Name = "ribbonTab4", Panel = basicBarContainer };
        ribbonTab5 = new RibbonTabItem { Name = "ribbonTab5", Panel = printPanel };
        proRibbonTab = new RibbonTabItem { Name = "proRibbonTab", Panel = proBarContainer };
        _viewTab = new RibbonTabItem { Name = "_viewTab", Panel = viewPanel };
        _viewTabGroup = new RibbonTabItemGroup { Name = "_viewTabGroup" };
        _viewTabGroup.Tabs.Add(_viewTab);
        viewGroup = _viewTabGroup;
        ribbonControl.TabGroups.Add(_viewTabGroup);
        ribbonControl.Items.AddRange(new BaseItem[] { ribbonTab1, ribbonTab2, ribbonTab3, ribbonTab4, ribbonTab5, proRibbonTab, _viewTab });

        // tab 1: navigation, inputs, view modes
        navFirstButton = NewItem("navFirstButton", NavigatePrevious);
        navBackButton = NewItem("navBackButton", NavigateBack);
        navBackButton.MouseEnter += ShowBackTooltip;
        navBackMenuItem = NewItem("navBackMenuItem", NavigateBack);
        navBackButton.SubItems.Add(navBackMenuItem);
        navBackButton.PopupOpen += PopulateBackMenu;
        navForwardButton = NewItem("navForwardButton", NavigateForward);
        navForwardButton.MouseEnter += ShowNextTooltip;
        navForwardButton.PopupOpen += PopulateForwardMenu;
        navLastButton = NewItem("navLastButton", NavigateNext);
        navLastButton.MouseEnter += ShowLastTooltip;
        navFirstButton.MouseEnter += ShowPreviousTooltip;
        todayButton = NewItem("todayButton", NavigateToCurrentDate);
        todayButton.MouseEnter += ShowComponentTooltip;
        nowButton = NewItem("nowButton", NavigateToUtcNow);
        nowButton.MouseEnter += ShowComponentTooltipOnHover;
        zoomInButton = NewItem("zoomInButton", ZoomInOnWheel);
        zoomInButton.MouseEnter += ShowWheelZoomTooltip;
        zoomOutButton = NewItem("zoomOutButton", ZoomOutOnWheel);
        zoomOutButton.MouseEnter += ShowWheelZoomTooltipAlt;
        sessionNavigationBar = NewBar("sessionNavigationBar", ribbonPanel, navFirstButton, navBackButton, navForwardButton, navLastButton, todayButton, nowButton, zoomInButton, zoomOutButton);

        dateInput = new Infragistics.Win.UltraWinEditors.UltraDateTimeEditor { Name = "dateInput", Dock = DockStyle.Top };
        dateInput.ValueChanged += OnSelectedDateChanged;
        dateInput.ValueChanged += NavigateToDateOnChange;
        dateInput.MouseDown += ShowDateDialog;
        timePicker = new Infragistics.Win.UltraWinEditors.UltraDateTimeEditor { Name = "timePicker", Dock = DockStyle.Top };
        timePicker.MouseDown += ShowDurationDialog;
        stepSelector = new QuaraRa.DurationPicker { Name = "stepSelector", Dock = DockStyle.Top };
        stepSelector.DurationChanged += OnZoomChanged;
        zoomSpanInput = new TimeSpanEditor { Name = "zoomSpanInput", Dock = DockStyle.Top };
        zoomSpanInput.SpanChanged += OnZoomSpanChanged;
        inputBar = NewBar("inputBar", ribbonPanel);
        inputBar.Width = 220;
        inputBar.Controls.Add(zoomSpanInput);
        inputBar.Controls.Add(stepSelector);
        inputBar.Controls.Add(timePicker);
        inputBar.Controls.Add(dateInput);

        systemModeButton = NewItem("systemModeButton", UpdateSelectedViewMode, "viewMode");
        detailsModeButton = NewItem("detailsModeButton", UpdateSelectedViewMode, "viewMode");
        listModeButton = NewItem("listModeButton", UpdateSelectedViewMode, "viewMode");
        thumbnailsModeButton = NewItem("thumbnailsModeButton", UpdateSelectedViewMode, "viewMode");
        pendingModeButton = NewItem("pendingModeButton", UpdateSelectedViewMode, "viewMode");
        recentModeButton = NewItem("recentModeButton", UpdateSelectedViewMode, "viewMode");
        verboseModeButton = NewItem("verboseModeButton", UpdateSelectedViewMode, "viewMode");
        currentModeButton = NewItem("currentModeButton", UpdateSelectedViewMode, "viewMode");
        middleModeButton = NewItem("middleModeButton", UpdateSelectedViewMode, "viewMode");
        thresholdModeButton = NewItem("thresholdModeButton", UpdateSelectedViewMode, "viewMode");
        oldModeButton = NewItem("oldModeButton", UpdateSelectedViewMode, "viewMode");
        modeToggleButton = NewItem("modeToggleButton", ApplyDefaultLayout);
        basicModeCheckItem = NewItem("basicModeCheckItem", ApplyDefaultLayout);
        modeToggleButton.SubItems.Add(basicModeCheckItem);
        modeButtonPanel = NewBar("modeButtonPanel", ribbonPanel, systemModeButton, detailsModeButton, listModeButton, thumbnailsModeButton, pendingModeButton, recentModeButton, verboseModeButton, currentModeButton, middleModeButton, thresholdModeButton, oldModeButton, modeToggleButton);

        // tab 2: session (history, dates, presets, automatic navigation)
        historyMenu = NewItem("historyMenu");
        historyMenu.MouseEnter += ShowHistoryTooltip;
        historyMenu.MouseDown += OpenHistoryWindow;
        historyMenu.Click += IgnoreHistoryEvent;
        dateMenu = NewItem("dateMenu");
        dateMenu.MouseEnter += ShowDateTooltip;
        dateMenu.Click += IgnoreEvent;
        presetMenu = NewItem("presetMenu");
        presetMenu.MouseEnter += ShowZoomTooltip;
        ButtonItem clearHistoryItem = NewItem("clearHistoryItem", OnClearHistoryClicked);
        ButtonItem resetHistoryItem = NewItem("resetHistoryItem", ResetNavigationHistory);
        ButtonItem historyActionItem = NewItem("historyActionItem", OnNavigationHistoryAction);
        historyMenu.SubItems.AddRange(new BaseItem[] { clearHistoryItem, resetHistoryItem, historyActionItem });
        ButtonItem todayResetItem = NewItem("todayResetItem", ResetToToday);
        todayResetItem.MouseEnter += ShowEmptyTooltip;
        todayResetItem.MouseLeave += ClearTooltip;
        dateMenu.SubItems.Add(todayResetItem);

        stepMultiplier100Item = NewItem("stepMultiplier100Item", SetIntervalMilliseconds, "autoNavStep");
        stepMultiplier1000Item = NewItem("stepMultiplier1000Item", SetIntervalMilliseconds, "autoNavStep");
        stepMultiplier10000Item = NewItem("stepMultiplier10000Item", SetIntervalMilliseconds, "autoNavStep");
        stepMultiplier100000Item = NewItem("stepMultiplier100000Item", SetIntervalMilliseconds, "autoNavStep");
        stepMultiplierCustomItem = NewItem("stepMultiplierCustomItem", OnCustomIntervalClicked, "autoNavStep");
        stepHours1Item = NewItem("stepHours1Item", SetIntervalDuration, "autoNavStep");
        stepHours6Item = NewItem("stepHours6Item", SetIntervalDuration, "autoNavStep");
        stepHours12Item = NewItem("stepHours12Item", SetIntervalDuration, "autoNavStep");
        stepHours24Item = NewItem("stepHours24Item", SetIntervalDuration, "autoNavStep");
        stepHoursCustomItem = NewItem("stepHoursCustomItem", OnCustomIntervalClicked, "autoNavStep");
        stepPercent10Item = NewItem("stepPercent10Item", SetIntervalCount, "autoNavStep");
        stepPercent25Item = NewItem("stepPercent25Item", SetIntervalCount, "autoNavStep");
        stepPercent50Item = NewItem("stepPercent50Item", SetIntervalCount, "autoNavStep");
        stepPercent100Item = NewItem("stepPercent100Item", SetIntervalCount, "autoNavStep");
        stepPercentCustomItem = NewItem("stepPercentCustomItem", OnCustomIntervalClicked, "autoNavStep");
        directionForwardItem = NewItem("directionForwardItem", SetRepeatEnabled, "autoNavDirection");
        directionBackwardItem = NewItem("directionBackwardItem", SetRepeatDisabled, "autoNavDirection");
        autoNavButton = NewItem("autoNavButton", OnAutoNavToggleClick);
        autoNavButton.SubItems.AddRange(new BaseItem[]
        {
            stepMultiplier100Item, stepMultiplier1000Item, stepMultiplier10000Item, stepMultiplier100000Item, stepMultiplierCustomItem,
            stepHours1Item, stepHours6Item, stepHours12Item, stepHours24Item, stepHoursCustomItem,
            stepPercent10Item, stepPercent25Item, stepPercent50Item, stepPercent100Item, stepPercentCustomItem,
            directionForwardItem, directionBackwardItem,
        });
        autoNavButton.PopupOpen += UpdateIntervalMenuChecks;
        autoNavButton.MouseMove += ShowNavigationTooltip;
        autoNavButton.MouseDown += OpenIntervalDialog;
        autoNavTimer = new Timer(components) { Interval = 1000 };
        autoNavTimer.Tick += OnAutoNavTimerTick;
        NewBar("sessionHistoryBar", sessionTabPanel, historyMenu, dateMenu, presetMenu, autoNavButton);

        // tab 3: the view's options
        gridLinesButton = _showGridLinesButton = NewItem("gridLinesButton", ToggleGwbOption);
        highlightsButton = _showHighlightsButton = NewItem("highlightsButton", ToggleOptionCs);
        averageLineButton = _showAverageLineButton = NewItem("averageLineButton", ToggleOptionQf);
        trendNextToValueButton = _trendNextToValueButton = NewItem("trendNextToValueButton", ToggleOptionBy);
        gridBandsButton = _showGridBandsButton = NewItem("gridBandsButton", ToggleOptionCp);
        axisTitlesButton = _showAxisTitlesButton = NewItem("axisTitlesButton", ToggleOptionCb);
        baselineButton = _showBaselineButton = NewItem("baselineButton", ToggleOptionCr);
        zeroLineButton = _showZeroLineButton = NewItem("zeroLineButton", ToggleOptionCo);
        pointLabelsButton = _showPointLabelsButton = NewItem("pointLabelsButton");
        pointLabelsButton.AutoCheckOnClick = true;
        pointLabelsButton.Click += SaveGwqOption;
        sidePanel1 = NewBar("sidePanel1", _ribbonWorkPanel, gridLinesButton, highlightsButton, averageLineButton, trendNextToValueButton, gridBandsButton, axisTitlesButton, baselineButton, zeroLineButton, pointLabelsButton);

        smoothCurvesButton = NewItem("asq", SaveButtonCheckedState);
        minorTicksButton = NewItem("ast", SaveButtonCheckedState);
        tooltipsButton = NewItem("asr", SaveButtonCheckedState);
        legendButton = NewItem("legendButton", SaveButtonCheckedState);
        markersButton = NewItem("markersButton", SaveButtonCheckedState);
        dataLabelsButton = NewItem("dataLabelsButton", SaveButtonCheckedState);
        trendRangeButton = NewItem("atf", SaveSecondaryCheckedState);
        trendAreaButton = NewItem("ate", SaveSecondaryCheckedState);
        trendMarkersButton = NewItem("ath", SaveSecondaryCheckedState);
        foreach (ButtonItem item in new[] { smoothCurvesButton, minorTicksButton, tooltipsButton, legendButton, markersButton, dataLabelsButton, trendRangeButton, trendAreaButton, trendMarkersButton })
            item.AutoCheckOnClick = true;
        sidePanel2 = NewBar("sidePanel2", _ribbonWorkPanel, smoothCurvesButton, minorTicksButton, tooltipsButton, legendButton, markersButton, dataLabelsButton, trendRangeButton, trendAreaButton, trendMarkersButton);

        trendScaleBothButton = NewItem("trendScaleBothButton", SetModeFromSelection, "trendScale");
        trendScaleSecondaryButton = _secondScaleButton = NewItem("trendScaleSecondaryButton", SetModeFromSelection, "trendScale");
        trendScalePrimaryButton = _firstScaleButton = NewItem("trendScalePrimaryButton", SetModeFromSelection, "trendScale");
        lineSolidButton = NewItem("asz", SetPositionFromItemName, "lineStyle");
        lineDashButton = NewItem("ata", SetPositionFromItemName, "lineStyle");
        lineDotButton = NewItem("atb", SetPositionFromItemName, "lineStyle");
        lineDashDotButton = NewItem("atc", SetPositionFromItemName, "lineStyle");
        lineDefaultButton = NewItem("lineDefaultButton", SetPositionFromItemName, "lineStyle");
        sidePanel3 = NewBar("sidePanel3", _ribbonWorkPanel, trendScaleBothButton, trendScaleSecondaryButton, trendScalePrimaryButton, lineSolidButton, lineDashButton, lineDotButton, lineDashDotButton, lineDefaultButton);

        shapeXMarkButton = NewItem("buttonItem_BioClockWatchOptions_WatchStrokeXMark", ApplyIconSelection, "legendShape");
        shapeCrossButton = NewItem("buttonItem_BioClockWatchOptions_WatchStrokeCross", ApplyIconSelection, "legendShape");
        shapeLineButton = NewItem("buttonItem_BioClockWatchOptions_WatchStrokeLine", ApplyIconSelection, "legendShape");
        shapeCircleButton = NewItem("buttonItem_BioClockWatchOptions_WatchStrokeCircle", ApplyIconSelection, "legendShape");
        shapeCirclePlusRectButton = NewItem("buttonItem_BioClockWatchOptions_WatchStrokeCirclePlusRect", ApplyIconSelection, "legendShape");
        shapeDiamondButton = NewItem("buttonItem_BioClockWatchOptions_WatchStrokeDiamond", ApplyIconSelection, "legendShape");
        shapeSquareButton = NewItem("buttonItem_BioClockWatchOptions_WatchStrokeSquare", ApplyIconSelection, "legendShape");
        shapeStarSixButton = NewItem("buttonItem_BioClockWatchOptions_WatchStrokeStarSix", ApplyIconSelection, "legendShape");
        shapeStarButton = NewItem("buttonItem_BioClockWatchOptions_WatchStrokeStar", ApplyIconSelection, "legendShape");
        shapeTempestButton = NewItem("buttonItem_BioClockWatchOptions_WatchStrokeTempest", ApplyIconSelection, "legendShape");
        shapeDotButton = NewItem("shapeDotButton", ApplyIconSelection, "legendShape");
        selectionIcon = legendShapeButton = NewItem("selectionIcon");
        selectionIcon.SubItems.AddRange(new BaseItem[] { shapeXMarkButton, shapeCrossButton, shapeLineButton, shapeCircleButton, shapeCirclePlusRectButton, shapeDiamondButton, shapeSquareButton, shapeStarSixButton, shapeStarButton, shapeTempestButton, shapeDotButton });
        columnWidthNarrowButton = NewItem("buttonItem_BioClockWatchOptions_WatchTimestampSmall", ApplyZoomPercentSelection, "columnWidth");
        columnWidthNormalButton = NewItem("columnWidthNormalButton", ApplyZoomPercentSelection, "columnWidth");
        columnWidthWideButton = NewItem("buttonItem_BioClockWatchOptions_WatchTimestampLarge", ApplyZoomPercentSelection, "columnWidth");
        pointStyleLineButton = NewItem("pointStyleLineButton", null, "pointStyle");
        pointStyleColumnButton = NewItem("pointStyleColumnButton", null, "pointStyle");
        pointStyleAreaButton = NewItem("pointStyleAreaButton", null, "pointStyle");
        pointStyleDotButton = NewItem("pointStyleDotButton", SetDisplayModeOne, "pointStyle");
        pointStyleSquareButton = NewItem("pointStyleSquareButton", SetDisplayModeTwo, "pointStyle");
        pointStyleDiamondButton = NewItem("pointStyleDiamondButton", SetDisplayModeFour, "pointStyle");
        markerSizeDefaultButton = NewItem("markerSizeDefaultButton", SaveRadioIndex, "markerSize");
        markerSizeSmallButton = _markerSize2Button = NewItem("markerSizeSmallButton", SaveRadioIndex, "markerSize");
        markerSizeMediumButton = _markerSize3Button = NewItem("markerSizeMediumButton", SaveRadioIndex, "markerSize");
        markerSizeLargeButton = _markerSize4Button = NewItem("markerSizeLargeButton", SaveRadioIndex, "markerSize");
        labelSizeSmallButton = NewItem("labelSizeSmallButton", ApplySizeSelection, "labelSize");
        labelSizeMediumButton = NewItem("labelSizeMediumButton", ApplySizeSelection, "labelSize");
        labelSizeLargeButton = NewItem("labelSizeLargeButton", ApplySizeSelection, "labelSize");
        labelSizeExtraLargeButton = NewItem("labelSizeExtraLargeButton", ApplySizeSelection, "labelSize");
        sizeMenu = NewItem("sizeMenu");
        sizeMenu.SubItems.AddRange(new BaseItem[] { labelSizeSmallButton, labelSizeMediumButton, labelSizeLargeButton, labelSizeExtraLargeButton });
        optionsPanel = NewBar("optionsPanel", _ribbonWorkPanel, selectionIcon, sizeMenu, columnWidthNarrowButton, columnWidthNormalButton, columnWidthWideButton,
            pointStyleLineButton, pointStyleColumnButton, pointStyleAreaButton, pointStyleDotButton, pointStyleSquareButton, pointStyleDiamondButton,
            markerSizeDefaultButton, markerSizeSmallButton, markerSizeMediumButton, markerSizeLargeButton);

        // tab 4: basic mode (gallery, side panels)
        photosPanelButton = NewItem("photosPanelButton", OnShowPhotosClick, "basicPanels");
        filesPanelButton = NewItem("filesPanelButton", OnShowFilesClick, "basicPanels");
        basicPanelBar = NewBar("basicPanelBar", basicBarContainer, photosPanelButton, filesPanelButton);

        // tab 5: print, export, copy, window
        printPreviewButton = NewItem("printPreviewButton", OnPrintPreviewClick);
        printButton = NewItem("printButton", OnPrintDialogClick);
        printSetupButton = NewItem("printSetupButton", OnPrintSetupClick);
        exportButton = NewItem("exportButton", RunJgfCommand);
        _copyResultsMenuItem = NewItem("_copyResultsMenuItem");
        _copyHeaderMenuItem = NewItem("_copyHeaderMenuItem");
        _copyRemarkMenuItem = NewItem("_copyRemarkMenuItem");
        foreach (ButtonItem item in new[] { _copyResultsMenuItem, _copyHeaderMenuItem, _copyRemarkMenuItem })
            item.AutoCheckOnClick = true;
        copyButton = NewItem("copyButton", ApplyCheckedFlags);
        copyButton.SubItems.AddRange(new BaseItem[] { _copyResultsMenuItem, _copyHeaderMenuItem, _copyRemarkMenuItem });
        recalculateButton = NewItem("recalculateButton", RunJgpCommand);
        _minimizeButton = NewItem("_minimizeButton", null, "windowBehavior");
        _restoreButton = NewItem("_restoreButton", null, "windowBehavior");
        _keepOnTopButton = NewItem("_keepOnTopButton", (s, e) => TopMost = _keepOnTopButton.Checked, "windowBehavior");
        printBar = NewBar("printBar", printPanel, printPreviewButton, printButton, printSetupButton, exportButton, copyButton, recalculateButton, _minimizeButton, _restoreButton, _keepOnTopButton);
        _layoutPanel = new LayoutPanel { Name = "_layoutPanel", Dock = DockStyle.Left };
        printPanel.Controls.Add(_layoutPanel);
        _layoutPanel.BringToFront();
        _printPreviewDialog1 = new PrintPreviewDialog { Name = "_printPreviewDialog1" };

        optionsButton = NewItem("optionsButton", OpenOptionsClick);
        preferencesButton = NewItem("preferencesButton", OpenGiyWindow);
        helpButton = NewItem("helpButton", ShowHelpDialog);
        aboutButton = NewItem("aboutButton", AboutButton_Click);
        NewBar("settingsBar", printPanel, optionsButton, preferencesButton, helpButton, aboutButton,
            NewItem("resetViewButton", ResetViewClick), NewItem("resetViewAltButton", ResetViewAltClick),
            NewItem("reportButton", ShowReportDialog), NewItem("reportAltButton", ShowReportDialogAlt),
            NewItem("settingsButton", ShowSettingsDialog), NewItem("settingsAltButton", ShowSettingsDialogAlt),
            NewItem("panelTwoButton", ShowPanelTwo), NewItem("optionalButton", ShowNullableDialog),
            NewItem("manualButton", ShowFormViaIe), NewItem("pickerButton", RunIeHvo), NewItem("simpleDialogButton", SimpleDialogButton_Click),
            NewItem("infoButton", ShowInfoDialog), NewItem("advancedButton", ShowAdvancedDialog),
            NewItem("activationButton", ShowActivationDialog), NewItem("registrationButton", ShowRegistrationDialog),
            NewItem("tutorTipButton", HandleIdyClick), NewItem("rangeDialogButton", RunIlrAction), NewItem("applySettingsButton", RunAictAction),
            NewItem("indexedDialog3Button", SelectViewModeThree), NewItem("indexedDialog5Button", SelectViewModeFive), NewItem("indexedDialog6Button", SelectViewModeSix));

        // pro tab: gallery and the professional groups
        styleGallery = new GalleryContainer { Name = "styleGallery" };
        galleryRibbonBar = NewBar("galleryRibbonBar", proBarContainer, styleGallery);
        galleryRibbonBar.MouseEnter += ShowGalleryPreview;
        proItem1 = NewItem("proItem1");
        proItem2 = NewItem("proItem2");
        proItem3 = NewItem("proItem3");
        proItem4 = NewItem("proItem4");
        proItem5 = NewItem("proItem5");
        proItem6 = NewItem("proItem6");
        proItem7 = NewItem("proItem7");
        proBarItem = NewItem("proBarItem");
        proBarItem.SubItems.AddRange(new BaseItem[] { proItem1, proItem2, proItem3, proItem4, proItem5, proItem6, proItem7 });
        proPanel1 = NewBar("proPanel1", proBarContainer, proBarItem);
        proPanel2 = _popupAnchor = NewBar("proPanel2", proBarContainer, NewItem("newViewButton", ShowPopupIfAllowed));
        proPanel3 = NewBar("proPanel3", proBarContainer, NewItem("superTooltipButton", ShowSuperTooltip));
        proPanel4 = NewBar("proPanel4", proBarContainer);
        proPanel4.MouseDown += RunIeHvk;

        // view tab: view kinds and their commands
        overviewViewButton = NewItem("overviewViewButton", null, "viewKind");
        chartViewButton = NewItem("chartViewButton", null, "viewKind");
        tableViewButton = NewItem("tableViewButton", null, "viewKind");
        calendarViewButton = NewItem("calendarViewButton", null, "viewKind");
        timelineViewButton = NewItem("timelineViewButton", null, "viewKind");
        summaryViewButton = NewItem("summaryViewButton", null, "viewKind");
        reportViewButton = NewItem("reportViewButton", null, "viewKind");
        trendViewButton = NewItem("trendViewButton", null, "viewKind");
        compareViewButton = NewItem("compareViewButton", null, "viewKind");
        forecastViewButton = NewItem("forecastViewButton", null, "viewKind");
        journalViewButton = NewItem("journalViewButton", null, "viewKind");
        _simplePageButton = NewItem("_simplePageButton", null, "viewPage");
        _sizedViewButton = NewItem("_sizedViewButton", null, "viewPage");
        _gridPageButton = NewItem("_gridPageButton", null, "viewPage");
        _detailViewButton = NewItem("_detailViewButton", null, "viewPage");
        _timelineButton = NewItem("_timelineButton", null, "viewPage");
        _summaryButton = NewItem("_summaryButton", null, "viewPage");
        _scoreGridButton = NewItem("_scoreGridButton", null, "viewPage");
        _iconExportButton = NewItem("_iconExportButton", null, "viewPage");
        _plainPanelButton = NewItem("_plainPanelButton", null, "viewPage");
        _scheduleButton = NewItem("_scheduleButton", null, "viewPage");
        _eventGridButton = NewItem("_eventGridButton", null, "viewPage");
        viewMenuButton = NewItem("viewMenuButton");
        viewMenuButton.SubItems.AddRange(new BaseItem[] { overviewViewButton, chartViewButton, tableViewButton, calendarViewButton, timelineViewButton, summaryViewButton, reportViewButton, trendViewButton, compareViewButton, forecastViewButton, journalViewButton });
        _viewTab.SubItems.AddRange(new BaseItem[] { _simplePageButton, _sizedViewButton, _gridPageButton, _detailViewButton, _timelineButton, _summaryButton, _scoreGridButton, _iconExportButton, _plainPanelButton, _scheduleButton, _eventGridButton });
        NewBar("viewKindBar", viewPanel, viewMenuButton, _simplePageButton, _sizedViewButton, _gridPageButton, _detailViewButton, _timelineButton, _summaryButton, _scoreGridButton, _iconExportButton, _plainPanelButton, _scheduleButton, _eventGridButton);

        commandItem1 = NewItem("commandItem1"); commandItem2 = NewItem("commandItem2"); commandItem3 = NewItem("commandItem3");
        commandItem4 = NewItem("commandItem4"); commandItem5 = NewItem("commandItem5"); commandItem6 = NewItem("commandItem6");
        commandItem7 = NewItem("commandItem7"); commandItem8 = NewItem("commandItem8"); commandItem9 = NewItem("commandItem9");
        commandItem10 = NewItem("commandItem10"); commandItem11 = NewItem("commandItem11"); commandItem12 = NewItem("commandItem12");
        commandItem13 = NewItem("commandItem13"); commandItem14 = NewItem("commandItem14"); commandItem15 = NewItem("commandItem15");
        commandItem16 = NewItem("commandItem16"); commandItem17 = NewItem("commandItem17"); commandItem18 = NewItem("commandItem18");
        commandItem19 = NewItem("commandItem19"); commandItem20 = NewItem("commandItem20"); commandItem21 = NewItem("commandItem21");
        commandItem22 = NewItem("commandItem22"); commandItem23 = NewItem("commandItem23");
        commonButton1 = NewItem("commonButton1"); commonButton2 = NewItem("commonButton2"); commonButton3 = NewItem("commonButton3");
        layoutButton = NewItem("layoutButton"); hostButton = NewItem("hostButton");
        viewButton1 = NewItem("viewButton1"); viewButton2 = NewItem("viewButton2"); viewButton3 = NewItem("viewButton3");
        optionButton1 = NewItem("optionButton1"); optionButton2 = NewItem("optionButton2"); optionButton3 = NewItem("optionButton3");
        optionButton4 = NewItem("optionButton4"); optionButton5 = NewItem("optionButton5"); optionButton6 = NewItem("optionButton6");
        optionButton7 = NewItem("optionButton7"); optionButton8 = NewItem("optionButton8"); optionButton9 = NewItem("optionButton9");
        optionButton10 = NewItem("optionButton10"); optionButton11 = NewItem("optionButton11"); optionButton12 = NewItem("optionButton12");
        optionButton13 = NewItem("optionButton13"); optionButton14 = NewItem("optionButton14"); optionButton15 = NewItem("optionButton15");
        optionButton16 = NewItem("optionButton16"); optionButton17 = NewItem("optionButton17"); optionButton18 = NewItem("optionButton18");
        extraGroup = new ItemContainer { Name = "extraGroup" };
        extraGroup.SubItems.AddRange(new BaseItem[] { optionButton13, optionButton14, optionButton18 });
        optionGroup = new ItemContainer { Name = "optionGroup" };
        optionGroup.SubItems.AddRange(new BaseItem[] { optionButton15, optionButton16, optionButton17 });
        NewBar("commandBar", viewPanel, commandItem1, commandItem2, commandItem3, commandItem4, commandItem5, commandItem6, commandItem7, commandItem8, commandItem9, commandItem10, commandItem11, commandItem12,
            commandItem13, commandItem14, commandItem15, commandItem16, commandItem17, commandItem18, commandItem19, commandItem20, commandItem21, commandItem22, commandItem23);
        NewBar("commonBar", viewPanel, commonButton1, commonButton2, commonButton3, layoutButton, hostButton, viewButton1, viewButton2, viewButton3,
            optionButton1, optionButton2, optionButton3, optionButton4, optionButton5, optionButton6, optionButton7, optionButton8, optionButton9, optionButton10, optionButton11, optionButton12, extraGroup, optionGroup);

        // anchors the help popups point at
        _sdAnchor = sessionNavigationBar;
        _tiAnchor = inputBar;
        _neAnchor = modeButtonPanel;
        _ncAnchor = sidePanel1;
        _lyAnchor = sidePanel2;
        _rlAnchor = sidePanel3;
        sessionNavigationBar.MouseEnter += ShowSdPopup;
        inputBar.MouseEnter += ShowTiPopup;
        modeButtonPanel.MouseEnter += ShowNePopup;
        sidePanel1.MouseEnter += ShowNcPopup;
        sidePanel2.MouseEnter += ShowLyPopup;
        sidePanel3.MouseEnter += ShowRlPopup;
        optionsPanel.MouseEnter += ShowPanelPopup;

        // ---------------- context menu of a chart cell ----------------
        _curveStyle0 = NewItem("_curveStyle0", null, "curveStyle");
        _curveStyle1 = NewItem("_curveStyle1", null, "curveStyle");
        _curveStyle2 = NewItem("_curveStyle2", null, "curveStyle");
        _curveStyle3 = NewItem("_curveStyle3", null, "curveStyle");
        _curveStyle4 = NewItem("_curveStyle4", null, "curveStyle");
        _curveStyle5 = NewItem("_curveStyle5", null, "curveStyle");
        _curveMenuItem = NewItem("_curveMenuItem");
        _curveMenuItem.SubItems.AddRange(new BaseItem[] { _curveStyle0, _curveStyle1, _curveStyle2, _curveStyle3, _curveStyle4, _curveStyle5 });
        _curveResetItem = NewItem("_curveResetItem", OnZoomItemClick);
        _curveOptionsItem = NewItem("_curveOptionsItem", OnRefreshClick);
        _contextMenu = NewItem("_contextMenu");
        _contextMenu.SubItems.AddRange(new BaseItem[] { _curveMenuItem, _curveResetItem, _curveOptionsItem });
        _contextMenu.PopupOpen += OnPopupOpen;

        // ---------------- status bar ----------------
        statusIconLabel = new LabelItem { Name = "statusIconLabel" };
        statusLabel = new LabelItem { Name = "statusLabel" };
        statusSpacer = new LabelItem { Name = "statusSpacer" };
        statusTrailingLabel = new LabelItem { Name = "statusTrailingLabel" };
        windowStateItem = NewItem("windowStateItem", OnRestoreRequested);
        collapsedSidebarItem = NewItem("collapsedSidebarItem", OnSidebarToggleClick);
        collapsedSidebarItem.Visible = false;
        statusBar = new Bar { Name = "statusBar", Dock = DockStyle.Bottom, DockSide = eDockSide.Bottom, BarType = eBarType.StatusBar, Stretch = true };
        statusBar.Items.AddRange(new BaseItem[] { collapsedSidebarItem, statusIconLabel, statusLabel, statusSpacer, statusTrailingLabel, windowStateItem });
        statusHost = statusBar;
        statusTimer = new Timer(components) { Interval = 1000, Enabled = true };
        statusTimer.Tick += OnStatusTimerTick;

        // ---------------- tray icon ----------------
        _restoreMenuItem = new ToolStripMenuItem { Name = "_restoreMenuItem" };
        _restoreMenuItem.Click += OnTrayRestoreClick;
        trayMenu = new ContextMenuStrip(components);
        trayMenu.Items.Add(_restoreMenuItem);
        _notifyIcon = new NotifyIcon(components) { ContextMenuStrip = trayMenu, Icon = Icon, Visible = true };
        _notifyIcon.DoubleClick += OnTrayDoubleClick;
        _notifyIcon.MouseClick += OnTrayMiddleClick;

        // ---------------- the form ----------------
        Controls.Add(_workZone);
        Controls.Add(sidebarSplitter);
        Controls.Add(sidebarPanel);
        Controls.Add(sidebarToggleButton);
        Controls.Add(statusBar);
        Controls.Add(ribbonControl);
        Name = "MainForm";
        ClientSize = new Size(1280, 800);
        Resize += RefreshGripStyle;
        ResumeLayout(false);
        PerformLayout();
    }
}
