/*
 * Manages the data views shown as dock tabs in the main window and the ribbon, titles and menus
 * that follow the current one. Views are created in CreateView or SwitchView, each placed in a
 * PanelDockContainer inside a DockContainerItem on the first bar, and the current item is tracked
 * through _dockItemContent. HookView wires a view's events to this form and UnhookView removes
 * them before the view is disposed, so the two must stay in step. Tab changes, activation and
 * selection events update _lastView and refresh the navigation and entry tabs. The context menu
 * stores its target in _currentItem for the later menu handlers, and SaveSettings copies session
 * and window state into the app settings when the form closes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Image = System.Drawing.Image;

public partial class MainForm : ThemedRibbonForm
{
    /// <summary>
    /// The panel holding the active view.
    /// </summary>
    internal DevComponents.DotNetBar.PanelDockContainer DockPanel
    {
        // Throws if no dock item is current, or if the item's control is not a PanelDockContainer.
        get { return (DevComponents.DotNetBar.PanelDockContainer)_dockItemContent.DockItem.Control; }
    }

    /// <summary>
    /// The kind of the active view.
    /// </summary>
    internal ItemKind CurrentViewKind { get { return ActiveView.ViewKind; } }

    /// <summary>
    /// The first view held in the dock bars.
    /// </summary>
    internal ExportableView ExistingView
    {
        get
        {
            // Bars are scanned in order, then their items in order, and the first match is
            // returned. Only a Panel's child at index 0 is examined, so a view placed behind
            // another control is not found. Null is returned when no bar holds a view.
            foreach (DevComponents.DotNetBar.Bar bar in BarManager.Bars)
            {
                foreach (DevComponents.DotNetBar.BaseItem bi in bar.Items)
                {
                    if (bi is DevComponents.DotNetBar.DockContainerItem item)
                    {
                        System.Windows.Forms.Panel evDockContainer = item.Control as System.Windows.Forms.Panel;
                        if ((evDockContainer != null) && CoreUtilities.TryGetAt(evDockContainer.Controls, 0, out object viewObj) && (viewObj is ExportableView view))
                        { return view; }
                    }
                }
            }
            return null;
        }
    }
    /// <summary>
    /// The container items holding views in the view container.
    /// </summary>
    internal IEnumerable<(ExportableView View, DevComponents.DotNetBar.DockContainerItem Item)> ViewPairs { get { return this.GetDockedViews(); } }

    /// <summary>
    /// The currently displayed view.
    /// </summary>
    internal ExportableView ActiveView { get { return _dockItemContent.Content; } }

    /// <summary>
    /// Whether the currently displayed view works on the specified session.
    /// </summary>
    internal bool IsActiveTaskFor(object task)
    {
        SeriesCollection ts = task as SeriesCollection;
        // False when the task is null, is not a SeriesCollection, or when no view is current.
        return (ts != null) && (_dockItemContent.Content != null) && (_dockItemContent.Content.Session == ts);
    }
    /// <summary>
    /// Whether the specified view is the currently displayed one.
    /// </summary>
    internal bool IsActiveView(ExportableView view)
    {
        // A null view is never reported as active, even when no view is current.
        return (view != null) && (_dockItemContent.Content == view);
    }

    /// <summary>
    /// The content of the active dock item.
    /// </summary>
    internal DockItemContent Controller { get { return _dockItemContent; } }
    /// <summary>
    /// Whether there are any bars and any view displayed.
    /// </summary>
    internal bool HasActiveView { get { return (BarManager.Bars.Count != 0) && (_dockItemContent.Content != null); } }

    /// <summary>
    /// Registers one handler per message type: range change, zoom span, zoom viewport and reminder
    /// navigation. Each registration passes this form as the target and null as the last argument.
    /// </summary>
    private void RegisterDelegates()
    {
        BusExtensions.Dispatch(this, new ChangeHandler<MainForm, ChangeMessage<DateTimeRange, SeriesCollection>>(ApplyRangeChange), null);
        BusExtensions.Dispatch(this, new ChangeHandler<MainForm, ChangeMessage<TimeSpan, SeriesCollection>>(ApplyZoomChange), null);
        BusExtensions.Dispatch(this, new ChangeHandler<MainForm, ChangeMessage<TimeViewport, SeriesCollection>>(ApplyZoomFromState), null);
        BusExtensions.Dispatch(this, new ChangeHandler<MainForm, ChangeArgs<ReminderItem>>(OnNavigationChanged), null);
    }
    /// <summary>
    /// Removes exactly the six subscriptions HookView adds, so a disposed view no longer calls into
    /// the form. Any exception is swallowed so that closing or switching carries on.
    /// </summary>
    private void UnhookView(ExportableView form)
    {
        try
        {
            form.SourceChanged -= OnViewTitleChanged;
            form.ValueChanged -= OnViewSelected;
            form.SelectionChanged -= OnContextMenuRequested;
            // OnViewActivated is removed from three events because HookView adds it to three.
            form.Enter -= OnViewActivated;
            form.GotFocus -= OnViewActivated;
            form.MouseEnter -= OnViewActivated;
        }
        catch { }
    }
    /// <summary>
    /// Enter, GotFocus and MouseEnter all route to OnViewActivated, so hovering over a view makes
    /// it current. OnViewActivated ignores repeats through _lastView.
    /// </summary>
    private void HookView(ExportableView _Form)
    {
        try
        {
            _Form.SourceChanged += OnViewTitleChanged;
            _Form.ValueChanged += OnViewSelected;
            _Form.SelectionChanged += OnContextMenuRequested;
            _Form.Enter += OnViewActivated;
            _Form.GotFocus += OnViewActivated;
            _Form.MouseEnter += OnViewActivated;
        }
        catch { }
    }
    /// <summary>
    /// Replaces the current view in place with a new view of the requested kind. The new view keeps
    /// the old session, the old control name and the panel size. A current view must exist, since
    /// every step reads ActiveView.
    /// </summary>
    private void SwitchView(ItemKind booleanMode, bool addToWindowHistory = true, bool keepUISettings = true)
    {
        // Returns early so that choosing the kind already shown does not rebuild the view.
        if (ActiveView.ViewKind == booleanMode) return; // do not load the same view again
        TipsHost.RefreshTips(true);
        // Auto navigation is turned off while the old session can still be reached through
        // ActiveView.
        if (ActiveView.Session.Navigation.IsAutoNavigating)
            ToggleAutoNavigation();

        UnhookView(ActiveView);

        // Session, name and size are captured before the view is disposed and removed, because the
        // new view is built from them.
        SeriesCollection oldSession = ActiveView.Session;

        string _viewname = ActiveView.Name;

        Size _ol = DockPanel.Size;

        // Paired with ResumeLayout(true) further down, so that the removal and the addition are
        // laid out in one pass.
        DockPanel.SuspendLayout();
        ActiveView.Dispose();
        DockPanel.Controls.Clear();
        (string viewTitle, ExportableView newForm, DevComponents.DotNetBar.ButtonItem menu) tuple = booleanMode switch
        {
            ItemKind.YEARVIEW => (Strings.Lookup(""), new SizedView(oldSession, _ol), _sizedViewButton),
            ItemKind.SCENEVIEW => (Strings.Lookup(""), new GridPage(oldSession, _ol), _gridPageButton),
            ItemKind.MONTHCONSOLIDATE => (Strings.Lookup(""), new ScheduleView(oldSession, _ol), _detailViewButton),
            ItemKind.WEEK => (Strings.Lookup(""), new TimelineView(oldSession, _ol), _timelineButton),
            ItemKind.DAYCONSOLIDATE => (Strings.Lookup(""), new SummaryView(oldSession, _ol), _summaryButton),
            ItemKind.TACTIC => (Strings.Lookup(""), new ScoreGridForm(oldSession, _ol), _scoreGridButton),
            ItemKind.MANUALMANAGEMENT => (Strings.Lookup(""), new IconExportPanel(oldSession, _ol), _iconExportButton),
            ItemKind.FORMULA => (Strings.Lookup(""), new PlainPanel(oldSession, _ol), _plainPanelButton),
            ItemKind.CHROMATOGRAM => (Strings.Lookup(""), new SchedulePanel(oldSession, _ol), _scheduleButton),
            ItemKind.PANEL => (Strings.Lookup(""), new EventGridPanel(oldSession, _ol), _eventGridButton),
            _ => (Strings.Lookup(""), new SimplePage(oldSession, _ol), _simplePageButton),
        };
        (string ViewTitle, ExportableView newForm, DevComponents.DotNetBar.ButtonItem ToolbarButton) = tuple;
        // The switch maps each kind to a title, a view and its ribbon button. Any kind not listed,
        // DASHBOARD included, falls to SimplePage. The CurrentViewKind reads below all come after
        // this Add.
        DockPanel.Controls.Add(newForm);
        ToolbarButton.Checked = true;
        UpdateTitles();

        // Copying the old name keeps the numbered name that AddViewToBar gave the first view in
        // this panel.
        newForm.Name = _viewname;

        // The image index here is the kind's enum value minus one. For example, a kind with value
        // 3 uses image 2, and a value of 0 would give index -1, which is out of range.
        _dockItemContent.DockItem.Image = _viewImages[(int)CurrentViewKind - 1];
        _dockItemContent.DockItem.Text = newForm.Session.DisplayName;

        _viewTab.Image = DateTimeHelper.CombineImages(_viewImages[(int)CurrentViewKind - 1], AlertStyle.SquareBackground);
        _viewTab.Text = string.Concat(EnumAttributes.GetDisplayName(CurrentViewKind, null), Strings.Lookup(""));
        DockPanel.ResumeLayout(true);
        // The view tab is selected only when keepUISettings is true, the switch-to-view-tasks
        // setting is on and basic mode is off.
        if (keepUISettings && AppSettings2.AppSettings.UISwitchToViewTasksOnViewChange && !AppSettings2.AppSettings.opBasicMode)
        {
            _viewTab.ColorTable = DevComponents.DotNetBar.eRibbonTabColor.Blue;
            _viewTab.Checked = true;
        }
        _ribbonControl.Refresh();
        NudgeRibbonWidths();
        // The trend setting is read from the session captured before the switch.
        UpdateValidity(oldSession.Config.TrendNextToValue);
        HookView(newForm);
        // The history entry records the session's anchor, step and the new kind. It is skipped
        // when the caller passes addToWindowHistory false or when view history is turned off.
        if (addToWindowHistory && AppSettings2.AppSettings.NavigationHistoryIncludeView)
            newForm.Session.Builder.AddEntry(newForm.Session.Anchor, newForm.Session.Step, CurrentViewKind, ProcessPhase.ViewMode, false);
        RebuildEntryTabs(null, default, false);
        // The preview is shown only for a non-empty title. It is placed over the dock panel in
        // screen coordinates and sized like it.
        if (!string.IsNullOrEmpty(ViewTitle))
        {
            DocumentPreviewForm.ShowAt(ViewTitle, new Rectangle(DockPanel.PointToScreen(new Point(0, 0)), DockPanel.Size), Gear.Default);
        }

    }
    /// <summary>
    /// All three titles start from the display name of the current view's kind. The ribbon and form
    /// captions then add the product name.
    /// </summary>
    internal void UpdateTitles()
    {
        string newtitle = EnumAttributes.GetDisplayName(ActiveView.ViewKind, null);
        _viewTabGroup.GroupTitle = string.Concat(newtitle, Strings.Lookup(""));
        _ribbonControl.TitleText = string.Concat(newtitle, Strings.Lookup(""), AppSettings2.About.ProductName, Strings.Lookup(""));
        Text = string.Concat(newtitle, Strings.Lookup(""), AppSettings2.About.ProductName);
    }
    /// <summary>
    /// Removing the handler before adding it keeps a bar that already had one subscription from
    /// getting a second. Errors on removal are ignored.
    /// </summary>
    private void RebindDockTabEvents(object sender, EventArgs e)
    {
        foreach (DevComponents.DotNetBar.Bar bar in BarManager.Bars)
        {
            try { bar.DockTabChange -= OnDockTabChanged; }
            catch { }
        }
        foreach (DevComponents.DotNetBar.Bar bar in BarManager.Bars)
            bar.DockTabChange += OnDockTabChanged;

        UpdateThumbnails();
    }
    /// <summary>
    /// Cancels the close when only one tab is left and shows a warning. Otherwise the closing tab's
    /// view is unhooked and disposed and the tab count drops. Dock tabs then stay shown only while
    /// more than one tab remains and the access check allows it. For example, closing one of three
    /// tabs leaves 2, so the tabs stay visible; closing another leaves 1 and hides them.
    /// </summary>
    private void OnDockTabClosing(object sender, DevComponents.DotNetBar.DockTabClosingEventArgs e)
    {
        if (_tabCount == 1)// don't let the last tab be closed
        {
            MessageBox.Show(this, new MessageOptions(Strings.Lookup("You are about to close the last tab; the applications will then be stopped."), Strings.Lookup("Are you sure you want to quit ?"), MessageIcon.Warning, MessageButtons.OK, null), default(DialogButtonInfo), MessageFlags.None);
            e.Cancel = true;
        }
        else
        {
            try
            {
                // The view is taken as the panel's first control. A failed cast or disposal is
                // swallowed, and _tabCount is still decremented.
                ExportableView oldbaseForm = (ExportableView)((DevComponents.DotNetBar.PanelDockContainer)e.DockContainerItem.Control).Controls[0];
                UnhookView(oldbaseForm);
                oldbaseForm.Dispose();

            }
            catch { }
            _tabCount--;
        }
        foreach (object bar in BarManager.Bars)
        {
            if (bar is DevComponents.DotNetBar.Bar _Bar)
            {
                _Bar.AlwaysDisplayDockTab = ((_tabCount > 1) && Guard<bool>.ValueOf(AccessChecker.Evaluate(ProductCatalog.ProductDefinitions.WaitingSetting, Priority.Normal, default(AccessOptions), null)));
            }
        }
        UpdateThumbnails();
    }
    /// <summary>
    /// Does nothing unless at least two bars exist. It also ignores senders that are not views and
    /// the view already recorded in _lastView, so repeated Enter, GotFocus and MouseEnter events do
    /// not refresh again.
    /// </summary>
    private void OnViewActivated(object sender, EventArgs e)
    {
        if ((BarManager.Bars.Count <= 1) || !(sender is ExportableView baseForm) || (baseForm == _lastView)) return;
        _lastView = baseForm;
        // The cast relies on the view sitting directly in a PanelDockContainer, as AddViewToBar
        // places it.
        DevComponents.DotNetBar.PanelDockContainer panelDockContainer = (DevComponents.DotNetBar.PanelDockContainer)baseForm.Parent;
        _dockItemContent.DockItem = panelDockContainer.DockContainerItem;
        RefreshNavigationView();
        RebuildEntryTabs(null, default, false);
        ApplyStyleToPages(ActiveView.Session.Config.ValueFormat, ActiveView.Session.Config.TrendScale);
    }
    private void OnDockTabChanged(object sender, DevComponents.DotNetBar.DockTabChangeEventArgs e)
    {
        _dockItemContent.DockItem = (DevComponents.DotNetBar.DockContainerItem)e.NewTab;
        // The refresh runs only when the call returns true. It is given the new content and a
        // reference to _lastView.
        if (CoreUtilities.SetIfChangedWith(_dockItemContent.Content, ref _lastView, null))
        {
            RefreshNavigationView();
            RebuildEntryTabs(null, default, false);
            ApplyStyleToPages(ActiveView.Session.Config.ValueFormat, ActiveView.Session.Config.TrendScale);
        }
    }
    /// <summary>
    /// Only the current view's tab text is updated; title changes from other views are ignored
    /// here.
    /// </summary>
    private void OnViewTitleChanged(object sender, ExportableView view)
    {
        if (view == _dockItemContent.Content)
        {
            _dockItemContent.DockItem.Text = ActiveView.Session.DisplayName;
        }

    }
    /// <summary>
    /// The sender must be a DockContainerItem, otherwise the cast throws.
    /// </summary>
    private void OnDockContainerChanged(object sender, EventArgs e)
    {
        _dockItemContent.DockItem = (DevComponents.DotNetBar.DockContainerItem)sender;
    }
    /// <summary>
    /// Builds a view of the given kind, sized like the current dock control, or with a null size
    /// when no dock item is current. Each kind has a fixed image index, and no kind uses index 8.
    /// An unlisted kind yields a null view and nothing else happens.
    /// </summary>
    private void CreateView(ItemKind viewKind, SeriesCollection source)
    {
        Size? size = _dockItemContent.DockItem?.Control?.Size;
        (ExportableView view, int imageIndex) created = viewKind switch
        {
            ItemKind.DASHBOARD => (new SimplePage(source, size), 0),
            ItemKind.YEARVIEW => (new SizedView(source, size), 1),
            ItemKind.SCENEVIEW => (new GridPage(source, size), 2),
            ItemKind.WEEK => (new TimelineView(source, size), 3),
            ItemKind.MONTHCONSOLIDATE => (new ScheduleView(source, size), 4),
            ItemKind.MANUALMANAGEMENT => (new IconExportPanel(source, size), 5),
            ItemKind.FORMULA => (new PlainPanel(source, size), 6),
            ItemKind.TACTIC => (new ScoreGridForm(source, size), 7),
            ItemKind.CHROMATOGRAM => (new SchedulePanel(source, size), 9),
            ItemKind.PANEL => (new EventGridPanel(source, size), 10),
            ItemKind.DAYCONSOLIDATE => (new SummaryView(source, size), 11),
            _ => (null, -1),
        };
        ExportableView view = created.view;
        int imageIndex = created.imageIndex;
        if (view != null)
        {
            HookView(view);
            // With a source, the new session takes the source's whole config. Without one, only
            // TrendNextToValue is set from the app setting.
            if (source != null)
                view.Session.Config = source.Config;
            else
                view.Session.Config.TrendNextToValue = AppSettings2.AppSettings.ShowTrendNextToValue;
            AddViewToBar(view, imageIndex, true);
            _viewTab.Image = DateTimeHelper.CombineImages(_viewImages[imageIndex], AlertStyle.SquareBackground);
            _viewTab.Text = string.Concat(EnumAttributes.GetDisplayName(viewKind, null), Strings.Lookup(""));
        }
    }
    /// <summary>
    /// The first call creates a single bar that docks only as a document and cannot be undocked.
    /// Every view is then appended to the first bar in its own panel, and when select is true it
    /// becomes the current, focused tab. _tabCount is incremented at the end.
    /// </summary>
    private void AddViewToBar(ExportableView view, int imageIndex, bool select = true)
    {
        if (BarManager.Bars.Count == 0)
        {
            DevComponents.DotNetBar.Bar newBar = new DevComponents.DotNetBar.Bar
            {
                AlwaysDisplayDockTab = Guard<bool>.ValueOf(AccessChecker.Evaluate(ProductCatalog.ProductDefinitions.WaitingSetting, Priority.Normal, default(AccessOptions), null)),
                CanDockDocument = true,
                CanDockLeft = false,
                CanDockTop = false,
                CanDockRight = false,
                CanDockBottom = false,
                CanUndock = false,
                FadeEffect = true,
                DockTabAlignment = DevComponents.DotNetBar.eTabStripAlignment.Top,
                DockSide = DevComponents.DotNetBar.eDockSide.Document,
                LayoutType = DevComponents.DotNetBar.eLayoutType.DockContainer,
                Stretch = true,
                Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007
            };
            // Both background colours are set to the same fixed colour, so the bar background is
            // flat.
            newBar.ColorScheme.BarBackground = Color.FromArgb(198, 219, 250);
            newBar.ColorScheme.BarBackground2 = Color.FromArgb(198, 219, 250);
            newBar.TabStop = false;
            BarManager.Bars.Add(newBar);
        }
        DevComponents.DotNetBar.DockContainerItem dockItem = new DevComponents.DotNetBar.DockContainerItem();
        dockItem.Text = view.Session.DisplayName;
        dockItem.Image = _viewImages[imageIndex];
        DevComponents.DotNetBar.PanelDockContainer panel = new DevComponents.DotNetBar.PanelDockContainer();
        panel.Controls.Add(view);
        panel.TabIndex = 1;
        panel.Padding = System.Windows.Forms.Padding.Empty;
        panel.Style.Border = DevComponents.DotNetBar.eBorderType.None;
        panel.Style.MarginLeft = 0;
        panel.Style.MarginRight = 0;
        view.Dock = System.Windows.Forms.DockStyle.Fill;
        // The global counter is pre-incremented and never decremented here, so each new view gets
        // a higher number. For example, a counter at 4 gives this view the suffix 5.
        int viewNumber = ++AppInstance.ViewCounter;
        view.Name = string.Concat(Strings.Lookup(""), viewNumber.ToString());
        dockItem.Control = panel;
        // Same remove-then-add rebinding as RebindDockTabEvents, so the new bar or item does not
        // receive a second handler.
        foreach (DevComponents.DotNetBar.Bar bar in BarManager.Bars)
        {
            try { bar.DockTabChange -= OnDockTabChanged; }
            catch { }
        }
        foreach (DevComponents.DotNetBar.Bar bar in BarManager.Bars)
            bar.DockTabChange += OnDockTabChanged;

        DevComponents.DotNetBar.Bar firstBar = BarManager.Bars[0];
        firstBar.Items.Add(dockItem);
        foreach (object bar in BarManager.Bars)
        {
            if (bar is DevComponents.DotNetBar.Bar _Bar)
            {
                // _tabCount still excludes this tab at this point. Adding the second tab (count 1)
                // therefore turns the tabs on, while the first tab (count 0) leaves them hidden.
                _Bar.AlwaysDisplayDockTab = (_tabCount > 0) && Guard<bool>.ValueOf(AccessChecker.Evaluate(ProductCatalog.ProductDefinitions.WaitingSetting, Priority.Normal, default(AccessOptions), null));
            }
        }
        // A bar that was hidden is shown; a visible bar is re-laid out so the new item appears.
        if (!firstBar.Visible)
            firstBar.Visible = true;
        else
            firstBar.RecalcLayout();
        if (select)
        {
            // The new item is the last one because it was just appended to firstBar.
            DevComponents.DotNetBar.DockContainerItem lastItem = (DevComponents.DotNetBar.DockContainerItem)firstBar.Items[firstBar.Items.Count - 1];
            _dockItemContent.DockItem = lastItem;
            DevComponents.DotNetBar.PanelDockContainer lastPanel = (DevComponents.DotNetBar.PanelDockContainer)lastItem.Control;
            lastPanel.Focus();
            lastPanel.Controls[0].Focus();
            lastPanel.Controls[0].TabIndex = 1;
            firstBar.TabIndex = 1;
            firstBar.SelectedDockTab = firstBar.Items.Count - 1;
        }
        UpdateTitles();
        _tabCount++;
        UpdateThumbnails();
    }
    /// <summary>
    /// Takes the range from the stamp, or from the session anchor when the stamp is null or has no
    /// range. A ProfileGridPanel, or any view other than the last selected one, gets its entry tabs
    /// rebuilt. Otherwise the range is applied to the existing pages and the tab matching the
    /// stamp's scope is selected. _lastView is updated in every case.
    /// </summary>
    private void OnViewSelected(object sender, ScopeStamp stamp)
    {
        BarItemFilter filter = new BarItemFilter();
        filter.Args = stamp;
        // A sender that is not a view falls back to the current view.
        ExportableView view = sender as ExportableView ?? ActiveView;
        DateTimeRange range = filter.Args?.Stamp ?? view.Session.Anchor;
        if (view is ProfileGridPanel || _lastView != view)
        {
            RebuildEntryTabs(view, range, false);
            if (!(view is ProfileGridPanel) && view.Controls.Count > 0)
                view.ActiveControl = view.Controls[0];
        }
        else
        {
            // An empty range is replaced by the session anchor as the second argument. Its start
            // is still passed as the first argument.
            if (range.IsEmpty)
                ApplyDateRangeToPages(range.Start, view.Session.Anchor);
            else
                ApplyDateRangeToPages(range.Start, range);
            // A tab is chosen only when there are at least two tabs and the stamp has a scope.
            // When no tab matches, FirstOrDefault gives null and that null is assigned.
            if (_superTabControl.Tabs.Count > 1)
            {
                if (filter.Args?.Scope != null)
                    _superTabControl.SelectedTab = _superTabControl.Tabs.Cast<DevComponents.DotNetBar.BaseItem>().FirstOrDefault(filter.IsTaggedItem) as DevComponents.DotNetBar.SuperTabItem;
            }
        }
        _lastView = view;
    }

    /// <summary>
    /// Turns the clicked button's name into a day offset of -100, -50, +10, +50 or +100, with 0
    /// when no name matches. It then saves a data point for the current item's start time. The
    /// profile and cycle ids fall back to -1 when missing.
    /// </summary>
    private void OnZoomItemClick(object sender, EventArgs e)
    {
        DevComponents.DotNetBar.ButtonItem _Item = sender as DevComponents.DotNetBar.ButtonItem;
        if (_Item == null) return;
        DateTime src = _currentItem.Timestamp.Start;
        int profileId = _currentItem?.Profile?.Id ?? -1,
            cycleId = _currentItem?.Cycle?.Id ?? -1;
        string name = _Item.Name;
        // The names are compared in order and the first match wins.
        int additionalRelativeDays = name switch
        {
            _ when name == Strings.Lookup("") => -100,
            _ when name == Strings.Lookup("") => -50,
            _ when name == Strings.Lookup("") => +10,
            _ when name == Strings.Lookup("") => +50,
            _ when name == Strings.Lookup("") => +100,
            _ => 0
        };
        DataPoint.Save(src,
            profileId,
            cycleId,
            additionalRelativeDays,
            string.Empty);
    }
    private void OnRefreshClick(object sender, EventArgs e)
    {
        // Edits the item captured by the last context-menu request.
        CellNoteForm.ShowEditor(_currentItem);
    }

    internal static void ClosePopups()
    {
        // Static; does nothing when there is no current form.
        Current?._contextMenu.ClosePopup();
    }
    /// <summary>
    /// Stores the target item before opening the menu, so OnPopupOpen and the click handlers see
    /// it. The three curve entries are shown only for items at the Curve stage.
    /// </summary>
    private void OnContextMenuRequested(object sender, ItemTarget e)
    {
        _currentItem = e.Item;
        bool friend = e.Item.Stage == Stage2.Curve;
        _curveMenuItem.Visible = friend;
        _curveResetItem.Visible = friend;
        _curveOptionsItem.Visible = friend;
        _contextMenu.PopupMenu(PointConverter.ToPoint(e.Location));
    }
    /// <summary>
    /// For curve items, clears all six style checks and redraws their images for styles 0 to 5.
    /// When the access check passes and a data point exists for the item's start, profile and
    /// cycle, the style equal to its LowRounded value is checked. A value outside 0 to 5 leaves all
    /// six unchecked.
    /// </summary>
    private void OnPopupOpen(object sender, DevComponents.DotNetBar.PopupOpenEventArgs e)
    {
        if (_currentItem.Stage == Stage2.Curve)
        {
            _curveStyle0.Checked = false;
            _curveStyle1.Checked = false;
            _curveStyle2.Checked = false;
            _curveStyle3.Checked = false;
            _curveStyle4.Checked = false;
            _curveStyle5.Checked = false;

            // Each style image uses the same flag value, so only the style index differs.
            _curveStyle0.Image = (Image)ActiveView.Session.Config.ValueFormat.GetBitmap(0, (FlagSet)1572888U, false);
            _curveStyle1.Image = (Image)ActiveView.Session.Config.ValueFormat.GetBitmap(1, (FlagSet)1572888U, false);
            _curveStyle2.Image = (Image)ActiveView.Session.Config.ValueFormat.GetBitmap(2, (FlagSet)1572888U, false);
            _curveStyle3.Image = (Image)ActiveView.Session.Config.ValueFormat.GetBitmap(3, (FlagSet)1572888U, false);
            _curveStyle4.Image = (Image)ActiveView.Session.Config.ValueFormat.GetBitmap(4, (FlagSet)1572888U, false);
            _curveStyle5.Image = (Image)ActiveView.Session.Config.ValueFormat.GetBitmap(5, (FlagSet)1572888U, false);
            if (Guard<bool>.ValueOf(AccessChecker.Evaluate(ProductCatalog.ProductDefinitions.ThresholdSetting, Priority.Normal, default(AccessOptions), null)))
            {
                DateTime rStart = _currentItem.Timestamp.Start;
                DataPoint result;
                int profileId = _currentItem?.Profile?.Id ?? -1;
                int cycleId = _currentItem?.Cycle?.Id ?? -1;
                if (DataPoint.TryFind(rStart, profileId, cycleId, out result))
                    switch (result.LowRounded)
                    {
                        case 0:
                            _curveStyle0.Checked = true;
                            break;
                        case 1:
                            _curveStyle1.Checked = true;
                            break;
                        case 2:
                            _curveStyle2.Checked = true;
                            break;
                        case 3:
                            _curveStyle3.Checked = true;
                            break;
                        case 4:
                            _curveStyle4.Checked = true;
                            break;
                        case 5:
                            _curveStyle5.Checked = true;
                            break;
                    }
            }
        }
    }
    /// <summary>
    /// Each flag decides whether one piece of state is copied, and the session values are read from
    /// ActiveView, so a current view is needed.
    /// </summary>
    internal void SaveSettings()
    {
        if (AppSettings2.AppSettings.opSaveProfiles)
            AppSettings2.AppSettings.AUProfiles = ActiveView.Session.SourceIds.ToArray();
        if (AppSettings2.AppSettings.opSaveCycles)
            AppSettings2.AppSettings.AUCycles = ActiveView.Session.TargetIds.ToArray();
        if (AppSettings2.AppSettings.opSaveCyclesScope)
            AppSettings2.AppSettings.AUCyclesScope = ActiveView.Session.ExtraIds.ToArray();

        if (AppSettings2.AppSettings.opSaveDuration)
            AppSettings2.AppSettings.AURelativeDuration = ActiveView.Session.Anchor.Duration;

        if (AppSettings2.AppSettings.opSaveStartDate)
            AppSettings2.AppSettings.AURelativeStart = ActiveView.Session.Anchor.Start;

        if (AppSettings2.AppSettings.opSaveTI)
            AppSettings2.AppSettings.AURelativeInterval = ActiveView.Session.Step;

        if (AppSettings2.AppSettings.opSaveView)
            AppSettings2.AppSettings.AURecentAppMode = CurrentViewKind;

        if (AppSettings2.AppSettings.opSaveViewCust)
        {
            AppSettings2.AppSettings.AUCurvePlot = ActiveView.Session.Config;
            AppSettings2.AppSettings.AUCurvePlotMode = ActiveView.Session.Sheet;
        }

        if (AppSettings2.AppSettings.opSaveWindowElements)
        {
            AppSettings2.AppSettings.AURibbonPanelExpanded = _ribbonBarComponent.Expanded;
            AppSettings2.AppSettings.AURibbonGroupStatusExpanded = _statesGroup.Expanded;
            AppSettings2.AppSettings.AURibbonGroupContextExpanded = _locationGroup.Expanded;

            // The three checks run in order, so if several are checked the keep-on-top one wins.
            // If none is checked, the stored behaviour is left as it was.
            if (_minimizeButton.Checked)
                AppSettings2.AppSettings.AUWindowBehavior = Track.WindowMinimize;

            if (_restoreButton.Checked)
                AppSettings2.AppSettings.AUWindowBehavior = Track.WindowRestore;

            if (_keepOnTopButton.Checked)
                AppSettings2.AppSettings.AUWindowBehavior = Track.WindowKeepTop;

            // Right tray wins. Left tray is kept only when spell check is enabled, so a checked
            // left tray with spell check off stores NoTray.
            if (_layoutPanel.RightTrayButton.Checked)
                AppSettings2.AppSettings.AUTrayPosition = Channel2.RightTray;
            else
                AppSettings2.AppSettings.AUTrayPosition = (_layoutPanel.LeftTrayButton.Checked && AppSettings2.AppSettings.AUEnableSpellCheck) ? Channel2.LeftTray : Channel2.NoTray;

            // Bottom wins over top, and when neither is checked NoSpellChecker is stored.
            if (_layoutPanel.BottomCheckButton.Checked)
                AppSettings2.AppSettings.AUSpellCheckPosition = RunPhase.BottomSpellChecker;
            else
                AppSettings2.AppSettings.AUSpellCheckPosition = _layoutPanel.TopCheckButton.Checked ? RunPhase.TopSpellChecker : RunPhase.NoSpellChecker;
            AppSettings2.AppSettings.AULockSettingsPanelPosition = _layoutPanel.LockPanelButton.Checked ? KeyGlyph.Locked : KeyGlyph.Unlocked;
        }
    }
    internal void OnFormClosing2(object sender, System.Windows.Forms.FormClosingEventArgs e)
    {
        // Settings are saved before the tray icon is hidden and disposed. Hiding it first removes
        // it from the notification area.
        SaveSettings();
        _notifyIcon.Visible = false;
        _notifyIcon.Dispose();
    }
}
