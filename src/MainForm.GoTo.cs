/*
 * Moves and zooms the time range shown by the main window's active view, and keeps the ribbon
 * controls in step with that view's session. Every navigation goes through NavigateTo and every
 * zoom through ZoomBy; each of them asks ProductCatalog.ProductDefinitions.TryRenew for the new
 * range first, then writes the session, reloads the view, can record a history entry and updates
 * the ribbon only when the view is the active one. The suppressDateSync and suppressZoomSync flags
 * let code set the date and span inputs without their change handlers navigating or zooming again.
 * Menu handlers read the target from each ButtonItem's Tag or Name, and the Clear* methods unhook
 * those handlers before emptying their menus. RefreshNavigationView and RefreshMenuChecks copy a
 * view's session settings back onto the ribbon when the shown view changes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using DevComponents.DotNetBar;
using Image = System.Drawing.Image;

public partial class MainForm : ThemedRibbonForm
{

    private void NavigateToCurrentDate(object sender, EventArgs e)
    {
        // Keeps the day of the view's current start (in local time) but takes the time of day from
        // the clock. If the start is a Monday at 00:00 and it is now 14:30, the view moves to that
        // Monday at 14:30 local, converted to UTC.
        DateTime store = MarketFormatting.ToLocalTime(ActiveView.Session.Range.Start);
        DateTime setf = DateTime.Now;
        this.NavigateTo(ActiveView, MarketFormatting.ToUtcTime(new DateTime(store.Year, store.Month, store.Day, setf.Hour, setf.Minute, setf.Second, setf.Millisecond)), true);
    }

    private void NavigateToUtcNow(object sender, EventArgs e)
    {
        this.NavigateTo(ActiveView, DateTime.UtcNow, true);
    }

    private void NavigateToDateOnChange(object sender, EventArgs e)
    {
        // SetDateInputSilently raises this flag while it writes dateInput, so a value pushed from
        // the view does not navigate again. The input holds local time, so it is converted to UTC
        // before NavigateTo.
        if (!suppressDateSync)
        {
            this.NavigateTo(ActiveView, MarketFormatting.ToUtcTime(ValueConversions.ToDateTime(dateInput.DateTime, default(DateTime))), true);
        }
    }

    private void ClearDateSubItems()
    {
        if (dateMenu.SubItems.Count <= 0)
        {
            return;
        }
        // The loop casts each sub item to ButtonItem. Items with children have the handler removed
        // from each child and the children cleared; other items lose it themselves.
        foreach (ButtonItem bf in dateMenu.SubItems)
        {
            // The blank recent-date item is never unhooked, but the final Clear still removes it
            // along with the rest.
            if (bf.Name != "buttonItem_GotoDateRecentItem_Blank")
            {
                // An exception on one item is swallowed, so the remaining items are still unhooked
                // and the menu is still cleared.
                try
                {
                    if (bf.SubItems.Count == 0)
                    {
                        bf.Click -= NavigateToMenuDate;
                    }
                    else
                    {
                        foreach (ButtonItem subItemsCollectionEditorItem in bf.SubItems)
                        {
                            subItemsCollectionEditorItem.Click -= NavigateToMenuDate;
                        }
                        bf.SubItems.Clear();
                    }
                }
                catch { }
            }
        }
        dateMenu.SubItems.Clear();
    }

    private void ShowDateTooltip(object sender, EventArgs e)
    {
        tooltipManager.SetSuperTooltip(historyMenu, new SuperTooltipInfo("", "", "", null, null, eTooltipColor.System));
    }

    private void IgnoreEvent(object sender, EventArgs e)
    {
    }

    private void NavigateToMenuDate(object sender, EventArgs e)
    {
        ButtonItem bi = sender as ButtonItem;
        if (bi == null) return;
        // The Tag is passed through as it is, with no ToUtcTime conversion, unlike
        // NavigateToHistoryItem2.
        DateTime dt = ValueConversions.ToDateTime(bi.Tag, default(DateTime));
        this.NavigateTo(ActiveView, dt, true);
    }

    private void ClearHistoryItems()
    {
        if (historyMenu.SubItems.Count <= 0)
        {
            return;
        }
        // This is the same pattern as ClearDateSubItems for the history menu, but flat: its items
        // have no children to unhook.
        foreach (ButtonItem bf in historyMenu.SubItems)
        {
            try
            {
                bf.Click -= NavigateToHistoryItem2;
            }
            catch { }
        }
        historyMenu.SubItems.Clear();
    }

    private void ShowHistoryTooltip(object sender, EventArgs e)
    {
        tooltipManager.SetSuperTooltip(historyMenu, new SuperTooltipInfo(Strings.Lookup(""), "", Strings.Lookup(""), null, null, eTooltipColor.System));
    }

    private void IgnoreHistoryEvent(object sender, EventArgs e)
    {
    }

    private void NavigateToHistoryItem2(object sender, EventArgs e)
    {
        ButtonItem bi = sender as ButtonItem;
        if (bi == null) return;
        try
        {
            // History items store a local time in their Tag, which is converted to UTC here. Any
            // failure while reading the Tag or navigating is swallowed, so clicking such an item
            // does nothing.
            DateTime dt = MarketFormatting.ToUtcTime(ValueConversions.ToDateTime(bi.Tag, default(DateTime)));
            this.NavigateTo(ActiveView, dt, true);
        }
        catch { }
    }

    private void ShowZoomTooltip(object sender, EventArgs e)
    {
        tooltipManager.SetSuperTooltip(presetMenu, new SuperTooltipInfo("", "", "", null, null, eTooltipColor.System));
    }

    private void ClearZoomItems()
    {
        if (presetMenu.SubItems.Count <= 0)
        {
            return;
        }
        foreach (object item in presetMenu.SubItems)
        {
            // Uses as rather than a cast, so entries that are not ButtonItems are skipped instead
            // of ending the loop.
            ButtonItem subItemsCollectionEditorItem = item as ButtonItem;
            if (subItemsCollectionEditorItem != null)
            {
                try
                {
                    subItemsCollectionEditorItem.Click -= new EventHandler(NavigateToZoomItem);
                }
                catch { }
            }
        }
        presetMenu.SubItems.Clear();
    }

    private void NavigateToZoomItem(object sender, EventArgs e)
    {
        ButtonItem bi = sender as ButtonItem;
        if (bi == null) return;
        this.NavigateTo(ActiveView, ValueConversions.ToDateTime(bi.Tag, default(DateTime)), true);
    }

    private void NavigateByOffsetItem(object sender, EventArgs e)
    {
        ButtonItem bi = sender as ButtonItem;
        if (bi == null) return;
        // The Tag must hold a boxed PriorityLevel. RelativeTimeFormatter turns it into a span,
        // which is added to the current start.
        TimeSpan ts = RelativeTimeFormatter.GetSpan((PriorityLevel)bi.Tag);
        this.NavigateTo(ActiveView, (ActiveView.Session.Range.Start + ts), true);
    }

    private void NavigateByScaledOffset(object sender, EventArgs e)
    {
        ButtonItem subItemButtonItem = sender as ButtonItem;
        if (subItemButtonItem == null) return;
        // The multiplier comes from the button's Name, cut at its last '_' and parsed as an
        // integer. If that gives 3 and the Tag's span is one day, the start moves forward three
        // days.
        int num = MathUtil.IntFromString(Text2.CutAtLast(subItemButtonItem.Name, '_', StringComparison.Ordinal, 0, default(IndexRange<int>), ""), 0, 10, false);
        TimeSpan ts = RelativeTimeFormatter.GetSpan((PriorityLevel)subItemButtonItem.Tag);
        // TimeSpan times double scales the span, so a negative number moves back and zero leaves
        // the start where it is.
        this.NavigateTo(ActiveView, (ActiveView.Session.Range.Start + ts * (double)num), true);
    }

    internal void NavigateTo(ExportableView view, DateTime navigateTo, bool historylog = true)
    {
        DateTime _stq = navigateTo;
        DateTimeRange current = view.Session.Range;
        // The new range starts at the requested time and keeps the current duration. A week-long
        // view sent to a date still shows one week from that date.
        DateTimeRange range = new DateTimeRange(_stq, current.Duration, false);
        // If TryRenew refuses the range, the method returns before touching the session, so the
        // view, the history and the ribbon all stay unchanged. The range stored afterwards is the
        // one built here.
        if (!ProductCatalog.ProductDefinitions.TryRenew(range, out current, Priority.Normal, default(AccessOptions)))
        {
            return;
        }
        // The range is written before Reload so the reload uses it. History is recorded after,
        // from the session's range and step.
        view.Session.Range = range;
        view.Reload(true, false);
        bool isActive = IsActiveView(view);
        if (historylog && AppSettings2.AppSettings.NavigationHistoryIncludeStartDate)
        {
            // A record is made only when the caller asks for one and the
            // NavigationHistoryIncludeStartDate setting is on. The last argument is true for a
            // view that is not active.
            view.Session.History.Record(view.Session.Range, view.Session.Step, view.ViewKind, ProcessPhase.DateChange, !isActive);
        }
        if (isActive)
        {
            // Only the active view drives the ribbon's range controls; changes to background views
            // leave them alone.
            ApplyRange(range);
        }
    }

    private void SetDateInputSilently(DateTime dt)
    {
        this.suppressDateSync = true;
        // The session works in UTC while the picker shows local time, so the value is converted
        // for display. The flag is cleared straight after, so later user edits navigate again.
        dateInput.DateTime = MarketFormatting.ToLocalTime(dt);
        suppressDateSync = false;
    }

    private void ZoomInOnWheel(object sender, EventArgs e)
    {
        // The wheel setting is a percentage. With 20 the view zooms by 0.2 in Percent mode, and
        // ZoomOutOnWheel passes -0.2.
        ZoomBy(ActiveView, AppSettings2.AppSettings.NavigationMouseWheelZoomPercentage / 100d, true, Choice2.Percent);
    }

    private void ZoomOutOnWheel(object sender, EventArgs e)
    {
        ZoomBy(ActiveView, -1d * (AppSettings2.AppSettings.NavigationMouseWheelZoomPercentage / 100d), true, Choice2.Percent);
    }

    private void ShowWheelZoomTooltip(object sender, EventArgs e)
    {
        SuperTooltip tooltip = tooltipManager;
        IComponent component = (IComponent)sender;
        string header = Strings.Lookup("");
        // The footer's direction word differs from ShowWheelZoomTooltipAlt's only in when the
        // literal "Up" appears: here it shows when the wheel is not inverted, there when it is.
        string footer = string.Concat(AppSettings2.AppSettings.NavigationMouseWheelZoomWithCtrl ? Strings.Lookup("") : "", Strings.Lookup(""), AppSettings2.AppSettings.NavigationMouseWheelInvert ? Strings.Lookup("") : "Up");
        string body = Strings.Lookup("") + AppSettings2.AppSettings.NavigationMouseWheelZoomPercentage + "%";
        tooltip.SetSuperTooltip(component, new SuperTooltipInfo(header, footer, body, null, (Image)AlertStyle.MouseWheelImage, eTooltipColor.Default));
    }

    private void ShowWheelZoomTooltipAlt(object sender, EventArgs e)
    {
        SuperTooltip tooltip = tooltipManager;
        IComponent component = (IComponent)sender;
        string header = Strings.Lookup("");
        string footer = string.Concat(AppSettings2.AppSettings.NavigationMouseWheelZoomWithCtrl ? Strings.Lookup("") : "", Strings.Lookup(""), AppSettings2.AppSettings.NavigationMouseWheelInvert ? "Up" : Strings.Lookup(""));
        string body = Strings.Lookup("") + AppSettings2.AppSettings.NavigationMouseWheelZoomPercentage + "%";
        tooltip.SetSuperTooltip(component, new SuperTooltipInfo(header, footer, body, null, (Image)AlertStyle.MouseWheelImage, eTooltipColor.Default));
    }

    private void ZoomBy(ExportableView view, double i, bool pr = true, Choice2 ylth = Choice2.Ratio)
    {
        TimeViewport setz;
        TimeViewport seta;
        // Every value other than Percent is treated as a ratio. Both branches give the same
        // viewport to setz and seta.
        if (ylth != Choice2.Percent)
        {
            seta = view.Session.Viewport.ZoomByRatio(i);
            setz = seta;
        }
        else
        {
            seta = view.Session.Viewport.ZoomByPercent(i);
            setz = seta;
        }
        DateTimeRange renewed;
        // As in NavigateTo, a refused range stops the zoom before the session changes.
        if (!ProductCatalog.ProductDefinitions.TryRenew(setz.Range, out renewed, Priority.Normal, default(AccessOptions)))
        {
            return;
        }
        // Range and step are both taken from the zoomed viewport, so the step can change with the
        // zoom level.
        view.Session.Range = setz.Range;
        view.Session.Step = setz.Step;
        view.Reload(true, false);
        var isActive = IsActiveView(view);
        if (pr && AppSettings2.AppSettings.NavigationHistoryIncludeZoom)
        {
            // This history entry uses ActiveView's kind, not the zoomed view's, and is written
            // only when pr is set and zoom history is enabled.
            view.Session.History.Record(setz.Range, setz.Step, ActiveView.ViewKind, ProcessPhase.Zoom, !isActive);
        }
        // Only percent zooms on the active view write the new duration back to the span input.
        // OnZoomSpanChanged zooms with Ratio from that input, so its own change is not written
        // back to it.
        if (isActive && ylth == Choice2.Percent)
        {
            renewed = view.Session.Range;
            SetZoomSpanSilently(renewed.Duration);
        }
    }

    internal void SetZoomSpanSilently(TimeSpan ts)
    {
        // While the flag is set, OnZoomSpanChanged ignores the change this assignment raises, so
        // showing a span does not start another zoom.
        suppressZoomSync = true;
        zoomSpanInput.Span = ts;
        suppressZoomSync = false;
    }

    private static void ApplyZoomFromState(MainForm form, StateChange<TimeViewport> change)
    {
        // State changes from any task other than the form's active one are dropped, so only the
        // shown view's viewport updates the span input.
        if (!form.IsActiveTaskFor(change.Source))
        {
            return;
        }
        form.SetZoomSpanSilently(DateTimeRange.ToDuration(change.Value.Range));
    }

    private void OnZoomSpanChanged(TimeSpan span)
    {
        if (ViewHost.AutoApplyZoom && !suppressZoomSync)
        {
            // The zoom uses the input's Ratio property rather than the span argument, and runs
            // only when ViewHost.AutoApplyZoom is on.
            ZoomBy(ActiveView, zoomSpanInput.Ratio, true, Choice2.Ratio);
        }
    }

    private void ApplySizeSelection(object sender, EventArgs e)
    {
        if (!HasActiveView)
        {
            return;
        }
        TrendViewSettings settings = ActiveView.Session.TrendSettings;
        string name = ((ButtonItem)sender).Name;
        (string, FlagSet) size;
        // Names are compared with looked-up strings in order. A name that matches none falls
        // through to the XL size.
        if (name == Strings.Lookup(""))
        {
            size = ("S", FlagSet.Small);
        }
        else if (name == Strings.Lookup(""))
        {
            size = ("M", FlagSet.Medium);
        }
        else if (name == Strings.Lookup(""))
        {
            size = ("L", FlagSet.Large);
        }
        else
        {
            size = ("XL", FlagSet.ExtraLarge);
        }
        string label = size.Item1;
        settings.LabelFont = size.Item2;
        // The menu caption ends with the short size code, the same text RefreshMenuChecks writes
        // when it restores the setting.
        sizeMenu.Text = string.Concat(Strings.Lookup(""), label);
    }

    private void ApplyIconSelection(object sender, EventArgs e)
    {
        if (!HasActiveView)
        {
            return;
        }
        TrendViewSettings settings = ActiveView.Session.TrendSettings;
        Month2 hz;
        // A sender that is not a ButtonItem, or an unknown name, yields a null or unmatched name
        // and selects the Dot shape.
        switch (((BaseItem)(sender as ButtonItem))?.Name)
        {
            case "buttonItem_BioClockWatchOptions_WatchStrokeXMark":
                hz = Month2.XMark;
                break;
            case "buttonItem_BioClockWatchOptions_WatchStrokeCross":
                hz = Month2.Cross;
                break;
            case "buttonItem_BioClockWatchOptions_WatchStrokeLine":
                hz = Month2.Line;
                break;
            case "buttonItem_BioClockWatchOptions_WatchStrokeCircle":
                hz = Month2.Circle;
                break;
            case "buttonItem_BioClockWatchOptions_WatchStrokeCirclePlusRect":
                hz = Month2.CirclePlusRect;
                break;
            case "buttonItem_BioClockWatchOptions_WatchStrokeDiamond":
                hz = Month2.Diamond;
                break;
            case "buttonItem_BioClockWatchOptions_WatchStrokeSquare":
                hz = Month2.Square;
                break;
            case "buttonItem_BioClockWatchOptions_WatchStrokeStarSix":
                hz = Month2.StarSix;
                break;
            case "buttonItem_BioClockWatchOptions_WatchStrokeStar":
                hz = Month2.Star;
                break;
            case "buttonItem_BioClockWatchOptions_WatchStrokeTempest":
                hz = Month2.Tempest;
                break;
            default:
                hz = Month2.Dot;
                break;
        }
        settings.LegendPosition = hz;
        // The selection icon copies the clicked button's image, as RefreshMenuChecks does with the
        // restored shape's button.
        this.selectionIcon.Image = ((ButtonItem)sender).Image;
    }

    private void ApplyZoomPercentSelection(object sender, EventArgs e)
    {
        ButtonItem bi = (sender as ButtonItem);
        if (bi == null || !HasActiveView)
        {
            return;
        }
        TrendViewSettings settings = ActiveView.Session.TrendSettings;
        double whi;
        // The widths 6, 9 and 12 are the values RefreshMenuChecks maps back to the narrow, normal
        // and wide buttons; any other stored width shows as normal.
        switch (bi.Name)
        {
            case "buttonItem_BioClockWatchOptions_WatchTimestampSmall":
                whi = 6d;
                break;
            case "buttonItem_BioClockWatchOptions_WatchTimestampLarge":
                whi = 12d;
                break;
            default:
                whi = 9d;
                break;
        }
        settings.ColumnWidth = whi;
    }

    private void RestoreNavigationState(ExportableView view)
    {
        ApplyRange(view.Session.Range);
        SetZoomLevel(view.Session.Step);
    }

    private void RestoreFilterState(ExportableView view)
    {
        IconPicker.ApplySelection(view.Session.SourceIds.ToArray());
        cyclePicker.CheckedIds = view.Session.TargetIds.ToArray();
        activityPanel.CheckPages(view.Session.Extras);
    }

    private void RefreshMenuChecks(ExportableView view)
    {
        TrendViewSettings settings = view.Session.TrendSettings;
        // This method only sets Checked to true on the button that matches each setting; it does
        // not clear the other buttons in a group.
        trendScaleBothButton.Checked = settings.TrendScale == Slot.Both;
        trendScaleSecondaryButton.Checked = settings.TrendScale == Slot.Secondary;
        trendScalePrimaryButton.Checked = settings.TrendScale == Slot.Primary;
        baselineButton.Checked = settings.ShowBaseline;

        ButtonItem button;
        switch (settings.LineStyle)
        {
            case Transform.Solid:
                button = lineSolidButton;
                break;
            case Transform.Dash:
                button = lineDashButton;
                break;
            case Transform.Dot:
                button = lineDotButton;
                break;
            case Transform.DashDot:
                button = lineDashDotButton;
                break;
            default:
                button = lineDefaultButton;
                break;
        }
        button.Checked = true;

        gridLinesButton.Checked = settings.ShowGridLines;
        highlightsButton.Checked = settings.ShowHighlights;
        averageLineButton.Checked = settings.ShowAverageLine;
        trendNextToValueButton.Checked = settings.TrendNextToValue;
        gridBandsButton.Checked = settings.ShowGridBands;
        axisTitlesButton.Checked = settings.ShowAxisTitles;
        trendRangeButton.Checked = settings.ShowTrendRange;
        trendAreaButton.Checked = settings.ShowTrendArea;
        trendMarkersButton.Checked = settings.ShowTrendMarkers;
        smoothCurvesButton.Checked = settings.SmoothCurves;
        legendButton.Checked = settings.ShowLegend;
        markersButton.Checked = settings.ShowMarkers;
        dataLabelsButton.Checked = settings.ShowDataLabels;
        tooltipsButton.Checked = settings.ShowTooltips;
        minorTicksButton.Checked = settings.ShowMinorTicks;

        switch (settings.LegendPosition)
        {
            case Month2.XMark:
                button = shapeXMarkButton;
                break;
            case Month2.Cross:
                button = shapeCrossButton;
                break;
            case Month2.Line:
                button = shapeLineButton;
                break;
            case Month2.Square:
                button = shapeSquareButton;
                break;
            case Month2.StarSix:
                button = shapeStarSixButton;
                break;
            case Month2.Diamond:
                button = shapeDiamondButton;
                break;
            case Month2.Circle:
                button = shapeCircleButton;
                break;
            case Month2.CirclePlusRect:
                button = shapeCirclePlusRectButton;
                break;
            case Month2.Star:
                button = shapeStarButton;
                break;
            case Month2.Tempest:
                button = shapeTempestButton;
                break;
            default:
                button = shapeDotButton;
                break;
        }
        ButtonItem legendShapeButton = button;
        legendShapeButton.Checked = true;

        // Exact comparisons with 6 and 12 work because ApplyZoomPercentSelection stores those
        // literal values.
        double width = settings.ColumnWidth;
        if (width == 6d)
        {
            button = columnWidthNarrowButton;
        }
        else if (width == 12d)
        {
            button = columnWidthWideButton;
        }
        else
        {
            button = columnWidthNormalButton;
        }
        button.Checked = true;
        selectionIcon.Image = legendShapeButton.Image;

        pointStyleLineButton.Checked = settings.PointStyle == DisplayMode.Line;
        pointStyleColumnButton.Checked = settings.PointStyle == DisplayMode.Column;
        pointLabelsButton.Checked = settings.ShowPointLabels;
        // Marker sizes 2, 3 and 4 map to small, medium and large; any other value checks the
        // default button.
        if (settings.MarkerSize == 2)
        {
            markerSizeSmallButton.Checked = true;
        }
        else if (settings.MarkerSize == 3)
        {
            markerSizeMediumButton.Checked = true;
        }
        else if (settings.MarkerSize == 4)
        {
            markerSizeLargeButton.Checked = true;
        }
        else
        {
            markerSizeDefaultButton.Checked = true;
        }
        pointStyleAreaButton.Checked = settings.PointStyle == DisplayMode.Area;
        zeroLineButton.Checked = settings.ShowZeroLine;

        (string, ButtonItem) size;
        switch (settings.LabelFont)
        {
            case FlagSet.Small:
                size = ("S", labelSizeSmallButton);
                break;
            case FlagSet.Medium:
                size = ("M", labelSizeMediumButton);
                break;
            case FlagSet.Large:
                size = ("L", labelSizeLargeButton);
                break;
            case FlagSet.ExtraLarge:
                size = ("XL", labelSizeExtraLargeButton);
                break;
            // An unknown LabelFont selects no button, and the size menu's caption is left as it
            // was.
            default:
                size = ("", null);
                break;
        }
        string label = size.Item1;
        ButtonItem sizeButton = size.Item2;
        if (sizeButton != null)
        {
            sizeButton.Checked = true;
            sizeMenu.Text = string.Concat(Strings.Lookup(""), label);
        }
        // The gallery selection is restored last, after all the check states are set.
        SelectGalleryItem(settings.FormatIndex);
    }

    private void RefreshNavigationView()
    {
        ExportableView view = ActiveView;
        ItemKind kind = view.ViewKind;
        string displayName = EnumAttributes.GetDisplayName<ItemKind>(kind, null);
        ButtonItem viewButton;
        switch (kind)
        {
            case ItemKind.Overview:
                viewButton = overviewViewButton;
                break;
            case ItemKind.Chart:
                viewButton = chartViewButton;
                break;
            case ItemKind.Table:
                viewButton = tableViewButton;
                break;
            case ItemKind.Calendar:
                viewButton = calendarViewButton;
                break;
            case ItemKind.Timeline:
                viewButton = timelineViewButton;
                break;
            case ItemKind.Summary:
                viewButton = summaryViewButton;
                break;
            case ItemKind.Report:
                viewButton = reportViewButton;
                break;
            case ItemKind.Trend:
                viewButton = trendViewButton;
                break;
            case ItemKind.Compare:
                viewButton = compareViewButton;
                break;
            case ItemKind.Forecast:
                viewButton = forecastViewButton;
                break;
            case ItemKind.Journal:
                viewButton = journalViewButton;
                break;
            default:
                viewButton = null;
                break;
        }
        // A kind with no button here (the default case) leaves every view button as it was, but
        // the titles and images below are still updated.
        if (viewButton != null)
        {
            viewButton.Checked = true;
        }
        viewGroup.GroupTitle = string.Concat(displayName, Strings.Lookup(""));
        // viewImages is filled in OnMainFormLoad with Image01, Image02 and so on at indexes 0, 1
        // and so on. So a kind with value 3 reads index 2, which is Image03, and kind values must
        // start at 1.
        viewMenuButton.Image = DateTimeHelper.CombineImages(viewImages[(int)kind - 1], AlertStyle.MenuOverlayImage);
        viewMenuButton.Text = string.Concat(EnumAttributes.GetDisplayName<ItemKind>(kind, null), Strings.Lookup(""));
        titleBar.TitleText = string.Concat(displayName, Strings.Lookup(""), AppSettings2.ProductInfo.Title, Strings.Lookup(""));
        this.Text = string.Concat(displayName, Strings.Lookup(""), AppSettings2.ProductInfo.Title);
        // Commands are refreshed first, then check states, then range and zoom, then filters. All
        // of them read the session of the view just shown.
        RefreshViewCommands();
        RefreshMenuChecks(view);
        RestoreNavigationState(view);
        RestoreFilterState(view);
    }

    private void OpenOptionsClick(object sender, EventArgs e)
    {
        AppSettings2.OptionsDialog.Open(default(StatusCode5), MergeMode.None);
    }

    private void ResetViewClick(object sender, EventArgs e)
    {
        // Both reset handlers do the same thing: they refresh the tips with true.
        TipsHost.RefreshTips(true);
    }

    private void ResetViewAltClick(object sender, EventArgs e)
    {
        TipsHost.RefreshTips(true);
    }
}
