/*
 * Drives the main window's layout. It switches between basic and professional mode by showing or
 * hiding ribbon items and moving the style gallery between two containers. It paints docked bars
 * in one panel color, builds the style gallery from grouped LocaleEntry items, and keeps one tab
 * per diary entry in entryTabControl. Change events for entries, activities and cycles first
 * update the active view's session sets, then reload the view and, for entries, rebuild the tabs.
 * Gallery clicks write the chosen index into the session config and restyle every chart page
 * through ForEachChartPage, which reaches only tabs whose first child is a ModulePanel hosting a
 * ChartPageHost.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using DevComponents.DotNetBar;
using Control = System.Windows.Forms.Control;

public partial class MainForm : ThemedRibbonForm {
    /// <summary>
    /// 当前条目不存在时新建一个条目并提示。
    /// </summary>
    public void EnsureCurrentEntry() {
        // A missing entry is detected by a null result from DiaryEntry.All for the stored id, and
        // that is the only case handled here.
        DiaryEntry entry = DiaryEntry.All[AppSettings2.AppSettings.CurrentEntryId];
        if (entry == null) {
            entry = new DiaryEntry();
            // Insert returns the new entry's id, which is stored as the current one and saved at
            // once.
            AppSettings2.AppSettings.CurrentEntryId = DiaryEntry.All.Insert(entry);
            AppSettings2.AppSettings.Save();

            // Tells the user which entry was created, showing its name in corner brackets.
            MessageBox.Show(this, new MessageOptions($"「{entry.Name}」", string.Empty, MessageIcon.Information, MessageButtons.Ok, null), default(DialogButtonInfo), MessageFlags.None);
        }
    }

    /// <summary>
    /// 在基本模式与专业模式之间切换界面。
    /// </summary>
    internal void ApplyBasicMode(bool toggle = false, bool suspendLayout = true, bool refreshPanels = false) {
        // With toggle set, the stored flag is flipped and saved first, so everything below reads
        // the new mode; without it the method only re-applies the saved mode.
        if (toggle) {
            AppSettings2.AppSettings.opBasicMode = !AppSettings2.AppSettings.opBasicMode;
            AppSettings2.AppSettings.Save();
        }

        // 暂停批量绘制
        if (suspendLayout) SuspendLayout();

        basicModeCheckItem.Checked = AppSettings2.AppSettings.opBasicMode;
        var isBasicMode = AppSettings2.AppSettings.opBasicMode;

        proRibbonTab.Visible = !isBasicMode;
        proBarItem.Visible = !isBasicMode;

        // 专业模式显示标签页分组
        ribbonControl.TabGroupsVisible = IsAlive && !isBasicMode;

        // Basic mode needs some panel and some ribbon tab selected. The map panel is the fallback
        // when neither photos nor files is checked. Tab 1 is checked and its handler called by
        // hand so the view mode follows the selection.
        if (isBasicMode) {
            // 如果当前没有选中面板，就显示地图面板。
            if (!photosPanelButton.Checked && !filesPanelButton.Checked) {
                ShowMapPanel();
            }
            // 如果当前没有选中的功能区选项卡，就选中第一个选项卡
            if (!ribbonTab1.Checked && !ribbonTab2.Checked && !ribbonTab3.Checked && !ribbonTab4.Checked && !ribbonTab5.Checked) {
                ribbonTab1.Checked = true;
                UpdateSelectedViewMode(ribbonTab1, EventArgs.Empty);
            }
        }

        proItem1.Visible = !isBasicMode;
        proItem2.Visible = !isBasicMode;
        proItem3.Visible = !isBasicMode;
        proItem4.Visible = !isBasicMode;
        proItem5.Visible = !isBasicMode;
        proItem6.Visible = !isBasicMode;
        proItem7.Visible = !isBasicMode;


        // Basic mode collapses the tips panel and labels the toggle 切专业, while professional mode
        // expands it; in both branches the gallery bar leaves one container for the other, with a
        // TabIndex for its new place.
        if (isBasicMode) {
            modeToggleButton.Checked = true;
            modeToggleButton.Text = "切专业";
            modeToggleButton.Image = AlertStyle.ArrowRightBlue;

            // Both branches assign !isBasicMode, so here the pro panels are hidden and in the
            // other branch they are shown.
            proPanel1.Visible = !isBasicMode;
            proPanel2.Visible = !isBasicMode;
            proPanel3.Visible = !isBasicMode;
            proPanel4.Visible = !isBasicMode;

            // 将图库移到基本模式的容器
            proBarContainer.Controls.Remove(galleryRibbonBar);
            galleryRibbonBar.TabIndex = 6;
            basicBarContainer.Controls.Add(galleryRibbonBar);

            tipsExpandPanel.Expanded = false;
        } else {
            // 启用专业模式
            modeToggleButton.Text = "撤 退";
            modeToggleButton.Image = ImageResources2.Image49;

            // 将图库移回专业模式的容器
            basicBarContainer.Controls.Remove(galleryRibbonBar);
            galleryRibbonBar.TabIndex = 0;
            proBarContainer.Controls.Add(galleryRibbonBar);

            proPanel3.Visible = !isBasicMode;
            proPanel2.Visible = !isBasicMode;
            proPanel1.Visible = !isBasicMode;
            proPanel4.Visible = !isBasicMode;

            tipsExpandPanel.Expanded = true;
        }

        if (refreshPanels) {
            // 调整宽度以刷新模式切换按钮
            var width = modeButtonPanel.Width;
            // Growing the width by one and shrinking it back, e.g. 120 to 121 to 120, forces a
            // resize pass that repaints the mode button while leaving its size unchanged.
            modeButtonPanel.Width = ++width;
            modeButtonPanel.Width = --width;

            // 刷新会话导航条
            sessionNavigationBar.Refresh();

            // 按设置与版本选择要显示的面板
            if (Guard<bool>.Check(AccessChecker.Evaluate(ProductCatalog.ProductDefinitions.DuplicateRule, Priority.Normal, default(AccessOptions), null))
                && AppSettings2.AppSettings.StartPanel == Track.Photos && !ActiveEdition.Current.IsRestricted) {
                // Photos is shown only when the access check passes, the start panel setting is
                // Photos and the edition is not restricted. A restricted edition lands on files,
                // and any other case falls back to the map.
                ShowPhotosPanel();
            } else if (AppSettings2.AppSettings.StartPanel == Track.Files || ActiveEdition.Current.IsRestricted) {
                ShowFilesPanel();
            } else {
                ShowMapPanel();
            }
        }

        // ResumeLayout runs only when this call suspended layout, keeping the two paired; the
        // panel refreshes below run either way.
        if (suspendLayout) {
            ResumeLayout(true);
        }

        // 仅对功能区刷新以优化
        ribbonPanel.Refresh();
        sessionTabPanel.Refresh();
    }

    #region 配色

    /// <summary>
    /// Bar layout stays held off while every bar and the dock panel are recolored, and is released
    /// only after ApplyDockPanelColors, so layout resumes once all colors are set.
    /// </summary>
    internal void ApplyBarColors() {
        BarManager.SuspendLayout = true;
        foreach (Bar Bar in BarManager.Bars) {
            // 被 Bar 托管的停靠容器的背景色
            Bar.BackColor = panelBackColor;

            // 这些都是 Bar 对于停靠容器相关底框的边框
            if (Bar.DockTabControl is not null) {
                // Bars that host a tab strip lose padding, rounded corners and docked border, and
                // every tab and tab panel background and border takes panelBackColor, so the tab
                // edges blend into the panel.
                Bar.DockTabControl.Padding = System.Windows.Forms.Padding.Empty;
                Bar.PaddingBottom = 0;
                Bar.PaddingLeft = 0;
                Bar.PaddingRight = 0;
                Bar.PaddingTop = 0;
                Bar.RoundCorners = false;
                Bar.DockedBorderStyle = eBorderType.None;
                Bar.SingleLineColor = panelBackColor;

                var TabColor = Bar.DockTabControl.ColorScheme;
                TabColor.TabBackground
                = TabColor.TabBackground2
                = TabColor.TabPanelBackground
                = TabColor.TabPanelBackground2
                = TabColor.TabBorder
                = TabColor.TabPanelBorder = panelBackColor;
                // Called after the scheme edits so the tab control picks up the new colors.
                Bar.DockTabControl.RefreshColorScheme();
            }

            // Only the first DockContainerItem of each bar is looked at, and only if its control
            // is a PanelDockContainer; its bar, dock site, panel, auto-hide and caption
            // backgrounds all get panelBackColor.
            if (EnumerableExtensions.OfType<DockContainerItem>(Bar.Items).FirstOrDefault() is DockContainerItem DCI && DCI.Control is PanelDockContainer PanelDockContainer)
            {
                PanelDockContainer.ColorScheme.BarBackground
                = PanelDockContainer.ColorScheme.BarBackground2
                = PanelDockContainer.ColorScheme.DockSiteBackColor
                = PanelDockContainer.ColorScheme.DockSiteBackColor2
                = PanelDockContainer.ColorScheme.PanelBackground
                = PanelDockContainer.ColorScheme.PanelBackground2
                = PanelDockContainer.ColorScheme.AutoHidePanelBackground
                = PanelDockContainer.ColorScheme.AutoHidePanelBackground2
                = PanelDockContainer.ColorScheme.BarCaptionBackground
                = PanelDockContainer.ColorScheme.BarCaptionBackground2 = panelBackColor;
            }
        }
        ApplyDockPanelColors();
        BarManager.SuspendLayout = false;
    }
    /// <summary>
    /// Also called from ApplyBarColors while bar layout is suspended. Both gradient colors get the
    /// same value for a flat background, and the tips panel takes the same color so an empty tips
    /// area matches it.
    /// </summary>
    internal void ApplyDockPanelColors() {
        // 停靠面板适配背景色
        DockPanel.Padding = System.Windows.Forms.Padding.Empty;
        DockPanel.Style.BackColor1.Color = panelBackColor;
        DockPanel.Style.BackColor2.Color = panelBackColor;
        DockPanel.Style.BorderWidth = 0; // 消除边框

        // 消除空 Tips 的墨色残影
        tipsPanel.BackColor = panelBackColor;
        var ColorScheme = DockPanel.ColorScheme;
        ColorScheme.BarDockedBorder
        = ColorScheme.BarPopupBackground
        = ColorScheme.BarPopupBorder
        = ColorScheme.BarStripeColor
        = ColorScheme.ItemBackground
        = ColorScheme.PanelBorder
        = ColorScheme.PanelBackground
        = ColorScheme.PanelBackground2 = panelBackColor;
    }
    #endregion

    /// <summary>
    /// Pass clear when rebuilding; otherwise the new groups and items are added next to the
    /// existing ones.
    /// </summary>
    internal void BuildStyleGallery(bool clear = false) {
        if (clear) {
            // 重建前清空
            styleGallery.SubItems.Clear();
            styleGallery.GalleryGroups.Clear();
            styleGallery.PopupGalleryItems.Clear();
        }

        // GroupBy keeps groups in the order their keys first appear in LocaleEntry.Entries, and
        // that order becomes each group's DisplayOrder.
        var groups = LocaleEntry.Entries.GroupBy(x => x.GroupName);

        var itemIndex = 0;
        // globalItemIndex starts at -1 and is bumped before use, so it numbers items from 0 across
        // all groups. With groups of 2 and 3 items the tags run 0, 1 and then 2, 3, 4. This tag is
        // the style index written to FormatIndex on click.
        var globalItemIndex = -1;
        var maxItemsPerRow = 3;
        var groupIndex = -1;

        foreach (var group in groups) {
            groupIndex++;
            var groupItems = group.ToList();
            var itemCount = groupItems.Count;
            var galleryGroup = new GalleryGroup {
                Name = $"组{groupIndex}",
                Text = $"{group.Key}",
                DisplayOrder = groupIndex
            };

            itemIndex = 0;
            styleGallery.GalleryGroups.Add(galleryGroup);

            for (int i = 0; i < groupItems.Count; i++) {
                itemIndex++;
                globalItemIndex++;

                if (itemIndex > maxItemsPerRow) {
                    itemIndex = 1;
                }

                // Name joins the group index with the 0-based position inside the group (组1_0 is
                // the first item of the second group), while Tag holds the global index; the icon
                // is rendered at 24 pixels for the button and 48 for the tooltip.
                var itemShape = new ButtonItem {
                    Image = LocaleEntry.RenderIconGrid(groupItems[i].Source.EntryValue, 24),
                    OptionGroup = "a",
                    Tag = globalItemIndex,
                    Name = $"组{groupIndex}_{i}",
                    AutoCheckOnClick = true
                };
                tooltipManager.SetSuperTooltip(itemShape, new SuperTooltipInfo($"{groupItems[i].DisplayName}", "", "", LocaleEntry.RenderIconGrid(groupItems[i].Source.EntryValue, 48), null, eTooltipColor.System));

                // Same logic as GalleryItem_Click. The tag is read as an int with 0 as fallback.
                // The session config and pages change only when an active view exists and the
                // index actually differs, and the item is checked in either case.
                itemShape.Click += (c, e) => {
                    if (c is not ButtonItem clickedItem)
                        return;

                    int styleIndex = ValueConversions.ToIntFromNumeric(clickedItem.Tag, 0);

                    if (HasActiveView) {
                        if (ActiveView.Session.Config.FormatIndex != styleIndex) {
                            ActiveView.Session.Config.FormatIndex = styleIndex;
                            ApplyStyleToPages(ActiveView.Session.Config.ValueFormat, ActiveView.Session.Config.TrendScale);
                        }
                    }
                    SelectGalleryItem(styleIndex);
                };
                // Hovering any item opens the preview over the gallery ribbon bar's screen
                // rectangle, the same call ShowGalleryPreview makes.
                itemShape.MouseEnter += (c, e) => { DocumentPreviewForm.ShowAt("is", new Rectangle(galleryRibbonBar.PointToScreen(new Point(0, 0)), galleryRibbonBar.Size), Gear.None); };
                styleGallery.SubItems.Add(itemShape);

                styleGallery.SetGalleryGroup(itemShape, galleryGroup);
            }
        }

        // The settings entry goes only into the popup list, not into SubItems, so it has no style
        // tag and FindGalleryItem never walks over it.
        var settingsItem = new ButtonItem { Text = "属性与样式设置", };
        tooltipManager.SetSuperTooltip(settingsItem, new SuperTooltipInfo(string.Empty, "", string.Empty, null, null, eTooltipColor.System));
        settingsItem.Click += (sender, e) => { DateTimeHelper.ShowSimpleDialog(); };
        styleGallery.PopupGalleryItems.Add(settingsItem);
    }

    internal void RefreshAllViews() {
        foreach (var dockItem in ViewPairs) {
            // Reloads the first view of every pair with the same arguments the change handlers
            // pass to Reload.
            dockItem.Item1.Reload(true, false);
        }
    }

    private void ShowGalleryPreview(object c, EventArgs e) {
        DocumentPreviewForm.ShowAt("is", new Rectangle(galleryRibbonBar.PointToScreen(new Point(0, 0)), galleryRibbonBar.Size), Gear.None);
    }
    private void GalleryItem_Click(object c, EventArgs e) {
        if (c is not ButtonItem clickedItem)
            return;
        int styleIndex = ValueConversions.ToIntFromNumeric(clickedItem.Tag, 0);
        if (HasActiveView) {
            if (ActiveView.Session.Config.FormatIndex != styleIndex) {
                ActiveView.Session.Config.FormatIndex = styleIndex;
                ApplyStyleToPages(ActiveView.Session.Config.ValueFormat, ActiveView.Session.Config.TrendScale);
            }
        }
        SelectGalleryItem(styleIndex);
    }

    private void SimpleDialogButton_Click(object sender, EventArgs e) {
        DateTimeHelper.ShowSimpleDialog();
    }

    private void AboutButton_Click(object c, EventArgs e) {
        BrandingText.Show(HttpStatus.ResetContent, "", "聪明的你已连续摸鱼一天，从今天起摸鱼可获添加一个“摸鱼专用”分组。", null, "", null, AccessMask.All);
    }
    // 胶水代码——用于联动功能区

    /// <summary>
    /// 在活跃功能区选中指定的功能块。
    /// </summary>
    /// <param name="id"></param>
    private void SelectGalleryItem(int id) {
        // 在功能区选中指定的功能块
        ButtonItem buttonItem_Result = FindGalleryItem(id); if (buttonItem_Result == null)
            return;
        // FindGalleryItem falls back to the first gallery item when no tag matches, so an unknown
        // index checks that item. Null only comes back when that first item is not a ButtonItem.
        // The found item is then scrolled into view.
        buttonItem_Result.Checked = true;
        styleGallery.EnsureVisible(buttonItem_Result);
    }

    /// <summary>
    /// 根据功能区指定的功能块 ID 来检索功能块。
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    private ButtonItem FindGalleryItem(int id)
    {
        // 根据 ID 检索
        foreach (BaseItem _Item in styleGallery.SubItems)
            if (ValueConversions.ToIntFromNumeric(_Item.Tag, 0) == id)
                return (ButtonItem)_Item;

        // 检索失败则返回顶层节点
        return styleGallery.SubItems[0] as ButtonItem;
    }

    public static void HandleGalleryMouseWheel(object IntPtr, WindowMessageArgs args) {
        // Runs as a static message hook, so it acts on Current, and only while global listening is
        // on and that form is the active one.
        if (!ViewHost.IsGlobalListening || Current != Form.ActiveForm)
            return;

        // 0x20A is the Win32 WM_MOUSEWHEEL message number.
        const int WM_MOUSEWHEEL = 0x20A;

        if (args.Message.Msg == WM_MOUSEWHEEL) {
            var ribbonBar = Current.galleryRibbonBar;
            var GalleryContainer = Current.styleGallery;
            // The gallery's display rectangle is mapped to screen coordinates through the ribbon
            // bar, and the wheel is taken only when the mouse is inside it.
            if (ribbonBar.RectangleToScreen(GalleryContainer.DisplayRectangle).Contains(Control.MousePosition)) {
                // 从消息参数中获取滚轮转动的增量
                int delta = WheelHelper.GetDelta(args.Message.WParam);
                // A delta of -1 leaves the message unhandled so it passes on. Negative deltas
                // scroll down, and every other value, zero included, scrolls up.
                if (delta == -1) {
                    return;
                } else if (delta < 0) {
                    // 向下滚动
                    GalleryContainer.ScrollDown();
                } else {
                    // 向上滚动
                    GalleryContainer.ScrollUp();
                }
                args.Handled = true; // 设置消息已处理，阻止基类进一步处理
            }
        }
    }


    private void TipsPanel_Changed(object c, EventArgs e) {
    }

    #region 会话区 Start

    /// <summary>
    /// The changed entries are applied to the active session's sources. The view is then reloaded
    /// and the session bar caption updated before the tabs are rebuilt from the new sources.
    /// </summary>
    private void OnEntriesChanged(object c, IEnumerable<DiaryEntry> e) {
        ActiveView.Session.Sources.SymmetricExceptWith(e);

        // 反应到界面
        ActiveView.Reload(true, false);

        // 刷新标题
        sessionBar.CaptionItem.Text = ActiveView.Session.DisplayName;

        // An empty placeholder item is added when the preset menu has no items.
        if (presetMenu.SubItems.Count == 0) {
            presetMenu.SubItems.Add(new ButtonItem(string.Empty));
        }

        RebuildEntryTabs(null, null, false);
    }

    internal void RebuildEntryTabs(ExportableView _SessionRecord = null, DateTimeRange? _ResultElementType = null, bool Recreate = false) {
        // A null view argument means the active view.
        _SessionRecord ??= ActiveView;
        var param = _SessionRecord.Session;

        ItemList<DiaryEntry> _Sample;

        // A profile grid gets a single tab: the selected profile's entry, or the first source when
        // that id finds nothing.
        if (_SessionRecord is ProfileGridPanel profilePanel)
        {
            _Sample = new() {
                DiaryEntry.All[profilePanel.SelectedProfileId] ?? param.Sources[0]
            };
        } else {
            _Sample = param.Sources;
        }

        // Entries are ordered by name, so tab order does not depend on the order of the sources.
        DiaryEntry[] _Shape = [.. _Sample.OrderBy(x => x.Name)];

        bool CanSAF = false;
        SuperTabItem firstTab = null;
        DateRangeChart chart = null;

        // Loops at most twice. A rebuild sets CanSAF, and continue then ends the loop; finding a
        // reusable chart ends it too; otherwise Recreate is set and the second pass rebuilds.
        while (!CanSAF && chart == null)
        {
            // 检查重建的必要性
            if (Recreate || entryTabControl.Tabs.Count == 0 || _Shape.Length > 1 || entryTabControl.Tabs.Count != _Shape.Length)
            {
                // Redraw and tab-strip updates suspended in this branch are resumed at the end of
                // the method only when CanSAF is true, so the two sides must stay paired.
                CanSAF = true;

                // 暂停批量绘制
                RedrawHelper.Suspend(entryTabControl, false);
                ((ItemControl)entryTabControl.TabStrip).BeginUpdate();

                entryTabControl.Tabs.Clear();

                EnumerableExtensions2.ForEach(_Shape, a_shape => {
                    // Each tab is tagged with the entry's Id2, which the reuse path compares
                    // later. Its panel gets a fixed light blue background, and both panel and
                    // module have layout suspended while Dock and Padding are set.
                    var a_tab = entryTabControl.CreateTab(a_shape.Name);
                    a_tab.Tag = a_shape.Id2;

                    var a_pnl = a_tab.AttachedControl;
                    RedrawHelper.Suspend(a_pnl, false);
                    a_pnl.BackColor = Color.FromArgb(192, 216, 241);

                    a_pnl.SuspendLayout();

                    var client = new ModulePanel(a_shape, ActiveView.Session);
                    client.SuspendLayout();

                    client.Dock = DockStyle.Fill;

                    a_pnl.Padding = System.Windows.Forms.Padding.Empty;
                    // 后绑定确保代码绘制的效率
                    a_pnl.Controls.Add(client);

                    client.ResumeLayout(false);
                    a_pnl.ResumeLayout(false);

                    // System entries get one icon and all other categories another.
                    a_tab.Image = a_shape.Category == AppointmentType.System ? ImageResources2.Image41 : ImageResources2.Image30;
                    a_tab.Tag = a_shape.Id2;

                    RedrawHelper.Resume(a_pnl, false, false, false);
                });
                continue;
            }

            // 否则复用第一个页卡上的图表
            firstTab = entryTabControl.Tabs[0] as SuperTabItem;
            // The chart is reached through the first tab's first child ModulePanel and the
            // DataContext of its hosted control; any missing link sets Recreate so the next pass
            // rebuilds.
            if (firstTab?.AttachedControl is Control { Controls.Count: > 0 } a_pnl1
                && a_pnl1.Controls[0] is ModulePanel panel
                && panel.HostedControl?.DataContext is DateRangeChart found)
            {
                chart = found;
            } else {
                Recreate = true;
            }
        }

        // Reuse path: the single existing tab and its chart are pointed at the single entry.
        if (!CanSAF)
        {
            // 修改绑定数据
            var first = _Shape[0];
            // When the tab already shows this entry, nothing changes, and the method returns
            // before selecting a tab.
            if (firstTab.Tag is int id && id == first.Id2)
                return;

            // DeferRefresh batches the chart property changes below until the using block ends.
            using (chart.DeferRefresh()) {
                chart.Item = first;
                if (_ResultElementType.HasValue) {
                    chart.SelectedDate = _ResultElementType.Value.Start;
                }
                // The given range is used unless it is missing or empty, in which case the
                // session's Anchor is used.
                chart.VisibleRange = !_ResultElementType.HasValue || _ResultElementType.Value.IsEmpty ? param.Anchor : _ResultElementType.Value;
                chart.DataSource = param.Targets;
                chart.Style = param.Config.ValueFormat;
            }

            firstTab.Text = first.Name;
            firstTab.Tag = first.Id2;

            firstTab.Image = first.Category == AppointmentType.System ? ImageResources2.Image41 : ImageResources2.Image30;
        }

        // 自动选中第一个页卡
        if (entryTabControl.Tabs.Count > 0) entryTabControl.SelectedTabIndex = 0;

        // Closes the suspension opened by the rebuild, after the first tab has been selected.
        if (CanSAF) {
            // 启用批量绘制
            ((ItemControl)entryTabControl.TabStrip).EndUpdate();
            RedrawHelper.Resume(entryTabControl, true, true, false);
        }
    }

    /// <summary>
    /// Builds one tab the same way as the rebuild loop, but appends it without clearing the tabs
    /// and without suspending the tab control.
    /// </summary>
    private void AddEntryTab(DiaryEntry _Sample) {
        var a_tab = entryTabControl.CreateTab(_Sample.Name);
        a_tab.Tag = _Sample.Id2;

        var a_pnl = a_tab.AttachedControl;
        RedrawHelper.Suspend(a_pnl, false);

        a_pnl.BackColor = Color.FromArgb(192, 216, 241);

        a_pnl.SuspendLayout();

        var client = new ModulePanel(_Sample, ActiveView.Session);
        client.SuspendLayout();

        client.Dock = DockStyle.Fill;

        a_pnl.Padding = System.Windows.Forms.Padding.Empty;

        // 后绑定确保代码绘制的效率
        a_pnl.Controls.Add(client);

        client.ResumeLayout(false);
        a_pnl.ResumeLayout(false);

        a_tab.Image = _Sample.Category == AppointmentType.System ? ImageResources2.Image41 : ImageResources2.Image30;
        a_tab.Tag = _Sample.Id2;

        RedrawHelper.Resume(a_pnl, false, false, false);
    }

    private void RefreshAllCharts(ItemList<Cycle2> _Samples)
    {
        // 刷新全部图表
        ForEachChartPage(new Action<ChartPageHost>(page => {
            page.Refresh();
        }));
    }
    private void ApplyStyleToPages(LocaleEntry style, Slot slot)
    {
        // The style and slot are packed into an ItemStyleApplier whose ApplyStyle becomes the
        // per-page action; the range and date helpers below follow the same pattern.
        var applier = new ItemStyleApplier { Style = style, Slot = slot };
        ForEachChartPage(new Action<ChartPageHost>(applier.ApplyStyle));
    }

    private void SetSelectedDate(DateTime _DateBindDataTime)
    {
        // The date is copied into a local that the lambda captures and assigns to each page.
        DateTime Arg = _DateBindDataTime;
        ForEachChartPage(new Action<ChartPageHost>(page => {
            page.SelectedDate = Arg;
        }));
    }
    private void ApplyRangeToPages(DateTimeRange _ResultElementType)
    {
        var setter = new ItemTextSetter { Range = _ResultElementType };
        ForEachChartPage(new Action<ChartPageHost>(setter.ApplyTextColor));
    }
    private void ApplyDateRangeToPages(DateTime _DateBindDataTime, DateTimeRange _ResultElementType)
    {
        var closure = new DateModeClosure { Date = _DateBindDataTime, Range = _ResultElementType };
        ForEachChartPage(new Action<ChartPageHost>(closure.ApplyLayout));
    }
    private void ForEachChartPage(Action<ChartPageHost> _Action)
    {
        // Skips a tab without a word if it is not a SuperTabItem, has no child, has a first child
        // that is not a ModulePanel, or has a hosted control whose DataContext is not a
        // ChartPageHost. The action therefore only ever sees chart pages.
        for (var i = 0; i < entryTabControl.Tabs.Count; i++)
        {
            if (entryTabControl.Tabs[i] is SuperTabItem _Tab)
            {
                if (_Tab.AttachedControl.Controls.Count == 0) continue;
                if (_Tab.AttachedControl.Controls[0] is ModulePanel panel)
                {
                    if (panel.HostedControl?.DataContext is ChartPageHost _BindData)
                    {
                        _Action(_BindData);
                    }
                }
            }
        }
    }
    private void OnActivitiesChanged(object sender, IEnumerable<Activity> activities)
    {
        // Activity changes go into the session's extras, and the view is reloaded only when it
        // reports IsLimited.
        ActiveView.Session.Extras.SymmetricExceptWith(activities);
        if (ActiveView.IsLimited) {
            ActiveView.Reload(true, false);
        }
    }

    private void OnCyclesChanged(object sender, IEnumerable<Cycle2> cycles)
    {
        // An empty change set returns before the session is touched.
        Cycle2[] selected = cycles.ToArray();
        if (selected.Length == 0)
            return;

        // 非旧版时排除受限的周期
        if (!ProductCatalog.ProductDefinitions.ProductFilters.IsLegacy)
        {
            IEnumerable<Cycle2> restricted = ProductCatalog.ProductDefinitions.ProductFilters.Entries;
            // Cycles whose Id2 appears among the restricted entries are dropped, with null items
            // keyed as -1. For example, selecting c1, c2 and c3 with c2 restricted leaves c1 and
            // c3 and marks the selection as changed.
            Cycle2[] allowed = EnumerableExtensions.ExceptBy<Cycle2, int>(selected, restricted, x => x?.Id2 ?? -1, null).ToArray();
            bool changed = allowed.Length != selected.Length;
            // If every selected cycle was restricted, the selection falls back to
            // Cycle2.Registry[1]; that case also counts as changed, since the original array was
            // not empty.
            selected = allowed.Length == 0 ? new[] { Cycle2.Registry[1] } : allowed;
            // On any drop, the picker is set to show what remains, and an access request for the
            // base rule is raised with this form as owner.
            if (changed) {
                cyclePicker.CheckedItems = selected;
                var options = default(AccessOptions);
                options.Owner = this;
                AccessChecker.Request(ProductCatalog.ProductDefinitions.BaseRule, Priority.High, options);
            }
        }

        // The filtered cycles are applied to the session targets, then the view reloads and every
        // chart page refreshes.
        ActiveView.Session.Targets.SymmetricExceptWith(selected);
        ActiveView.Reload(true, false);

        RefreshAllCharts(ActiveView.Session.Targets);
    }
    #endregion
}
