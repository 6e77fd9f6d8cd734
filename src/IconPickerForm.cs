/*
 * Shows every entry in DiaryEntry.Instances as an image button inside itemPanel, grouped and
 * sorted according to the View and Sort menu buttons, and keeps a selection of entry ids that it
 * reports through SelectionChanged. RebuildItemGroups recreates all buttons unchecked, so callers
 * follow it with ApplySelection or ReloadSelection to check the selected buttons again. A
 * right-click stores the clicked button in contextItemId and contextItemButton, and every
 * context-menu handler (edit, set default, delete, category, flag, icon or file thumbnail) acts on
 * that stored item. The search box finds the next button whose text contains the query and keeps
 * its history in an app-settings list.
 */
using Infragistics.Win;

internal partial class IconPickerForm : ActivatableView
{

    public IconPickerForm()
    {
        // The search history list is read from the app settings once here. AddSearchHistory
        // appends to this same reference and then saves settings.
        searchHistory = global::AppSettings2.AppSettings.NamedLists[Strings.Lookup("")];
        // contextItemId starts at -1 until the first right-click on an item button sets it from
        // that button's Tag.
        contextItemId = -1;
        // gda holds the selected ids in selection order and is what SelectedIds returns; it is
        // also the count used for the quota check and the last-item rule in ToggleItem.
        gda = new global::System.Collections.Generic.List<int>();
        // gdb is the list ApplySelection compares against each button's Tag to decide which
        // buttons are checked.
        gdb = new global::System.Collections.Generic.List<int>();
        // The loading guard stays active until Restore in the finally block. While it is active,
        // SearchBox_TextChanged returns early, so setting the search text from history during
        // construction does not start a search.
        global::SlotPair<global::ControlStateStore> guard = global::LifecycleGuard.BeginLoading<IconPickerForm>(this, default(bool?));
        try
        {
            InitializeComponent();
            SuspendLayout();
            captionLabel.Text = Strings.Lookup("");
            searchBoxHostItem.Control = searchBox;
            // This one setting controls whether the zodiac grouping option is available here,
            // whether it may be restored below, and, in RenderItemImage, whether a zodiac icon is
            // drawn on each item.
            var state = global::AppSettings2.AppSettings.aidv;
            groupByZodiacSignButton.Visible = state;
            // Saved view options are applied only when window elements are saved. Otherwise the
            // defaults checked in InitializeComponent stay in effect (group by category, sort by
            // title, ascending).
            if (global::AppSettings2.AppSettings.opSaveWindowElements)
            {
                // Zodiac grouping is restored only when the zodiac option is also enabled. This
                // keeps a hidden option from being left checked; any other stored value falls back
                // to grouping by category.
                if (global::AppSettings2.AppSettings.aifa == (global::Channel2)3)
                    groupByTypeButton.Checked = true;
                else if (global::AppSettings2.AppSettings.aifa == (global::Channel2)2 & state)
                    groupByZodiacSignButton.Checked = true;
                else
                    groupByCategoryButton.Checked = true;
                if (global::AppSettings2.AppSettings.aiey == (global::RunPhase)3)
                    sortByDateButton.Checked = true;
                else if (global::AppSettings2.AppSettings.aiey == (global::RunPhase)2)
                    sortByKeyButton.Checked = true;
                else
                    sortByTitleButton.Checked = true;
                if (global::AppSettings2.AppSettings.aiez == (global::KeyGlyph)(-1))
                    descendingButton.Checked = true;
                else
                    ascendingButton.Checked = true;
            }
            // These calls must run after the checked states above are set, because
            // RebuildItemGroups reads the group and sort buttons to decide the layout.
            BuildIconGallery();
            UpdateVisibility();
            RebuildItemGroups();
            LoadSearchHistory();
            ResumeLayout();
        }
        finally
        {
            guard.Restore();
        }
    }

    /// <summary>
    /// Raised at the end of every ToggleItem call with the current SelectedItems. It is not raised
    /// by ApplySelection or by the SelectedIds setter.
    /// </summary>
    internal event global::System.EventHandler<global::System.Collections.Generic.IEnumerable<global::DiaryEntry>> SelectionChanged;

    internal global::System.Collections.Generic.IEnumerable<global::DiaryEntry> SelectedItems
    {
        get
        {
            // SelectedIds is evaluated immediately, so the ids are a copy taken at call time. The
            // DiaryEntry.Instances lookup is deferred until the caller enumerates the result.
            return global::System.Linq.Enumerable.Select(SelectedIds, id => global::DiaryEntry.Instances[id]);
        }
    }

    internal int[] SelectedIds
    {
        get
        {
            // Copies gda into a new array so callers cannot change the selection list. When
            // nothing is selected, the getter returns a one-element array holding 0 rather than an
            // empty array.
            if (gda.Count > 0)
            {
                var num = new int[gda.Count];
                var num2 = 0;
                var num3 = gda.Count - 1;
                for (var i = num2; i <= num3; ++i)
                    num[i] = gda[i];
                return num;
            }
            return new int[1];
        }
        set
        {
            // Replaces both lists. gda receives the given ids unchanged, while gdb receives each
            // entry's Id2 looked up through DiaryEntry.Instances, so every value must be a key
            // present in Instances.
            gda.Clear();
            gdb.Clear();
            var num2 = 0;
            var num3 = value.Length - 1;
            for (var i = num2; i <= num3; ++i)
            {
                gda.Add(value[i]);
                gdb.Add(global::DiaryEntry.Instances[value[i]].Id2);
            }
        }
    }

    private void IconMenuItem_Click(object sender, global::System.EventArgs e)
    {
        // The gallery button's Tag holds the .ico file path set in BuildIconGallery. The icon is
        // reopened at 48x48 and becomes the thumbnail of the item that was right-clicked.
        SetThumbnail(contextItemButton, global::DiaryEntry.Instances[contextItemId], new global::System.Drawing.Icon(((global::DevComponents.DotNetBar.BaseItem)((global::DevComponents.DotNetBar.ButtonItem)sender)).Tag.ToString(), global::BitmapLoader.Size48x48).ToBitmap());
    }

    private void SetThumbnail(global::DevComponents.DotNetBar.ButtonItem button, global::DiaryEntry entry, global::System.Drawing.Bitmap bitmap)
    {
        // The button image is rendered from the entry, so the thumbnail must be set first. The
        // tooltip comes after because ApplyTooltip reuses button.Image as the tooltip picture.
        entry.Thumbnail = bitmap;
        button.Image = RenderItemImage(entry);
        ApplyTooltip(button, entry);
    }

    private void ClearThumbnail(global::DevComponents.DotNetBar.ButtonItem button, global::DiaryEntry entry)
    {
        // Clearing the thumbnail makes RenderItemImage fall back to the placeholder image.
        entry.Thumbnail = null;
        button.Image = RenderItemImage(entry);
        ApplyTooltip(button, entry);
    }

    private void ClearSelectedThumbnail()
    {
        ClearThumbnail(contextItemButton, global::DiaryEntry.Instances[contextItemId]);
    }

    private void ItemButton_DoubleClick(object sender, global::System.EventArgs e)
    {
        global::DateTimeHelper.ShowItemDialog((int)((global::DevComponents.DotNetBar.BaseItem)((global::DevComponents.DotNetBar.ButtonItem)sender)).Tag);
    }

    private void ToggleItem(global::DevComponents.DotNetBar.ButtonItem button)
    {
        // Ctrl+click edits a multi-selection. A plain click (the else branch) replaces the whole
        // selection with this one button.
        if ((global::System.Windows.Forms.Control.ModifierKeys & global::System.Windows.Forms.Keys.Control) == global::System.Windows.Forms.Keys.Control)
        {
            // Multi-selection changes are refused with a message while the active view cannot
            // save. The early return also skips the SelectionChanged event.
            if (!global::MainForm.Instance.ActiveView.IsSaveEnabled)
            {
                global::MessageBox.ShowMessage(global::MainForm.Instance, new global::MessageOptions(Strings.Lookup(""), Strings.Lookup(""), (global::MessageIcon)1, (global::MessageButtons)1, null), default(global::DialogButtonInfo), default(global::MessageFlags));
                return;
            }
            // The only checked item cannot be unchecked by Ctrl+click. With one item selected,
            // Ctrl+clicking it does nothing, but SelectionChanged still fires.
            if (gda.Count > 1 || !button.Checked)
            {
                // The assignment flips the check state, and the condition tests the new state:
                // true means the button was just selected.
                if (button.Checked = !button.Checked)
                {
                    // Adding one more item is allowed only if the access check accepts gda.Count +
                    // 1 against the quota setting. If it refuses, the button is unchecked again
                    // and the lists stay unchanged.
                    if (global::AccessChecker.ofq<int>(global::ProductCatalog.ProductDefinitions.QuotaSetting, gda.Count + 1, out var item, (global::Priority)1, default(global::AccessOptions), null, true))
                    {
                        gda.Add((int)((global::DevComponents.DotNetBar.BaseItem)button).Tag);
                        gdb.Add((int)((global::DevComponents.DotNetBar.BaseItem)button).Tag);
                    }
                    else
                        button.Checked = false;
                }
                else
                {
                    gda.Remove((int)((global::DevComponents.DotNetBar.BaseItem)button).Tag);
                    gdb.Remove((int)((global::DevComponents.DotNetBar.BaseItem)button).Tag);
                }
            }
        }
        else
        {
            UncheckAll();
            gda.Clear();
            gdb.Clear();
            button.Checked = true;
            gda.Add((int)((global::DevComponents.DotNetBar.BaseItem)button).Tag);
            gdb.Add((int)((global::DevComponents.DotNetBar.BaseItem)button).Tag);
        }
        SelectionChanged?.Invoke(this, SelectedItems);
    }

    private void ItemButton_Click(object sender, global::System.EventArgs e)
    {
        global::DevComponents.DotNetBar.ButtonItem buttonItem = (global::DevComponents.DotNetBar.ButtonItem)sender;
        ToggleItem(buttonItem);
    }

    private void UncheckAll()
    {
        // Only buttons inside ItemContainer rows are unchecked. Group header labels sit directly
        // in itemPanel.Items and are skipped.
        var dotNetBarManagerItems = itemPanel.Items;
        foreach (global::DevComponents.DotNetBar.BaseItem baseItem in dotNetBarManagerItems)
        {
            if (baseItem is global::DevComponents.DotNetBar.ItemContainer)
            {
                var num2 = 0;
                var num3 = baseItem.SubItems.Count - 1;
                for (var i = num2; i <= num3; ++i)
                {
                    if (baseItem.SubItems[i] is global::DevComponents.DotNetBar.ButtonItem buttonItem)
                        buttonItem.Checked = false;
                }
            }
        }
    }

    private void ItemButton_MouseDown(object sender, global::System.Windows.Forms.MouseEventArgs e)
    {
        if (e.Button == global::System.Windows.Forms.MouseButtons.Right)
        {
            var buttonItem = (global::DevComponents.DotNetBar.ButtonItem)sender;
            // The button and its Tag id are remembered for the context-menu handlers that run
            // after the menu closes.
            contextItemId = (int)buttonItem.Tag;
            contextItemButton = buttonItem;
            buttonItem.Focus();
            // The menu opens at the button's bottom-left corner, converted from itemPanel
            // coordinates to screen coordinates.
            itemContextMenu.Popup(itemPanel.PointToScreen(new global::System.Drawing.Point(buttonItem.DisplayRectangle.X, buttonItem.DisplayRectangle.Y + buttonItem.DisplayRectangle.Height)));
        }
    }

    internal void BuildIconGallery()
    {
        global::FileEntry[] array;
        // Before clearing, the Click handler is removed from each old gallery button so discarded
        // buttons do not stay subscribed to IconMenuItem_Click.
        if (iconGalleryContainer.SubItems.Count > 0)
        {
            var dotNetBarManagerItems = iconGalleryContainer.SubItems;
            foreach (global::DevComponents.DotNetBar.BaseItem baseItem in dotNetBarManagerItems)
            {
                if (baseItem is global::DevComponents.DotNetBar.ItemContainer)
                {
                    var dotNetBarManagerItems2 = baseItem.SubItems;
                    foreach (global::DevComponents.DotNetBar.BaseItem baseItem2 in dotNetBarManagerItems2)
                    {
                        if (baseItem2 is global::DevComponents.DotNetBar.ButtonItem)
                            baseItem2.Click -= IconMenuItem_Click;
                    }
                    baseItem.SubItems.Clear();
                }
            }
            iconGalleryContainer.SubItems.Clear();
        }
        // Collects the .ico files in a subfolder of the resources folder. The array order decides
        // gallery order.
        array = global::System.Linq.Enumerable.ToArray(global::FileAccessHelper.EnumerateEntries<global::CatalogSource, global::FileSystemEntry, global::PhysicalDirectory, global::FileEntry>(new global::PhysicalDirectory(global::FsPath.JoinStringPart(global::AppSettings2.Directories.ResourcesFolder.EntryValue, Strings.Lookup("")), false), global::FileType.ico, (global::Pattern)0u));
        int column = 0;
        const int itemsPerRow = 4;
        for (int num5 = 0, num6 = array.Length - 1; num5 <= num6; num5++)
        {
            var fileEntry = array[num5];
            // column cycles 1, 2, 3, 4, 1 … and a new horizontal row starts whenever it returns to
            // 1. For example, 10 icons give rows of 4, 4 and 2. Each button is added to the last
            // row created.
            column++;
            if (column > itemsPerRow)
                column = 1;
            if (column == 1)
            {
                var itemContainer = new global::DevComponents.DotNetBar.ItemContainer
                {
                    LayoutOrientation = global::DevComponents.DotNetBar.eOrientation.Horizontal
                };
                iconGalleryContainer.SubItems.Add(itemContainer);
            }

            var buttonItem = new global::DevComponents.DotNetBar.ButtonItem
            {
                // The button shows the icon at 24x24, and the tooltip below opens the same file
                // again at 48x48. The path is stored in Tag for IconMenuItem_Click.
                Image = new global::System.Drawing.Icon(fileEntry.PathText, global::BitmapLoader.Size24x24).ToBitmap()
            };
            buttonItem.Tag = fileEntry.PathText;
            superTooltip.SetSuperTooltip(buttonItem, new global::DevComponents.DotNetBar.SuperTooltipInfo(Strings.Lookup("") + global::StringExtensions.Capitalize(fileEntry.NameWithoutExtension, (global::Pip)1, false, null) + Strings.Lookup(""), "", "", new global::System.Drawing.Icon(fileEntry.PathText, global::BitmapLoader.Size48x48).ToBitmap(), null, global::DevComponents.DotNetBar.eTooltipColor.DarkTourquaise));
            buttonItem.Click += IconMenuItem_Click;
            iconGalleryContainer.SubItems[iconGalleryContainer.SubItems.Count - 1].SubItems.Add(buttonItem);
        }
    }

    internal void UpdateVisibility()
    {
        groupByZodiacSignButton.Visible = global::AppSettings2.AppSettings.aidv;
    }

    internal void ReloadSelection()
    {
        // Reselects whatever source ids the active view's session currently holds.
        ApplySelection(global::System.Linq.Enumerable.ToArray(global::MainForm.Instance.ActiveView.Session.SourceIds));
    }

    internal void RebuildItemGroups()
    {
        var doingTips = global::AppSettings2.AppSettings.TipsDataTipsEnabled;
        // The search position is reset because the buttons are about to be recreated, so the old
        // counted position would point at a different button.
        searchPosition = 0;
        var showAll = global::AppSettings2.AppSettings.aidz;
        var groups = new global::System.Collections.Generic.List<global::ImageGroup<global::DiaryEntry>>();
        global::System.Collections.Generic.IComparer<global::ImageGroup<global::DiaryEntry>> comparerMainCategory = null;
        var dotNetBarManagerItems = itemPanel.Items;
        // Handlers are removed from every old item button before itemPanel is cleared, so
        // discarded buttons do not keep this form's handlers attached.
        foreach (global::DevComponents.DotNetBar.BaseItem baseItem in dotNetBarManagerItems)
        {
            if (baseItem is global::DevComponents.DotNetBar.ItemContainer)
            {
                var num2 = 0;
                var num3 = baseItem.SubItems.Count - 1;
                for (var i = num2; i <= num3; ++i)
                {
                    var baseItem2 = baseItem.SubItems[i];
                    if (baseItem2 is global::DevComponents.DotNetBar.ButtonItem)
                    {
                        ((global::DevComponents.DotNetBar.ButtonItem)baseItem2).Click -= ItemButton_Click;
                        baseItem2.DoubleClick -= ItemButton_DoubleClick;
                        ((global::DevComponents.DotNetBar.ButtonItem)baseItem2).MouseDown -= ItemButton_MouseDown;
                    }
                }
            }
        }
        itemPanel.Items.Clear();
        if (groupByCategoryButton.Checked)
        {
            foreach (var keyValuePair in global::DiaryEntry.Instances)
            {
                // Entries whose Level is 1 appear only when the aidz setting is on. The same
                // filter is used by all three grouping modes.
                if (showAll || keyValuePair.Value.Level != 1)
                {
                    var entry = keyValuePair.Value;
                    var group = new global::ImageGroup<global::DiaryEntry>("", entry.Level, null, null);
                    // Contains and IndexOf look for an existing group using ImageGroup's own
                    // equality, based on a probe built from the grouping key. The probe is kept as
                    // a new group only when no match exists; otherwise the entry joins the
                    // matching group.
                    if (!groups.Contains(group))
                    {
                        group.Items = new global::System.Collections.Generic.List<global::DiaryEntry>(1)
                        {
                            entry
                        };
                        group.Id = entry.Level;
                        if (entry.Level == 1)
                            group.Image = global::ImageResources2.Image33;
                        else
                            group.Image = global::ImageResources2.Image32;
                        try
                        {
                            // The group name comes from the TreeItem whose Id equals the level, or
                            // an empty string when none matches. If reading the tree items throws,
                            // a fixed lookup text is used instead.
                            group.Name = global::System.Linq.Enumerable.FirstOrDefault(global::TreeItem.GetAll(true), c => c.Id == entry.Level)?.Name ?? "";
                        }
                        catch
                        {
                            group.Name = Strings.Lookup("");
                        }
                        groups.Add(group);
                    }
                    else
                        groups[groups.IndexOf(group)].Items.Add(entry);
                }
            }

            // Groups with Id 1 always sort after every other group, and the rest sort by ordinal
            // name. For example, groups with Ids 3 "Beta", 1 "Alpha" and 2 "Gamma" sort to Beta,
            // Gamma, Alpha.
            comparerMainCategory = new global::DelegateComparer<global::ImageGroup<global::DiaryEntry>>((c, e) =>
            {
                if (c.Id != 1)
                {
                    if (e.Id != 1)
                    {
                        return global::System.String.CompareOrdinal(c.Name, e.Name);
                    }

                    return -1;
                }

                return 1;
            });
        }
        if (groupByZodiacSignButton.Checked)
        {
            foreach (var keyValuePair2 in global::DiaryEntry.Instances)
            {
                if (showAll || keyValuePair2.Value.Level != 1)
                {
                    var context = keyValuePair2.Value;
                    var group = new global::ImageGroup<global::DiaryEntry>("", (int)context.ZodiacSign.aixk, null, null);
                    if (!groups.Contains(group))
                    {
                        group.Items = new global::System.Collections.Generic.List<global::DiaryEntry>(1)
                        {
                            context
                        };
                        group.Id = context.ZodiacSign.aixk;
                        group.Image = global::BitmapLoader.GetIconBitmap(context.ZodiacSign, (global::FlagSet)1048592u, default(global::Switch?));
                        group.Name = context.ZodiacSign.SignName;
                        groups.Add(group);
                    }
                    else
                        groups[groups.IndexOf(group)].Items.Add(context);
                }
            }

            comparerMainCategory = new global::DelegateComparer<global::ImageGroup<global::DiaryEntry>>((c, e) =>
                {
                    // Zodiac groups sort by their numeric id, not by sign name.
                    return c.Id.CompareTo(e.Id);
                });
        }
        if (groupByTypeButton.Checked)
        {
            global::System.Drawing.Bitmap categoryImage = null;
            foreach (var keyValuePair3 in global::DiaryEntry.Instances)
            {
                if (showAll || keyValuePair3.Value.Level != 1)
                {
                    var context = keyValuePair3.Value;
                    var group = new global::ImageGroup<global::DiaryEntry>("", (int)context.Category, null, null);
                    if (!groups.Contains(group))
                    {
                        group.Items = new global::System.Collections.Generic.List<global::DiaryEntry>(1)
                        {
                            context
                        };
                        group.Id = (int)context.Category;
                        // Only two category values have an image. Any other value is passed to
                        // ArrayAccess.FailUnexpected.
                        switch (context.Category)
                        {
                            case (global::AppointmentType)1:
                                categoryImage = global::ImageResources2.Image41;
                                break;

                            case (global::AppointmentType)2:
                                categoryImage = global::ImageResources2.Image30;
                                break;

                            default:
                                global::ArrayAccess.FailUnexpected(context.Category);
                                break;
                        }

                        group.Image = categoryImage;
                        group.Name = global::StringExtensions.Capitalize(global::EnumAttributes.GetDisplayName(context.Category, null), (global::Pip)1, false, null);
                        groups.Add(group);
                    }
                    else
                        groups[groups.IndexOf(group)].Items.Add(context);
                }
            }

            comparerMainCategory = new global::DelegateComparer<global::ImageGroup<global::DiaryEntry>>((c, e) =>
            {
                // Type groups sort by ordinal comparison of their display names; null group names
                // are handled through the null-conditional access.
                return global::System.String.CompareOrdinal(c?.Name, e?.Name);
            });
        }
        if (comparerMainCategory != null)
        {
            // When descending is checked, both the group comparer and the item comparer are
            // replaced by the result of ComparisonHelpers.WrapComparer before sorting.
            if (descendingButton.Checked)
                comparerMainCategory = global::ComparisonHelpers.WrapComparer(comparerMainCategory);
            groups.Sort(comparerMainCategory);
        }
        global::System.Collections.Generic.IComparer<global::DiaryEntry> comparerSubCategory = null;
        if (sortByTitleButton.Checked)
        {
            comparerSubCategory = new global::DelegateComparer<global::DiaryEntry>((x, y) =>
                {
                    // Sorts by normalized title with an invariant-culture comparison and breaks
                    // ties with CompareKey. The key sort below uses the same two fields in the
                    // opposite priority.
                    var result = global::System.String.Compare(x?.NormalizedTitle, y?.NormalizedTitle, global::System.StringComparison.InvariantCulture);
                    return result == 0 ? global::System.String.Compare(x?.CompareKey, y?.CompareKey, global::System.StringComparison.InvariantCulture) : result;
                });
        }
        else if (sortByKeyButton.Checked)
        {
            comparerSubCategory = new global::DelegateComparer<global::DiaryEntry>((x, y) =>
                {
                    var result = global::System.String.Compare(x?.CompareKey, y?.CompareKey, global::System.StringComparison.InvariantCulture);
                    return result == 0 ? global::System.String.Compare(x?.NormalizedTitle, y?.NormalizedTitle, global::System.StringComparison.InvariantCulture) : result;
                });
        }
        else if (sortByDateButton.Checked)
        {
            comparerSubCategory = new global::DelegateComparer<global::DiaryEntry>((x, y) =>
                {
                    // The negated comparison puts the latest date first before any descending wrap
                    // is applied.
                    return -x.Date.CompareTo(y.Date);
                });
        }
        if (comparerSubCategory != null)
        {
            if (descendingButton.Checked)
                comparerSubCategory = global::ComparisonHelpers.WrapComparer(comparerSubCategory);
            for (int i = 0, loopTo = groups.Count - 1; i <= loopTo; i++)
                groups[i].Items.Sort(comparerSubCategory);
        }
        // Each group becomes a full-width header label followed by a wrapping horizontal row of
        // 85x90 item buttons. Both are added straight to itemPanel, and the other loops over items
        // rely on this shape.
        for (int j = 0, loopTo = groups.Count - 1; j <= loopTo; j++)
        {
            var group = groups[j];
            var itemContainer = new global::DevComponents.DotNetBar.ItemContainer
            {
                LayoutOrientation = global::DevComponents.DotNetBar.eOrientation.Horizontal,
                ResizeItemsToFit = true,
                MultiLine = true,
                ItemSpacing = 10
            };
            var labelItem = new global::DevComponents.DotNetBar.LabelItem
            {
                PaddingBottom = 3,
                PaddingLeft = 0,
                PaddingRight = 0,
                PaddingTop = 3,
                Image = group.Image,
                SingleLineColor = global::System.Drawing.Color.FromArgb(225, 225, 225),
                ForeColor = global::System.Drawing.Color.FromArgb(0, 15, 99),
                BackColor = global::System.Drawing.Color.FromArgb(236, 236, 236),
                BorderType = global::DevComponents.DotNetBar.eBorderType.SingleLine,
                Text = group.Name,
                Stretch = true
            };
            itemPanel.Items.Add(labelItem);
            for (int k = 0, loopTo2 = group.Items.Count - 1; k <= loopTo2; k++)
            {
                var buttonItem = new global::DevComponents.DotNetBar.ButtonItem();
                var context = group.Items[k];
                buttonItem.Name = Strings.Lookup("") + context.Id2.ToString();
                // Tag holds the entry's Id2. ApplySelection, FindNext's callers, delete and the
                // context menu all read the button's id from here.
                buttonItem.Tag = context.Id2;
                buttonItem.Image = RenderItemImage(context);
                var titlePair = context.GetTitlePair();
                var c = titlePair.Item1;
                var c2 = titlePair.Item2;
                // The two parts of the title pair are shown on separate lines below the image.
                buttonItem.Text = c + "\r\n" + c2;
                buttonItem.ImagePosition = global::DevComponents.DotNetBar.eImagePosition.Top;
                buttonItem.ButtonStyle = global::DevComponents.DotNetBar.eButtonStyle.ImageAndText;
                buttonItem.Size = new global::System.Drawing.Size(85, 90);
                buttonItem.AutoExpandOnClick = false;
                // Item tooltips are attached only when data tips are enabled in the settings.
                if (doingTips)
                    ApplyTooltip(buttonItem, context);
                buttonItem.Click += ItemButton_Click;
                buttonItem.DoubleClick += ItemButton_DoubleClick;
                buttonItem.MouseDown += ItemButton_MouseDown;
                itemContainer.SubItems.Add(buttonItem);
            }
            itemPanel.Items.Add(itemContainer);
        }
    }

    private void ApplyTooltip(global::DevComponents.DotNetBar.ButtonItem button, global::DiaryEntry entry)
    {
        // Uses the button's current image, so callers must set button.Image before calling this.
        superTooltip.SetSuperTooltip(button, new global::DevComponents.DotNetBar.SuperTooltipInfo(entry.Name, Strings.Lookup(""), entry.BulletText, button.Image, null, global::DevComponents.DotNetBar.eTooltipColor.DarkTourquaise));
    }

    private static global::System.Drawing.Image FrameImage
    {
        get
        {
            // Each of these properties loads its resource image on first use and caches it in a
            // static field shared by all instances.
            return frameImage ?? (frameImage = global::ImageResources2.Image54);
        }
    }

    private static global::System.Drawing.Image PlaceholderImage
    {
        get
        {
            return placeholderImage ?? (placeholderImage = global::ImageResources2.Image50);
        }
    }

    private static global::System.Drawing.Image FirstCategoryImage
    {
        get
        {
            return firstCategoryImage ?? (firstCategoryImage = global::ImageResources2.Image41);
        }
    }

    private static global::System.Drawing.Image OtherCategoryImage
    {
        get
        {
            return otherCategoryImage ?? (otherCategoryImage = global::ImageResources2.Image30);
        }
    }

    private static global::System.Drawing.Image FlagImage
    {
        get
        {
            return flagImage ?? (flagImage = global::ImageResources2.Image35);
        }
    }

    internal global::System.Drawing.Image RenderItemImage(global::DiaryEntry entry)
    {
        // Composes an 82x64 tile: the frame image, then the thumbnail or placeholder centred in a
        // 54x54 area, then small marker icons stacked in a column at x = 66.
        var image = new global::System.Drawing.Bitmap(82, 64, global::System.Drawing.Imaging.PixelFormat.Format32bppArgb);
        var graphics = global::System.Drawing.Graphics.FromImage(image);
        graphics.DrawImageUnscaled(FrameImage, 1, 1);
        global::System.Drawing.Image image2;
        global::System.Drawing.Bitmap bitmap = entry.Thumbnail as global::System.Drawing.Bitmap;
        image2 = bitmap ?? PlaceholderImage;
        // Centring offset example: a 48x48 thumbnail gives 6 + round((54 − 48) / 2) = 9 on both
        // axes. An image larger than 54 pixels gets a smaller offset and can overlap the frame.
        graphics.DrawImageUnscaled(image2, 6 + (int)System.Math.Round((54 - image2.Width) / 2d), 6 + (int)System.Math.Round((54 - image2.Height) / 2d));
        global::System.Drawing.Image image3 = entry.Category == (global::AppointmentType)1 ? FirstCategoryImage : OtherCategoryImage;
        graphics.DrawImageUnscaled(image3, 66, 2);
        // The zodiac marker is drawn only when the setting that also shows zodiac grouping is
        // enabled. The flag marker below requires both its own setting and the entry being
        // flagged.
        if (global::AppSettings2.AppSettings.aidv)
            graphics.DrawImageUnscaled(global::BitmapLoader.GetIconBitmap(entry.ZodiacSign, (global::FlagSet)1048592u, default(global::Switch?)), 66, 19);
        if (global::AppSettings2.AppSettings.aidy && entry.Flagged)
            graphics.DrawImageUnscaled(FlagImage, 66, 47);
        graphics.Flush();
        return image;
    }

    private void LoadSearchHistory()
    {
        searchBox.Items.Clear();
        var num2 = 0;
        var num3 = searchHistory.Count - 1;
        for (var i = num2; i <= num3; ++i)
            searchBox.Items.Add(searchHistory[i]);
        // The most recent history entry, which is the last one in the list, becomes the initial
        // search text.
        if (searchHistory != null && searchHistory.Count > 0)
            searchBox.Text = searchHistory[searchHistory.Count - 1];
    }

    private void AddSearchHistory(string text)
    {
        // Duplicates are ignored, so the list and the combo items stay in step, and settings are
        // saved only when something new was added.
        if (!searchHistory.Contains(text))
        {
            searchHistory.Add(text);
            searchBox.Items.Add(text);
            SaveSettings();
        }
    }

    private void SaveSettings()
    {
        global::AppSettings2.AppSettings.SaveChanges();
    }

    internal void ApplySelection(int[] ids)
    {
        // Setting SelectedIds rebuilds gda and gdb. gdb is then compared with each button's Tag to
        // set its checked state.
        SelectedIds = ids;
        var flag = false;
        var dotNetBarManagerItems = itemPanel.Items;
        foreach (global::DevComponents.DotNetBar.BaseItem baseItem in dotNetBarManagerItems)
        {
            if (baseItem is global::DevComponents.DotNetBar.ItemContainer)
            {
                var num2 = 0;
                var num3 = baseItem.SubItems.Count - 1;
                for (var i = num2; i <= num3; ++i)
                {
                    var baseItem2 = baseItem.SubItems[i];
                    if (baseItem2 is global::DevComponents.DotNetBar.ButtonItem)
                    {
                        var buttonItem = (global::DevComponents.DotNetBar.ButtonItem)baseItem2;
                        var item = (int)baseItem2.Tag;
                        if (gdb.Contains(item))
                        {
                            buttonItem.Checked = true;
                            try
                            {
                                // Only the first checked button is scrolled into view. An
                                // exception from EnsureVisible is ignored so the remaining buttons
                                // still get their checked state set.
                                if (!flag)
                                {
                                    itemPanel.EnsureVisible(baseItem2);
                                    flag = true;
                                }
                            }
                            catch
                            {
                            }
                        }
                        else
                            buttonItem.Checked = false;
                    }
                }
            }
        }
    }

    internal void NotifySelectionCleared()
    {
        global::DateTimeHelper.ShowItemDialog(-1);
    }

    private void AfterItemDialog()
    {
    }

    private void FindNext(string text)
    {
        // Buttons are counted in display order across all rows, and the search resumes after
        // searchPosition. For example, with matches at buttons 3 and 7, repeated searches focus 3,
        // then 7, then find nothing and reset to 0, so the next search focuses 3 again.
        var l = 0;
        var dotNetBarManagerItems = itemPanel.Items;
        foreach (global::DevComponents.DotNetBar.BaseItem baseItem in dotNetBarManagerItems)
        {
            if (baseItem is global::DevComponents.DotNetBar.ItemContainer)
            {
                var num2 = 0;
                var num3 = baseItem.SubItems.Count - 1;
                for (var i = num2; i <= num3; ++i)
                {
                    var baseItem2 = baseItem.SubItems[i];
                    if (baseItem2 is global::DevComponents.DotNetBar.ButtonItem buttonItem)
                    {
                        l++;
                        // The match ignores case and searches anywhere in the button text, which
                        // contains both title lines.
                        if (l > searchPosition && buttonItem.Text.IndexOf(text, global::System.StringComparison.OrdinalIgnoreCase) > -1)
                        {
                            searchPosition = l;
                            buttonItem.Focus();
                            itemPanel.EnsureVisible(baseItem2);
                            return;
                        }
                    }
                }
            }
        }
        searchPosition = 0;
    }

    private void DeleteSelectedItem()
    {
        // The last remaining entry cannot be deleted; a message is shown instead.
        if (global::DiaryEntry.Instances.Count == 1)
        {
            global::MessageBox.ShowMessage(global::MainForm.Instance, new global::MessageOptions(Strings.Lookup(""), Strings.Lookup(""), (global::MessageIcon)2, (global::MessageButtons)1, null), default(global::DialogButtonInfo), default(global::MessageFlags));
            return;
        }
        var entry = global::DiaryEntry.Instances[contextItemId];
        global::MessageResult result;
        if (global::AppSettings2.AppSettings.UIShowConfirmations)
            result = global::MessageBox.ShowMessage(global::MainForm.Instance, new global::MessageOptions(Strings.Lookup("") + entry?.Name + Strings.Lookup(""), Strings.Lookup(""), (global::MessageIcon)2, (global::MessageButtons)12, null), new global::DialogButtonInfo(Strings.Lookup(""), (global::MessageResult)4), default(global::MessageFlags));
        else
            result = (global::MessageResult)3;
        if (result == (global::MessageResult)3)
        {
            var p = contextItemId;
            // When the entry being deleted is the default one, a second prompt names the
            // replacement. Cancelling there aborts the whole delete; otherwise the default setting
            // moves to the replacement's Id2.
            if (global::AppSettings2.AppSettings.aiej == entry.Id2)
            {
                var replacement = global::DiaryEntry.Instances.FirstOtherThan(p);
                result = global::MessageBox.ShowMessage(global::MainForm.Instance, new global::MessageOptions(Strings.Lookup("") + entry.Name + Strings.Lookup("") + replacement.Name + Strings.Lookup(""), Strings.Lookup(""), (global::MessageIcon)2, (global::MessageButtons)12, null), new global::DialogButtonInfo(Strings.Lookup(""), (global::MessageResult)4), default(global::MessageFlags));
                if (result == (global::MessageResult)4)
                    return;
                global::AppSettings2.AppSettings.aiej = replacement.Id2;
            }
            var flag = false;
            var dotNetBarManagerItems = itemPanel.Items;
            foreach (global::DevComponents.DotNetBar.BaseItem baseItem in dotNetBarManagerItems)
            {
                if (baseItem is global::DevComponents.DotNetBar.ItemContainer)
                {
                    var num2 = 0;
                    var num3 = baseItem.SubItems.Count - 1;
                    for (var i = num2; i <= num3; ++i)
                    {
                        var baseItem2 = baseItem.SubItems[i];
                        // Only the first button whose Tag matches is removed, and the flag exits
                        // both loops once it is gone.
                        if (baseItem2 is global::DevComponents.DotNetBar.ButtonItem buttonItem && (int)buttonItem.Tag == contextItemId)
                        {
                            baseItem.SubItems.Remove(baseItem2);
                            flag = true;
                            break;
                        }
                    }
                    if (flag)
                        break;
                }
            }
            // Views are updated before the entry is removed, because UpdateViewsAfterDelete still
            // looks the id up in DiaryEntry.Instances and picks a replacement with FirstOtherThan.
            UpdateViewsAfterDelete(p);
            global::DiaryEntry.Instances.RemoveSilently(contextItemId);
            // The selection is reapplied from the active view's session, because updating the
            // views may have changed its sources.
            ApplySelection(global::System.Linq.Enumerable.ToArray(global::MainForm.Instance.ActiveView.Session.SourceIds));
        }
        // The panel is refreshed even when the user declined the confirmation.
        itemPanel.Refresh();
    }

    private void UpdateViewsAfterDelete(int id)
    {
        var mainForm = global::MainForm.Instance;
        _ = global::DiaryEntry.Instances[id].Id2;
        foreach (var thing in mainForm.ViewPairs)
        {
            var item = thing.Item1;
            var item2 = thing.Item2;
            // Only views whose sources report a change from RemoveCycle are reloaded and have
            // their tab text refreshed. The entry tabs are rebuilt only when the changed view is
            // the controller's docked item.
            if (item.Session.Sources.RemoveCycle(id, global::DiaryEntry.Instances.FirstOtherThan(id)))
            {
                item.Reload(true, false);
                item2.Text = item.Session.DisplayName;
                if (item2.Id == mainForm.Controller.DockItem.Id)
                    mainForm.RebuildEntryTabs(null, null, false);
            }
        }
    }

    private void SearchBox_Click(object sender, global::System.EventArgs e)
    {
        // Selects the whole current text when the box is clicked, so typing replaces the query.
        searchBox.SelectionLength = searchBox.Text.Length;
    }

    private void SearchBox_KeyUp(object sender, global::System.Windows.Forms.KeyEventArgs e)
    {
        var text = searchBox.Text;
        // Enter records the query in history and continues the search from the last match, unlike
        // typing, which restarts it.
        if (e.KeyCode == global::System.Windows.Forms.Keys.Return && text != Strings.Lookup(""))
        {
            AddSearchHistory(text);
            FindNext(text);
        }
    }

    private void SearchBox_TextChanged(object sender, global::System.EventArgs e)
    {
        // Skipped while the constructor's loading guard is active. InitializeComponent wires both
        // ValueChanged and TextChanged to this handler.
        if (global::LifecycleGuard.IsLoading<IconPickerForm>(this))
            return;
        // Every text change restarts the search from the first button.
        searchPosition = 0;
        var text = searchBox.Text;
        if (text != null && text != Strings.Lookup(""))
            FindNext(text);
    }

    private void NewButton_Click(object sender, global::System.EventArgs e)
    {
        NotifySelectionCleared();
        AfterItemDialog();
    }

    private void PickButton_Click(object sender, global::System.EventArgs e)
    {
        global::DateTimeHelper.ShowPickerAndApply();
        AfterItemDialog();
    }

    private void ViewOption_Click(object sender, global::System.EventArgs e)
    {
        // Any group, sort or order option change rebuilds all buttons. ReloadSelection must
        // follow, because the new buttons are created unchecked.
        RebuildItemGroups();
        ReloadSelection();
        itemPanel.Refresh();
    }

    private void EditMenuItem_Click(object sender, global::System.EventArgs e)
    {
        global::DateTimeHelper.ShowItemDialog(contextItemId);
    }

    private void ItemPanel_MouseEnter(object sender, global::System.EventArgs e)
    {
        itemPanel.Focus();
    }

    private void SelectMenuItem_Click(object sender, global::System.EventArgs e)
    {
        // Runs the same toggle as a left click, so holding Ctrl while choosing Select edits a
        // multi-selection.
        if (contextItemButton != null)
            ToggleItem(contextItemButton);
    }

    private void DeleteMenuItem_Click(object sender, global::System.EventArgs e)
    {
        DeleteSelectedItem();
    }

    private void ToggleFlag()
    {
        var entry = global::DiaryEntry.Instances[contextItemId];
        // The menu check mirrors the new flag value, and the tile is redrawn because the flag
        // marker is part of the rendered image.
        flagMenuItem.Checked = !entry.Flagged;
        entry.Flagged = flagMenuItem.Checked;
        contextItemButton.Image = RenderItemImage(entry);
        ApplyTooltip(contextItemButton, entry);
    }

    private void FlagMenuItem_Click(object sender, global::System.EventArgs e)
    {
        ToggleFlag();
    }

    private void CategoryMenu_PopupOpen(object sender, global::DevComponents.DotNetBar.PopupOpenEventArgs e)
    {
        // Removes every item except the last, which is the new-category item added in
        // InitializeComponent. With three items, the loop runs twice, removing index 0 each time.
        if (categoryMenuItem.SubItems.Count > 1)
        {
            var num2 = 1;
            var num3 = categoryMenuItem.SubItems.Count - 1;
            for (var i = num2; i <= num3; ++i)
            {
                categoryMenuItem.SubItems[0].Click -= CategoryMenuItem_Click;
                categoryMenuItem.SubItems.RemoveAt(0);
            }
        }

        foreach (var category in global::TreeItem.GetAll(global::AppSettings2.AppSettings.CelebritiesEnabled))
        {
            var buttonItem = new global::DevComponents.DotNetBar.ButtonItem();
            buttonItem.Tag = category.Id;
            buttonItem.Name = Strings.Lookup("") + buttonItem.Tag?.ToString();
            buttonItem.Text = category.Name;
            if (category.Id == 1)
                buttonItem.Image = global::ImageResources2.Image33;
            else
                buttonItem.Image = global::ImageResources2.Image32;
            buttonItem.ButtonStyle = global::DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            buttonItem.AutoExpandOnClick = false;
            buttonItem.Click += CategoryMenuItem_Click;
            // Each category is inserted at index 0, so categories appear above the new-category
            // item in reverse of the order GetAll returns them. For example, X, Y, Z become Z, Y,
            // X, new category.
            categoryMenuItem.SubItems.Insert(0, buttonItem);
        }
    }

    private void PromptCategory()
    {
        string result;
        var prompt = global::PromptService.Show(Strings.Lookup(""), new global::PromptOptions(Strings.Lookup(""), null, false), (global::MessageButtons)3, global::AppSettings2.Directories.ProgramIcon, this);
        // Only the text from a prompt result of 1 is used; any other result leaves nothing to
        // apply.
        result = prompt.Result == (global::MessageResult)1 ? prompt.Text : null;
        if (!string.IsNullOrEmpty(result))
        {
            // If the text cannot be resolved to an id, or applying it fails, the exception is
            // swallowed and the category stays unchanged.
            try
            {
                var value = global::EntryCollection.ResolveId(result);
                SetCategory(value);
            }
            catch
            {
            }
        }
    }

    private void SetCategory(int level)
    {
        global::DiaryEntry.Instances[contextItemId].Level = level;
        // Regrouping is needed only when grouping by category, since the level is only used as a
        // grouping key in that mode.
        if (groupByCategoryButton.Checked)
        {
            RebuildItemGroups();
            itemPanel.EnsureVisible(contextItemButton);
            itemPanel.Refresh();
        }
    }

    private void CategoryMenuItem_Click(object sender, global::System.EventArgs e)
    {
        SetCategory((int)((global::DevComponents.DotNetBar.BaseItem)((global::DevComponents.DotNetBar.ButtonItem)sender)).Tag);
    }

    private void NewCategoryMenuItem_Click(object sender, global::System.EventArgs e)
    {
        PromptCategory();
    }

    private void ClearImageMenuItem_Click(object sender, global::System.EventArgs e)
    {
        ClearSelectedThumbnail();
    }

    private void LoadImage()
    {
        var image = global::DateTimeHelper.LoadIconBitmap(global::MainForm.Instance);
        // Nothing changes when the loader returns no image.
        if (image != null)
            SetThumbnail(contextItemButton, global::DiaryEntry.Instances[contextItemId], image);
    }

    private void LoadImageMenuItem_Click(object sender, global::System.EventArgs e)
    {
        LoadImage();
    }

    private void ContextMenu_PopupOpen(object sender, global::DevComponents.DotNetBar.PopupOpenEventArgs e)
    {
        // The flag command is shown only when the same setting that draws flag markers in
        // RenderItemImage is enabled.
        flagMenuItem.Visible = global::AppSettings2.AppSettings.aidy;
    }

    private void SetDefaultMenuItem_Click(object sender, global::System.EventArgs e)
    {
        // The right-clicked button's Tag value becomes the default entry, and settings are saved
        // immediately.
        global::AppSettings2.AppSettings.aiej = contextItemId;
        global::AppSettings2.AppSettings.SaveChanges();
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
            components.Dispose();
        base.Dispose(disposing);
    }

    /// <summary>
    /// Builds the toolbar (new, pick, view and sort menus, and the hosted search box), the item
    /// panel with its caption, and the hidden context-menu bar, and wires every event handler used
    /// in this class. The group and sort option buttons share option groups, so checking one
    /// unchecks its siblings.
    /// </summary>
    private void InitializeComponent()
    {
        components = new global::System.ComponentModel.Container();
        var resources = new global::System.ComponentModel.ComponentResourceManager(typeof(global::IconPickerForm));
        imageList = new global::System.Windows.Forms.ImageList(components);
        searchBox = new global::Infragistics.Win.UltraWinEditors.UltraComboEditor();
        newPickContainer = new global::DevComponents.DotNetBar.ItemContainer();
        newButton = new global::DevComponents.DotNetBar.ButtonItem();
        pickButton = new global::DevComponents.DotNetBar.ButtonItem();
        viewSortContainer = new global::DevComponents.DotNetBar.ItemContainer();
        viewMenuButton = new global::DevComponents.DotNetBar.ButtonItem();
        groupByCategoryButton = new global::DevComponents.DotNetBar.ButtonItem();
        groupByZodiacSignButton = new global::DevComponents.DotNetBar.ButtonItem();
        groupByTypeButton = new global::DevComponents.DotNetBar.ButtonItem();
        sortMenuButton = new global::DevComponents.DotNetBar.ButtonItem();
        sortByLabel = new global::DevComponents.DotNetBar.LabelItem();
        sortByTitleButton = new global::DevComponents.DotNetBar.ButtonItem();
        sortByKeyButton = new global::DevComponents.DotNetBar.ButtonItem();
        sortByDateButton = new global::DevComponents.DotNetBar.ButtonItem();
        sortOrderLabel = new global::DevComponents.DotNetBar.LabelItem();
        ascendingButton = new global::DevComponents.DotNetBar.ButtonItem();
        descendingButton = new global::DevComponents.DotNetBar.ButtonItem();
        contentPanel = new global::System.Windows.Forms.Panel();
        itemPanel = new global::DevComponents.DotNetBar.ItemPanel();
        captionLabel = new global::DevComponents.DotNetBar.LabelX();
        toolBar = new global::DevComponents.DotNetBar.Bar();
        gex = new global::DevComponents.DotNetBar.ComboBoxItem();
        searchBoxHostItem = new global::DevComponents.DotNetBar.ControlContainerItem();
        itemContextMenu = new global::DevComponents.DotNetBar.ButtonItem();
        gef = new global::DevComponents.DotNetBar.LabelItem();
        selectMenuItem = new global::DevComponents.DotNetBar.ButtonItem();
        editMenuItem = new global::DevComponents.DotNetBar.ButtonItem();
        setDefaultMenuItem = new global::DevComponents.DotNetBar.ButtonItem();
        gei = new global::DevComponents.DotNetBar.LabelItem();
        deleteMenuItem = new global::DevComponents.DotNetBar.ButtonItem();
        categoryMenuItem = new global::DevComponents.DotNetBar.ButtonItem();
        newCategoryMenuItem = new global::DevComponents.DotNetBar.ButtonItem();
        flagMenuItem = new global::DevComponents.DotNetBar.ButtonItem();
        imageSectionLabel = new global::DevComponents.DotNetBar.LabelItem();
        iconGalleryContainer = new global::DevComponents.DotNetBar.ItemContainer();
        loadImageMenuItem = new global::DevComponents.DotNetBar.ButtonItem();
        clearImageMenuItem = new global::DevComponents.DotNetBar.ButtonItem();
        superTooltip = new global::DevComponents.DotNetBar.SuperTooltip();
        contextMenuBar = new global::DevComponents.DotNetBar.Bar();
        ((global::System.ComponentModel.ISupportInitialize)searchBox).BeginInit();
        contentPanel.SuspendLayout();
        ((global::System.ComponentModel.ISupportInitialize)toolBar).BeginInit();
        ((global::System.ComponentModel.ISupportInitialize)contextMenuBar).BeginInit();
        SuspendLayout();
        imageList.ColorDepth = global::System.Windows.Forms.ColorDepth.Depth32Bit;
        imageList.ImageStream = (global::System.Windows.Forms.ImageListStreamer)resources.GetObject(Strings.Lookup(""));
        ImagePlaceholders.Fill(imageList, 6);
        imageList.TransparentColor = global::System.Drawing.Color.Transparent;
        imageList.Images.SetKeyName(0, Strings.Lookup(""));
        imageList.Images.SetKeyName(1, Strings.Lookup(""));
        imageList.Images.SetKeyName(2, Strings.Lookup(""));
        imageList.Images.SetKeyName(3, Strings.Lookup(""));
        imageList.Images.SetKeyName(4, Strings.Lookup(""));
        imageList.Images.SetKeyName(5, Strings.Lookup(""));
        searchBox.Anchor = global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Left | global::System.Windows.Forms.AnchorStyles.Right;
        searchBox.AutoSize = false;
        searchBox.DisplayStyle = global::Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
        searchBox.Location = new global::System.Drawing.Point(130, 2);
        searchBox.Name = Strings.Lookup("");
        searchBox.NullText = Strings.Lookup("");
        searchBox.Size = new global::System.Drawing.Size(149, 20);
        superTooltip.SetSuperTooltip(searchBox, new global::DevComponents.DotNetBar.SuperTooltipInfo(Strings.Lookup(""), "", Strings.Lookup(""), (global::System.Drawing.Image)resources.GetObject(Strings.Lookup("")), null, global::DevComponents.DotNetBar.eTooltipColor.Cream, true, false, new global::System.Drawing.Size(0, 0)));
        searchBox.TabIndex = 9;
        searchBox.ValueChanged += SearchBox_TextChanged;
        searchBox.TextChanged += SearchBox_TextChanged;
        searchBox.Click += SearchBox_Click;
        searchBox.KeyUp += SearchBox_KeyUp;
        newPickContainer.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
        newPickContainer.BeginGroup = true;
        newPickContainer.Name = Strings.Lookup("");
        newPickContainer.SubItems.AddRange(new global::DevComponents.DotNetBar.BaseItem[]
        {
            newButton,
            pickButton
        });
        newPickContainer.TitleStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
        newButton.Image = (global::System.Drawing.Image)resources.GetObject(Strings.Lookup(""));
        newButton.Name = Strings.Lookup("");
        superTooltip.SetSuperTooltip(newButton, new global::DevComponents.DotNetBar.SuperTooltipInfo(Strings.Lookup(""), "", Strings.Lookup(""), (global::System.Drawing.Image)resources.GetObject(Strings.Lookup("")), null, global::DevComponents.DotNetBar.eTooltipColor.Cream, true, false, new global::System.Drawing.Size(0, 0)));
        newButton.Text = Strings.Lookup("");
        newButton.Click += NewButton_Click;
        pickButton.Image = (global::System.Drawing.Image)resources.GetObject(Strings.Lookup(""));
        pickButton.Name = Strings.Lookup("");
        superTooltip.SetSuperTooltip(pickButton, new global::DevComponents.DotNetBar.SuperTooltipInfo(Strings.Lookup(""), "", Strings.Lookup(""), (global::System.Drawing.Image)resources.GetObject(Strings.Lookup("")), null, global::DevComponents.DotNetBar.eTooltipColor.Cream, true, false, new global::System.Drawing.Size(0, 0)));
        pickButton.Text = Strings.Lookup("");
        pickButton.Click += PickButton_Click;
        viewSortContainer.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
        viewSortContainer.BeginGroup = true;
        viewSortContainer.Name = Strings.Lookup("");
        viewSortContainer.SubItems.AddRange(new global::DevComponents.DotNetBar.BaseItem[]
        {
            viewMenuButton,
            sortMenuButton
        });
        viewSortContainer.TitleStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
        viewMenuButton.AutoExpandOnClick = true;
        viewMenuButton.Image = (global::System.Drawing.Image)resources.GetObject(Strings.Lookup(""));
        viewMenuButton.Name = Strings.Lookup("");
        viewMenuButton.SubItems.AddRange(new global::DevComponents.DotNetBar.BaseItem[]
        {
            groupByCategoryButton,
            groupByZodiacSignButton,
            groupByTypeButton
        });
        superTooltip.SetSuperTooltip(viewMenuButton, new global::DevComponents.DotNetBar.SuperTooltipInfo(Strings.Lookup(""), "", Strings.Lookup(""), (global::System.Drawing.Image)resources.GetObject(Strings.Lookup("")), null, global::DevComponents.DotNetBar.eTooltipColor.DarkTourquaise));
        viewMenuButton.Text = Strings.Lookup("");
        groupByCategoryButton.Checked = true;
        groupByCategoryButton.Name = Strings.Lookup("");
        groupByCategoryButton.OptionGroup = Strings.Lookup("");
        groupByCategoryButton.Text = Strings.Lookup("");
        groupByCategoryButton.Click += ViewOption_Click;
        groupByZodiacSignButton.Name = Strings.Lookup("");
        groupByZodiacSignButton.OptionGroup = Strings.Lookup("");
        groupByZodiacSignButton.Text = Strings.Lookup("");
        groupByZodiacSignButton.Click += ViewOption_Click;
        groupByTypeButton.Name = Strings.Lookup("");
        groupByTypeButton.OptionGroup = Strings.Lookup("");
        groupByTypeButton.Text = Strings.Lookup("");
        groupByTypeButton.Click += ViewOption_Click;
        sortMenuButton.AutoExpandOnClick = true;
        sortMenuButton.Image = (global::System.Drawing.Image)resources.GetObject(Strings.Lookup(""));
        sortMenuButton.Name = Strings.Lookup("");
        sortMenuButton.SubItems.AddRange(new global::DevComponents.DotNetBar.BaseItem[]
        {
            sortByLabel,
            sortByTitleButton,
            sortByKeyButton,
            sortByDateButton,
            sortOrderLabel,
            ascendingButton,
            descendingButton
        });
        superTooltip.SetSuperTooltip(sortMenuButton, new global::DevComponents.DotNetBar.SuperTooltipInfo(Strings.Lookup(""), "", Strings.Lookup(""), (global::System.Drawing.Image)resources.GetObject(Strings.Lookup("")), null, global::DevComponents.DotNetBar.eTooltipColor.DarkTourquaise));
        sortMenuButton.Text = Strings.Lookup("");
        sortByLabel.BackColor = global::System.Drawing.Color.FromArgb(221, 231, 238);
        sortByLabel.BorderSide = global::DevComponents.DotNetBar.eBorderSide.Bottom;
        sortByLabel.BorderType = global::DevComponents.DotNetBar.eBorderType.SingleLine;
        sortByLabel.Font = new global::System.Drawing.Font(Strings.Lookup(""), 8.25f, global::System.Drawing.FontStyle.Bold);
        sortByLabel.ForeColor = global::System.Drawing.Color.FromArgb(0, 21, 110);
        sortByLabel.Name = Strings.Lookup("");
        sortByLabel.PaddingBottom = 3;
        sortByLabel.PaddingLeft = 10;
        sortByLabel.PaddingTop = 3;
        sortByLabel.SingleLineColor = global::System.Drawing.Color.FromArgb(197, 197, 197);
        sortByLabel.Text = Strings.Lookup("");
        sortByTitleButton.Checked = true;
        sortByTitleButton.Name = Strings.Lookup("");
        sortByTitleButton.OptionGroup = Strings.Lookup("");
        sortByTitleButton.Text = Strings.Lookup("");
        sortByTitleButton.Click += ViewOption_Click;
        sortByKeyButton.Name = Strings.Lookup("");
        sortByKeyButton.OptionGroup = Strings.Lookup("");
        sortByKeyButton.Text = Strings.Lookup("");
        sortByKeyButton.Click += ViewOption_Click;
        sortByDateButton.Name = Strings.Lookup("");
        sortByDateButton.OptionGroup = Strings.Lookup("");
        sortByDateButton.Text = Strings.Lookup("");
        sortByDateButton.Click += ViewOption_Click;
        sortOrderLabel.BackColor = global::System.Drawing.Color.FromArgb(221, 231, 238);
        sortOrderLabel.BorderSide = global::DevComponents.DotNetBar.eBorderSide.Bottom;
        sortOrderLabel.BorderType = global::DevComponents.DotNetBar.eBorderType.SingleLine;
        sortOrderLabel.Font = new global::System.Drawing.Font(Strings.Lookup(""), 8.25f, global::System.Drawing.FontStyle.Bold);
        sortOrderLabel.ForeColor = global::System.Drawing.Color.FromArgb(0, 21, 110);
        sortOrderLabel.Name = Strings.Lookup("");
        sortOrderLabel.PaddingBottom = 3;
        sortOrderLabel.PaddingLeft = 10;
        sortOrderLabel.PaddingTop = 3;
        sortOrderLabel.SingleLineColor = global::System.Drawing.Color.FromArgb(197, 197, 197);
        sortOrderLabel.Text = Strings.Lookup("");
        ascendingButton.Checked = true;
        ascendingButton.Image = (global::System.Drawing.Image)resources.GetObject(Strings.Lookup(""));
        ascendingButton.Name = Strings.Lookup("");
        ascendingButton.OptionGroup = Strings.Lookup("");
        ascendingButton.Text = Strings.Lookup("");
        ascendingButton.Click += ViewOption_Click;
        descendingButton.Image = (global::System.Drawing.Image)resources.GetObject(Strings.Lookup(""));
        descendingButton.Name = Strings.Lookup("");
        descendingButton.OptionGroup = Strings.Lookup("");
        descendingButton.Text = Strings.Lookup("");
        descendingButton.Click += ViewOption_Click;
        contentPanel.BackColor = global::System.Drawing.Color.FromArgb(167, 200, 236);
        contentPanel.Controls.Add(itemPanel);
        contentPanel.Controls.Add(captionLabel);
        contentPanel.Dock = global::System.Windows.Forms.DockStyle.Fill;
        contentPanel.Location = new global::System.Drawing.Point(0, 55);
        contentPanel.Name = Strings.Lookup("");
        contentPanel.Padding = new global::System.Windows.Forms.Padding(1);
        contentPanel.Size = new global::System.Drawing.Size(281, 292);
        contentPanel.TabIndex = 16;
        itemPanel.AutoScroll = true;
        itemPanel.BackgroundStyle.BackColor = global::System.Drawing.Color.White;
        itemPanel.BackgroundStyle.BorderColor = global::System.Drawing.Color.FromArgb(127, 157, 185);
        itemPanel.BackgroundStyle.BorderLeft = global::DevComponents.DotNetBar.eStyleBorderType.Solid;
        itemPanel.BackgroundStyle.BorderRight = global::DevComponents.DotNetBar.eStyleBorderType.Solid;
        itemPanel.BackgroundStyle.BorderTop = global::DevComponents.DotNetBar.eStyleBorderType.Solid;
        itemPanel.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
        itemPanel.BackgroundStyle.PaddingBottom = 1;
        itemPanel.BackgroundStyle.PaddingLeft = 1;
        itemPanel.BackgroundStyle.PaddingRight = 1;
        itemPanel.BackgroundStyle.PaddingTop = 1;
        itemPanel.ContainerControlProcessDialogKey = true;
        itemPanel.Dock = global::System.Windows.Forms.DockStyle.Fill;
        itemPanel.ItemSpacing = 4;
        itemPanel.LayoutOrientation = global::DevComponents.DotNetBar.eOrientation.Vertical;
        itemPanel.LicenseKey = Strings.Lookup("");
        itemPanel.Location = new global::System.Drawing.Point(1, 1);
        itemPanel.Name = "IP";
        itemPanel.Size = new global::System.Drawing.Size(279, 250);
        itemPanel.Style = global::DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
        itemPanel.TabIndex = 0;
        itemPanel.Text = Strings.Lookup("");
        itemPanel.MouseEnter += ItemPanel_MouseEnter;
        captionLabel.AntiAlias = false;
        captionLabel.BackColor = global::System.Drawing.Color.White;
        captionLabel.BackgroundStyle.BackColor = global::System.Drawing.Color.FromArgb(255, 255, 255);
        captionLabel.BackgroundStyle.BorderBottom = global::DevComponents.DotNetBar.eStyleBorderType.Solid;
        captionLabel.BackgroundStyle.BorderBottomColor = global::System.Drawing.Color.FromArgb(127, 157, 185);
        captionLabel.BackgroundStyle.BorderLeft = global::DevComponents.DotNetBar.eStyleBorderType.Solid;
        captionLabel.BackgroundStyle.BorderLeftColor = global::System.Drawing.Color.FromArgb(127, 157, 185);
        captionLabel.BackgroundStyle.BorderRight = global::DevComponents.DotNetBar.eStyleBorderType.Solid;
        captionLabel.BackgroundStyle.BorderRightColor = global::System.Drawing.Color.FromArgb(127, 157, 185);
        captionLabel.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
        captionLabel.Dock = global::System.Windows.Forms.DockStyle.Bottom;
        captionLabel.Image = (global::System.Drawing.Image)resources.GetObject(Strings.Lookup(""));
        captionLabel.Location = new global::System.Drawing.Point(1, 251);
        captionLabel.Name = Strings.Lookup("");
        captionLabel.PaddingBottom = 3;
        captionLabel.Size = new global::System.Drawing.Size(279, 40);
        captionLabel.TabIndex = 19;
        captionLabel.WordWrap = true;
        toolBar.BackColor = global::System.Drawing.Color.Transparent;
        toolBar.Dock = global::System.Windows.Forms.DockStyle.Top;
        toolBar.DockLine = 1;
        toolBar.FadeEffect = true;
        toolBar.Font = new global::System.Drawing.Font(Strings.Lookup(""), 9f);
        toolBar.Items.AddRange(new global::DevComponents.DotNetBar.BaseItem[]
        {
            newPickContainer,
            viewSortContainer,
            gex,
            searchBoxHostItem
        });
        toolBar.Location = new global::System.Drawing.Point(0, 0);
        toolBar.Name = Strings.Lookup("");
        toolBar.RoundCorners = false;
        toolBar.Size = new global::System.Drawing.Size(281, 55);
        toolBar.Stretch = true;
        toolBar.Style = global::DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
        toolBar.TabIndex = 17;
        toolBar.TabStop = false;
        toolBar.Text = Strings.Lookup("");
        toolBar.WrapItemsDock = true;
        gex.ComboWidth = 150;
        gex.DropDownHeight = 106;
        gex.DropDownStyle = global::System.Windows.Forms.ComboBoxStyle.DropDown;
        gex.ItemHeight = 18;
        gex.Name = Strings.Lookup("");
        gex.Visible = false;
        gex.WatermarkText = Strings.Lookup("");
        searchBoxHostItem.AllowItemResize = true;
        searchBoxHostItem.MenuVisibility = global::DevComponents.DotNetBar.eMenuVisibility.VisibleAlways;
        searchBoxHostItem.Name = Strings.Lookup("");
        searchBoxHostItem.Stretch = true;
        itemContextMenu.Name = Strings.Lookup("");
        itemContextMenu.SubItems.AddRange(new global::DevComponents.DotNetBar.BaseItem[]
        {
            gef,
            selectMenuItem,
            editMenuItem,
            setDefaultMenuItem,
            gei,
            deleteMenuItem,
            categoryMenuItem,
            flagMenuItem,
            imageSectionLabel,
            iconGalleryContainer,
            loadImageMenuItem,
            clearImageMenuItem
        });
        itemContextMenu.Text = Strings.Lookup("");
        itemContextMenu.Visible = false;
        itemContextMenu.PopupOpen += ContextMenu_PopupOpen;
        gef.BackColor = global::System.Drawing.Color.FromArgb(221, 231, 238);
        gef.BorderSide = global::DevComponents.DotNetBar.eBorderSide.Bottom;
        gef.BorderType = global::DevComponents.DotNetBar.eBorderType.SingleLine;
        gef.ForeColor = global::System.Drawing.Color.FromArgb(0, 21, 110);
        gef.Name = Strings.Lookup("");
        gef.PaddingBottom = 2;
        gef.PaddingLeft = 10;
        gef.PaddingTop = 2;
        gef.SingleLineColor = global::System.Drawing.Color.FromArgb(197, 197, 197);
        gef.Text = Strings.Lookup("");
        selectMenuItem.Image = (global::System.Drawing.Image)resources.GetObject(Strings.Lookup(""));
        selectMenuItem.Name = Strings.Lookup("");
        superTooltip.SetSuperTooltip(selectMenuItem, new global::DevComponents.DotNetBar.SuperTooltipInfo(Strings.Lookup(""), "", Strings.Lookup(""), (global::System.Drawing.Image)resources.GetObject(Strings.Lookup("")), null, global::DevComponents.DotNetBar.eTooltipColor.DarkTourquaise));
        selectMenuItem.Text = Strings.Lookup("");
        selectMenuItem.Click += SelectMenuItem_Click;
        editMenuItem.Image = (global::System.Drawing.Image)resources.GetObject(Strings.Lookup(""));
        editMenuItem.Name = Strings.Lookup("");
        superTooltip.SetSuperTooltip(editMenuItem, new global::DevComponents.DotNetBar.SuperTooltipInfo(Strings.Lookup(""), "", Strings.Lookup(""), (global::System.Drawing.Image)resources.GetObject(Strings.Lookup("")), null, global::DevComponents.DotNetBar.eTooltipColor.DarkTourquaise));
        editMenuItem.Text = Strings.Lookup("");
        editMenuItem.Click += EditMenuItem_Click;
        setDefaultMenuItem.Image = (global::System.Drawing.Image)resources.GetObject(Strings.Lookup(""));
        setDefaultMenuItem.Name = Strings.Lookup("");
        superTooltip.SetSuperTooltip(setDefaultMenuItem, new global::DevComponents.DotNetBar.SuperTooltipInfo(Strings.Lookup(""), "", Strings.Lookup(""), (global::System.Drawing.Image)resources.GetObject(Strings.Lookup("")), null, global::DevComponents.DotNetBar.eTooltipColor.DarkTourquaise));
        setDefaultMenuItem.Text = Strings.Lookup("");
        setDefaultMenuItem.Click += SetDefaultMenuItem_Click;
        gei.BackColor = global::System.Drawing.Color.FromArgb(221, 231, 238);
        gei.BorderSide = global::DevComponents.DotNetBar.eBorderSide.Bottom;
        gei.BorderType = global::DevComponents.DotNetBar.eBorderType.SingleLine;
        gei.ForeColor = global::System.Drawing.Color.FromArgb(0, 21, 110);
        gei.Name = Strings.Lookup("");
        gei.PaddingBottom = 2;
        gei.PaddingLeft = 10;
        gei.PaddingTop = 2;
        gei.SingleLineColor = global::System.Drawing.Color.FromArgb(197, 197, 197);
        gei.Text = Strings.Lookup("");
        deleteMenuItem.Image = (global::System.Drawing.Image)resources.GetObject(Strings.Lookup(""));
        deleteMenuItem.Name = Strings.Lookup("");
        superTooltip.SetSuperTooltip(deleteMenuItem, new global::DevComponents.DotNetBar.SuperTooltipInfo(Strings.Lookup(""), "", Strings.Lookup(""), (global::System.Drawing.Image)resources.GetObject(Strings.Lookup("")), null, global::DevComponents.DotNetBar.eTooltipColor.DarkTourquaise));
        deleteMenuItem.Text = Strings.Lookup("");
        deleteMenuItem.Click += DeleteMenuItem_Click;
        categoryMenuItem.Image = (global::System.Drawing.Image)resources.GetObject(Strings.Lookup(""));
        categoryMenuItem.Name = Strings.Lookup("");
        categoryMenuItem.SubItems.AddRange(new global::DevComponents.DotNetBar.BaseItem[]
        {
            newCategoryMenuItem
        });
        superTooltip.SetSuperTooltip(categoryMenuItem, new global::DevComponents.DotNetBar.SuperTooltipInfo(Strings.Lookup(""), "", Strings.Lookup(""), (global::System.Drawing.Image)resources.GetObject(Strings.Lookup("")), null, global::DevComponents.DotNetBar.eTooltipColor.DarkTourquaise));
        categoryMenuItem.Text = Strings.Lookup("");
        categoryMenuItem.PopupOpen += CategoryMenu_PopupOpen;
        newCategoryMenuItem.BeginGroup = true;
        newCategoryMenuItem.Image = (global::System.Drawing.Image)resources.GetObject(Strings.Lookup(""));
        newCategoryMenuItem.Name = Strings.Lookup("");
        newCategoryMenuItem.Text = Strings.Lookup("");
        newCategoryMenuItem.Click += NewCategoryMenuItem_Click;
        flagMenuItem.Image = (global::System.Drawing.Image)resources.GetObject(Strings.Lookup(""));
        flagMenuItem.Name = Strings.Lookup("");
        flagMenuItem.Text = Strings.Lookup("");
        flagMenuItem.Click += FlagMenuItem_Click;
        imageSectionLabel.BackColor = global::System.Drawing.Color.FromArgb(221, 231, 238);
        imageSectionLabel.BorderSide = global::DevComponents.DotNetBar.eBorderSide.Bottom;
        imageSectionLabel.BorderType = global::DevComponents.DotNetBar.eBorderType.SingleLine;
        imageSectionLabel.ForeColor = global::System.Drawing.Color.FromArgb(0, 21, 110);
        imageSectionLabel.Name = Strings.Lookup("");
        imageSectionLabel.PaddingBottom = 2;
        imageSectionLabel.PaddingLeft = 10;
        imageSectionLabel.PaddingTop = 2;
        imageSectionLabel.SingleLineColor = global::System.Drawing.Color.FromArgb(197, 197, 197);
        imageSectionLabel.Text = Strings.Lookup("");
        iconGalleryContainer.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
        iconGalleryContainer.LayoutOrientation = global::DevComponents.DotNetBar.eOrientation.Vertical;
        iconGalleryContainer.Name = Strings.Lookup("");
        iconGalleryContainer.TitleStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
        loadImageMenuItem.Image = (global::System.Drawing.Image)resources.GetObject(Strings.Lookup(""));
        loadImageMenuItem.Name = Strings.Lookup("");
        superTooltip.SetSuperTooltip(loadImageMenuItem, new global::DevComponents.DotNetBar.SuperTooltipInfo(Strings.Lookup(""), "", Strings.Lookup(""), (global::System.Drawing.Image)resources.GetObject(Strings.Lookup("")), null, global::DevComponents.DotNetBar.eTooltipColor.DarkTourquaise));
        loadImageMenuItem.Text = Strings.Lookup("");
        loadImageMenuItem.Click += LoadImageMenuItem_Click;
        clearImageMenuItem.Image = (global::System.Drawing.Image)resources.GetObject(Strings.Lookup(""));
        clearImageMenuItem.Name = Strings.Lookup("");
        superTooltip.SetSuperTooltip(clearImageMenuItem, new global::DevComponents.DotNetBar.SuperTooltipInfo(Strings.Lookup(""), "", Strings.Lookup(""), (global::System.Drawing.Image)resources.GetObject(Strings.Lookup("")), null, global::DevComponents.DotNetBar.eTooltipColor.DarkTourquaise));
        clearImageMenuItem.Text = Strings.Lookup("");
        clearImageMenuItem.Click += ClearImageMenuItem_Click;
        superTooltip.DefaultFont = new global::System.Drawing.Font(Strings.Lookup(""), 8f);
        superTooltip.LicenseKey = Strings.Lookup("");
        superTooltip.MinimumTooltipSize = new global::System.Drawing.Size(150, 50);
        superTooltip.PositionBelowControl = false;
        contextMenuBar.Font = new global::System.Drawing.Font(Strings.Lookup(""), 9f);
        contextMenuBar.Items.AddRange(new global::DevComponents.DotNetBar.BaseItem[]
        {
            itemContextMenu
        });
        contextMenuBar.Location = new global::System.Drawing.Point(25, 46);
        contextMenuBar.Name = Strings.Lookup("");
        contextMenuBar.SaveLayoutChanges = false;
        contextMenuBar.Size = new global::System.Drawing.Size(137, 25);
        contextMenuBar.Stretch = true;
        contextMenuBar.Style = (global::DevComponents.DotNetBar.eDotNetBarStyle)4;
        contextMenuBar.TabIndex = 18;
        contextMenuBar.TabStop = false;
        contextMenuBar.Text = Strings.Lookup("");
        contextMenuBar.Visible = false;
        AutoScaleDimensions = new global::System.Drawing.SizeF(6f, 13f);
        AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
        BackColor = global::System.Drawing.Color.FromArgb(207, 228, 248);
        Controls.Add(contentPanel);
        Controls.Add(searchBox);
        Controls.Add(toolBar);
        Controls.Add(contextMenuBar);
        Name = Strings.Lookup("");
        Size = new global::System.Drawing.Size(281, 347);
        ((global::System.ComponentModel.ISupportInitialize)searchBox).EndInit();
        contentPanel.ResumeLayout(false);
        ((global::System.ComponentModel.ISupportInitialize)toolBar).EndInit();
        ((global::System.ComponentModel.ISupportInitialize)contextMenuBar).EndInit();
        ResumeLayout(false);
    }
}
