using System;
using System.Linq;
using System.Text.Json.Serialization;

/// <summary>
/// Contains setting properties.
/// </summary>
public sealed class UserPreferences : SettingsProvider
{
	private int viewsValueDecimalPlaces;

	private string viewsValueStringFormat;

	/// <summary>Gets or sets whether settings are saved automatically.</summary>
	[JsonPropertyName("NavigationHistoryItems")]
	public bool IsAutoSaveEnabled { get; set; }

	internal bool RestoreLastProfile(FileEntry? existingEntry = null)
	{

		try
		{
			PhysicalDirectory directory;

			existingEntry ??= SettingsProvider.LocalDataFolder.TryGetDirectory(
				out directory)
				? directory.SearchFiles(
					new NameRef(Pattern.All, GlobPattern.FromString(global::Strings.Lookup(""))), null)
					.OrderByDescending(c => c.ModifiedUtc).FirstOrDefault() : null;

			if (existingEntry == null) return false;

			var entities = SettingsProvider.LoadSettings(existingEntry, global::Strings.Lookup(""));

			if (	entities.TryGetValue(global::Strings.Lookup("InfoRowsShownCount"), out string? entity) &&
					int.TryParse(entity, out int newInt) &&
					newInt > 0
				)
				PreferredPanelWidth = newInt;

			return true;
		}
		catch { }

		return false;
	}

	/// <summary>Gets or sets the setting value for NavigationHistoryStepItems.</summary>
	public int NavigationHistoryStepItems { get; set; } = 6;

	/// <summary>Gets or sets the setting value for NavigationHistoryIncludeTI.</summary>
	public bool NavigationHistoryIncludeTI { get; set; } = true;

	/// <summary>Gets or sets the setting value for NavigationHistoryIncludeStartDate.</summary>
	public bool NavigationHistoryIncludeStartDate { get; set; } = true;

	/// <summary>Gets or sets the setting value for NavigationHistoryIncludeDuration.</summary>
	public bool NavigationHistoryIncludeDuration { get; set; } = true;

	/// <summary>Gets or sets the setting value for NavigationHistoryIncludeZoom.</summary>
	public bool NavigationHistoryIncludeZoom { get; set; } = true;

	/// <summary>Gets or sets the setting value for NavigationHistoryIncludeView.</summary>
	public bool NavigationHistoryIncludeView { get; set; } = true;

	/// <summary>Gets or sets the setting value for NavigationHistoryIncludeAutoNav.</summary>
	public bool NavigationHistoryIncludeAutoNav { get; set; } = true;

	/// <summary>Gets or sets the setting value for NavigationHistoryMaxSize.</summary>
	[JsonPropertyName("NavigationHistoryTimeInterval")] public int NavigationHistoryMaxSize { get; set; }

	/// <summary>Gets or sets the setting value for NavigationHistoryStartOffset.</summary>
	[JsonPropertyName("NavigationButtonsTimeSpanBack")] public TimeSpan NavigationHistoryStartOffset { get; set; } = DateTimeHelpers.OneEightyThreeDays;

	/// <summary>Gets or sets the setting value for NavigationHistoryDurationOffset.</summary>
	[JsonPropertyName("NavigationButtonsTimeSpanFF")] public TimeSpan NavigationHistoryDurationOffset { get; set; } = DateTimeHelpers.OneEightyThreeDays;

	/// <summary>Gets or sets the setting value for NavigationStepItems.</summary>
	public int NavigationStepItems { get; set; } = 6;

	/// <summary>Gets or sets the setting value for CacheDayLifetimeSeconds.</summary>
	[JsonPropertyName("NavigationStepInterval")] public int CacheDayLifetimeSeconds { get; set; } = 86400;

	/// <summary>Gets or sets the setting value for CacheWeekLifetimeSeconds.</summary>
	[JsonPropertyName("NavigationStepWeek")] public int CacheWeekLifetimeSeconds { get; set; } = 604800;

	/// <summary>Gets or sets the setting value for CacheMonthLifetimeSeconds.</summary>
	[JsonPropertyName("NavigationStepMonth")] public int CacheMonthLifetimeSeconds { get; set; } = 2592000;

	/// <summary>Gets or sets the setting value for NavigationMouseWheelZoomWithCtrl.</summary>
	public bool NavigationMouseWheelZoomWithCtrl { get; set; } = true;

	/// <summary>Gets or sets the setting value for NavigationMouseWheelZoomPercentage.</summary>
	public int NavigationMouseWheelZoomPercentage { get; set; } = 10;

	/// <summary>Gets or sets the setting value for NavigationMouseWheelMovePercentage.</summary>
	public int NavigationMouseWheelMovePercentage { get; set; } = 50;

	/// <summary>Gets or sets the setting value for DailyRefreshSeconds.</summary>
	[JsonPropertyName("NavigationMouseWheelStepInterval")] public int DailyRefreshSeconds { get; set; } = 86400;

	/// <summary>Gets or sets the setting value for MonthlyRefreshSeconds.</summary>
	[JsonPropertyName("NavigationMouseWheelStepMonth")] public int MonthlyRefreshSeconds { get; set; } = 2592000;

	/// <summary>Gets or sets the setting value for NavigationMouseWheelInvert.</summary>
	public bool NavigationMouseWheelInvert { get; set; }

	/// <summary>Gets or sets the setting value for GraphSampleInterval.</summary>
	[JsonPropertyName("NavigationMouseWheelTimeInterval")] public TimeSpan GraphSampleInterval { get; set; } = DateTimeHelpers.Second;

	/// <summary>Gets or sets the setting value for LocFormatDateGraph.</summary>
	public string LocFormatDateGraph { get; set; } = global::Strings.Lookup("");

	/// <summary>Gets or sets the setting value for LocFormatTimeGraph.</summary>
	public string LocFormatTimeGraph { get; set; } = global::Strings.Lookup("");

	/// <summary>Gets or sets the setting value for LocFormatGraphDynamic.</summary>
	public bool LocFormatGraphDynamic { get; set; } = true;

	/// <summary>Gets or sets the setting value for TipsDataTipsEnabled.</summary>
	public bool TipsDataTipsEnabled { get; set; } = true;

	/// <summary>Gets or sets the setting value for BaseViewFontSize.</summary>
	public int BaseViewFontSize { get; set; } = 12;

	/// <summary>Gets or sets the setting value for ViewsChartImageScalePercent.</summary>
	public int ViewsChartImageScalePercent { get; set; } = 150;

	/// <summary>Gets the scale factor for ViewsChartImageScalePercent.</summary>
	public double ViewsChartImagePercentScaleFactor { get { return (double) ViewsChartImageScalePercent * 0.01D; } }

	/// <summary>Gets or sets the setting value for ViewsPrintCollapsedRows.</summary>
	public bool ViewsPrintCollapsedRows { get; set; } = false;

	/// <summary>Gets or sets the setting value for Use3rdPersonStyle.</summary>
	public bool Use3rdPersonStyle { get; set; } = true;

	/// <summary>Gets or sets the setting value for ViewsGraphLineThickness.</summary>
	public int ViewsGraphLineThickness { get; set; } = 2;

	/// <summary>Gets or sets the setting value for ViewsChartSeriesSpace.</summary>
	public bool ViewsChartSeriesSpace { get; set; } = true;

	/// <summary>Gets or sets the setting value for MaxMultiProfileViewsProfiles.</summary>
	public int MaxMultiProfileViewsProfiles { get; set; } = 150;

	/// <summary>Gets or sets the setting value for ViewsValueDecimalPlaces.</summary>
	public int ViewsValueDecimalPlaces
	{
		get { return viewsValueDecimalPlaces; }
		set
		{
			viewsValueDecimalPlaces = value;
			ViewsValueStringFormat = null!;
		}
	}

	/// <summary>Gets the setting value for the string format for Value Decimal Places.</summary>
	internal string ViewsValueStringFormat
	{
		get
		{
			return viewsValueStringFormat ??=
					FormatTable.GetFormatAt(AppSettings2.AppSettings.ViewsValueDecimalPlaces) + global::Strings.Lookup("");
		}

		private set
		{
			viewsValueStringFormat = value;
		}
	}

	/// <summary>Gets or sets the setting value for ValueDisplayMode.</summary>
	[JsonPropertyName("ChartsScalingMode")] public int ValueDisplayMode { get; set; } = 1;

	/// <summary>Gets or sets the setting value for ShowTrendNextToValue.</summary>
	public bool ShowTrendNextToValue { get; set; } = true;

	/// <summary>Gets or sets the setting value for ShowPercentageNextToValue.</summary>
	public bool ShowPercentageNextToValue { get; set; } = true;

	/// <summary>Gets or sets the setting value for AstrologyEnabled.</summary>
	public bool AstrologyEnabled { get; set; } = true;

	/// <summary>Gets whether astrology is enabled and available.</summary>
	internal bool IsAstrologyAvailable { get { return AstrologyEnabled && Guard<bool>.ogu(AccessChecker.ofj(ProductCatalog.ProductDefinitions.HoldSetting, default(Priority), default(AccessOptions), null)); } }

	/// <summary>Gets or sets the setting value for NumerologyEnabled.</summary>
	public bool NumerologyEnabled { get; set; } = true;

	/// <summary>Gets whether numerology is enabled and available.</summary>
	internal bool IsNumerologyAvailable { get { return NumerologyEnabled && Guard<bool>.ogu(AccessChecker.ofj(ProductCatalog.ProductDefinitions.FinalSetting, default(Priority), default(AccessOptions), null)); } }

	/// <summary>Gets or sets the setting value for ExtendedFeaturesEnabled.</summary>
	[JsonPropertyName("TarotEnabled")] public bool ExtendedFeaturesEnabled { get; set; } = false;

	/// <summary>Gets whether the extended features are enabled and available.</summary>
	internal bool IsExtendedFeatureAvailable { get { return ExtendedFeaturesEnabled && Guard<bool>.ogu(AccessChecker.ofj(ProductCatalog.ProductDefinitions.DefaultSetting, default(Priority), default(AccessOptions), null)); } }

	/// <summary>Gets or sets the setting value for CelebritiesEnabled.</summary>
	public bool CelebritiesEnabled { get; set; } = true;

	/// <summary>Gets whether celebrities are enabled and available.</summary>
	internal bool IsCelebritiesAvailable { get { return CelebritiesEnabled && Guard<bool>.ogu(AccessChecker.ofj(ProductCatalog.ProductDefinitions.FallbackSetting, default(Priority), default(AccessOptions), null)); } }

	/// <summary>Gets whether the program runs under a registered product code.</summary>
	internal bool IsRegistered => ActiveEdition.Current.IsRegistered;

	/// <summary>Gets or sets the setting value for ChartDisplayMode.</summary>
	[JsonPropertyName("ChartScalingTransitionIntervals")] public int ChartDisplayMode { get; set; } = 1;

	/// <summary>Gets or sets the setting value for UISwitchToViewTasksOnViewChange.</summary>
	public bool UISwitchToViewTasksOnViewChange { get; set; } = true;

	/// <summary>Gets or sets the setting value for MaxRecentItems.</summary>
	[JsonPropertyName("DayDataMinimumRows")] public int MaxRecentItems { get; set; } = 128;

	/// <summary>Gets or sets the setting value for UIShowConfirmations.</summary>
	public bool UIShowConfirmations { get; set; } = true;

	/// <summary>Gets or sets the setting value for UIShowAveragesInInfoPane.</summary>
	public bool UIShowAveragesInInfoPane { get; set; } = true;

	/// <summary>Gets or sets the setting value for ColorScheme.</summary>
	[JsonPropertyName("UIDefaultView")] public Switch ColorScheme { get; set; }

	/// <summary>Gets or sets the setting value for DisplayLayout.</summary>
	[JsonPropertyName("UIViewOrientation")] public Choice3 DisplayLayout { get; set; }

	/// <summary>Gets or sets the setting value for SortOrder.</summary>
	public Switch2 SortOrder { get; set; }

	/// <summary>Gets or sets the setting value for NumerologyMasterNumbers.</summary>
	public string NumerologyMasterNumbers { get; set; } = global::Strings.Lookup("");

	/// <summary>Gets or sets the setting value for NumerologyUseMasterNumbers.</summary>
	public bool NumerologyUseMasterNumbers { get; set; } = true;

	/// <summary>Gets or sets the setting value for ShowMovingAverages.</summary>
	public bool ShowMovingAverages { get; set; } = true;

	/// <summary>Gets or sets the setting value for ReminderInterval.</summary>
	[JsonPropertyName("EventsNotificationThreshold")] public TimeSpan ReminderInterval { get; set; } = DateTimeHelpers.FifteenMinutes;

	/// <summary>Gets or sets the setting value for UseDarkTheme.</summary>
	[JsonPropertyName("EventsLimitToChosenProfile")] public bool UseDarkTheme { get; set; } = false;

	/// <summary>Gets or sets the setting value for DefaultViewIndex.</summary>
	[JsonPropertyName("CurrentCelebrityProfileID")] public int DefaultViewIndex { get; set; } = 1;

	/// <summary>Gets or sets the setting value for PreferredPanelWidth.</summary>
	[JsonPropertyName("CurrentMainProfileViewID")] public int PreferredPanelWidth { get; set; } = 1120;

	/// <summary>Gets or sets the setting value for AutoFitColumns.</summary>
	[JsonPropertyName("EventsUpcomingEvent")] public bool AutoFitColumns { get; set; } = true;

	/// <summary>Gets or sets the setting value for EnableAnimations.</summary>
	[JsonPropertyName("EventsTrayIconNotification")] public bool EnableAnimations { get; set; } = true;

	/// <summary>Gets or sets the setting value for ConfirmOnDelete.</summary>
	[JsonPropertyName("EventsActionAlarm")] public bool ConfirmOnDelete { get; set; } = true;

	/// <summary>Gets or sets the setting value for ReportMode.</summary>
	[JsonPropertyName("MainWindowBehavior")] public Track ReportMode { get; set; } = Track.Normal;

	/// <summary>Gets or sets the setting value for opBasicMode.</summary>
	public bool opBasicMode { get; set; }

	/// <summary>Gets or sets the setting value for opSaveView.</summary>
	public bool opSaveView { get; set; } = true;

	/// <summary>Gets or sets the setting value for opSaveStartDate.</summary>
	public bool opSaveStartDate { get; set; }

	/// <summary>Gets or sets the setting value for opSaveDuration.</summary>
	public bool opSaveDuration { get; set; } = true;

	/// <summary>Gets or sets the setting value for opSaveTI.</summary>
	public bool opSaveTI { get; set; } = true;

	/// <summary>Gets or sets the setting value for opSaveCycles.</summary>
	public bool opSaveCycles { get; set; } = true;

	/// <summary>Gets or sets the setting value for opSaveProfiles.</summary>
	public bool opSaveProfiles { get; set; } = true;

	/// <summary>Gets or sets the setting value for ExportIncludeHeaders.</summary>
	public bool ExportIncludeHeaders { get; set; } = true;

	/// <summary>Gets or sets the setting value for opSaveImageSet.</summary>
	public bool opSaveImageSet { get; set; } = true;

	/// <summary>Gets or sets the setting value for opSaveWindowElements.</summary>
	public bool opSaveWindowElements { get; set; } = true;

	/// <summary>Gets or sets the setting value for ExportScale.</summary>
	[JsonPropertyName("ProfilesSortColumn")] public ItemKind ExportScale { get; set; } = ItemKind.Standard;

	/// <summary>Gets or sets the setting value for LastSavedAt.</summary>
	public DateTime LastSavedAt { get; set; } = DateTime.Now;

	/// <summary>Gets or sets the setting value for ReportStartOffset.</summary>
	public TimeSpan ReportStartOffset { get; set; } = DateTimeHelpers.ThreeWeeks;

	/// <summary>Gets or sets the setting value for ReportEndOffset.</summary>
	public TimeSpan ReportEndOffset { get; set; } = DateTimeHelpers.TwelveHours;

	/// <summary>Gets or sets the setting value for PinnedViewIds.</summary>
	[JsonPropertyName("TarotDecks")] public int[] PinnedViewIds { get; set; } = ProductCatalog.ProductDefinitions.ProductFilters.khb;

	/// <summary>Gets or sets the setting value for RecentViewIds.</summary>
	public int[] RecentViewIds { get; set; } = new int[] { 1 };

	/// <summary>Gets or sets the setting value for FavoriteViewIds.</summary>
	public int[] FavoriteViewIds { get; set; } = new int[] { 1 };

	/// <summary>Gets or sets the setting value for opSaveViewCust.</summary>
	public bool opSaveViewCust { get; set; } = true;

	/// <summary>Gets or sets the setting value for LayoutState.</summary>
	[JsonPropertyName("LVNavCustomSortSettings")] public TrendViewSettings LayoutState { get; set; } = new TrendViewSettings();

	/// <summary>Gets or sets the setting value for TimeFormat.</summary>
	[JsonPropertyName("ProfilesSortOrder")] public DisplayOptions TimeFormat { get; set; } = DisplayOptions.Create(null);

	/// <summary>Gets or sets the setting value for ChartType.</summary>
	[JsonPropertyName("ViewsValueDisplayMode")] public RunPhase ChartType { get; set; } = RunPhase.Running;

	/// <summary>Gets or sets the setting value for SeriesStyle.</summary>
	[JsonPropertyName("PluginUseInfoColorScheme")] public KeyGlyph SeriesStyle { get; set; } = KeyGlyph.Standard;

	/// <summary>Gets or sets the setting value for TextAlignment.</summary>
	[JsonPropertyName("ConfigureNavigationControlOptions")] public Channel2 TextAlignment { get; set; } = Channel2.Primary;

	/// <summary>Gets or sets the setting value for ReportBrandingText.</summary>
	public string ReportBrandingText { get; set; } = BrandingText.obm(AppSettings2.UserName, "", null, null);

	/// <summary>Gets or sets the setting value for ReportBrandingURL.</summary>
	public string ReportBrandingURL { get; set; } = AppSettings2.Product.HomepageUrl;

	/// <summary>Gets or sets the setting value for PhaseLengthText.</summary>
	public bool PhaseLengthText { get; set; } = true;

	public override StartupState CreateTooltipOptions()
	{
		return (StartupState)RoamingPart;
	}

	public override EmptyView CreateServiceOptions()
	{
		return (EmptyView)MachinePart;
	}

	public override RenderOptions2 CreateLayoutOptions()
	{
		return (RenderOptions2)UserPart;
	}
}
