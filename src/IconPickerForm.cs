using Infragistics.Win;

internal partial class IconPickerForm : ActivatableView
{

    public IconPickerForm()
    {
        gcx = global::AppSettings2.AppSettings.ajth[Strings.Lookup("")];
        gcz = -1;
        gda = new global::System.Collections.Generic.List<int>();
        gdb = new global::System.Collections.Generic.List<int>();
        global::SlotPair<global::ControlStateStore> guard = global::LifecycleGuard.afdt<IconPickerForm>(this, default(bool?));
        try
        {
            InitializeComponent();
            SuspendLayout();
            gev.Text = Strings.Lookup("");
            gey.Control = gdq;
            var state = global::AppSettings2.AppSettings.aidv;
            gdw.Visible = state;
            if (global::AppSettings2.AppSettings.opSaveWindowElements)
            {
                if (global::AppSettings2.AppSettings.aifa == (global::Channel2)3)
                    ger.Checked = true;
                else if (global::AppSettings2.AppSettings.aifa == (global::Channel2)2 & state)
                    gdw.Checked = true;
                else
                    gdv.Checked = true;
                if (global::AppSettings2.AppSettings.aiey == (global::RunPhase)3)
                    gea.Checked = true;
                else if (global::AppSettings2.AppSettings.aiey == (global::RunPhase)2)
                    gdz.Checked = true;
                else
                    gdy.Checked = true;
                if (global::AppSettings2.AppSettings.aiez == (global::KeyGlyph)(-1))
                    ged.Checked = true;
                else
                    gec.Checked = true;
            }
            BuildIconGallery();
            UpdateVisibility();
            RebuildItemGroups();
            LoadSearchHistory();
            ResumeLayout();
        }
        finally
        {
            guard.tfn();
        }
    }

    internal event global::System.EventHandler<global::System.Collections.Generic.IEnumerable<global::DiaryEntry>> SelectionChanged;

    internal global::System.Collections.Generic.IEnumerable<global::DiaryEntry> SelectedItems
    {
        get
        {
            return global::System.Linq.Enumerable.Select(SelectedIds, id => global::DiaryEntry.fsx[id]);
        }
    }

    internal int[] SelectedIds
    {
        get
        {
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
            gda.Clear();
            gdb.Clear();
            var num2 = 0;
            var num3 = value.Length - 1;
            for (var i = num2; i <= num3; ++i)
            {
                gda.Add(value[i]);
                gdb.Add(global::DiaryEntry.fsx[value[i]].Id2);
            }
        }
    }

    private void IconMenuItem_Click(object sender, global::System.EventArgs e)
    {
        SetThumbnail(gdc, global::DiaryEntry.fsx[gcz], new global::System.Drawing.Icon(((global::DevComponents.DotNetBar.BaseItem)((global::DevComponents.DotNetBar.ButtonItem)sender)).Tag.ToString(), global::BitmapLoader.Size48x48).ToBitmap());
    }

    private void SetThumbnail(global::DevComponents.DotNetBar.ButtonItem button, global::DiaryEntry entry, global::System.Drawing.Bitmap bitmap)
    {
        entry.Thumbnail = bitmap;
        button.Image = RenderItemImage(entry);
        ApplyTooltip(button, entry);
    }

    private void ClearThumbnail(global::DevComponents.DotNetBar.ButtonItem button, global::DiaryEntry entry)
    {
        entry.Thumbnail = null;
        button.Image = RenderItemImage(entry);
        ApplyTooltip(button, entry);
    }

    private void ClearSelectedThumbnail()
    {
        ClearThumbnail(gdc, global::DiaryEntry.fsx[gcz]);
    }

    private void ItemButton_DoubleClick(object sender, global::System.EventArgs e)
    {
        global::DateTimeHelper.ShowItemDialog((int)((global::DevComponents.DotNetBar.BaseItem)((global::DevComponents.DotNetBar.ButtonItem)sender)).Tag);
    }

    private void ToggleItem(global::DevComponents.DotNetBar.ButtonItem button)
    {
        if ((global::System.Windows.Forms.Control.ModifierKeys & global::System.Windows.Forms.Keys.Control) == global::System.Windows.Forms.Keys.Control)
        {
            if (!global::MainForm.Instance.ActiveView.IsSaveEnabled)
            {
                global::MessageBox.agss(global::MainForm.Instance, new global::MessageOptions(Strings.Lookup(""), Strings.Lookup(""), (global::MessageIcon)1, (global::MessageButtons)1, null), default(global::DialogButtonInfo), default(global::MessageFlags));
                return;
            }
            if (gda.Count > 1 || !button.Checked)
            {
                if (button.Checked = !button.Checked)
                {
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
        var dotNetBarManagerItems = gds.Items;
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
            gcz = (int)buttonItem.Tag;
            gdc = buttonItem;
            buttonItem.Focus();
            gee.Popup(gds.PointToScreen(new global::System.Drawing.Point(buttonItem.DisplayRectangle.X, buttonItem.DisplayRectangle.Y + buttonItem.DisplayRectangle.Height)));
        }
    }

    internal void BuildIconGallery()
    {
        global::FileEntry[] array;
        if (geo.SubItems.Count > 0)
        {
            var dotNetBarManagerItems = geo.SubItems;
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
            geo.SubItems.Clear();
        }
        array = global::System.Linq.Enumerable.ToArray(global::FileAccessHelper.EnumerateEntries<global::CatalogSource, global::FileSystemEntry, global::PhysicalDirectory, global::FileEntry>(new global::PhysicalDirectory(global::FsPath.JoinStringPart(global::AppSettings2.aict.ajna.EntryValue, Strings.Lookup("")), false), global::FileType.ico, (global::Pattern)0u));
        int column = 0;
        const int itemsPerRow = 4;
        for (int num5 = 0, num6 = array.Length - 1; num5 <= num6; num5++)
        {
            var fileEntry = array[num5];
            column++;
            if (column > itemsPerRow)
                column = 1;
            if (column == 1)
            {
                var itemContainer = new global::DevComponents.DotNetBar.ItemContainer
                {
                    LayoutOrientation = global::DevComponents.DotNetBar.eOrientation.Horizontal
                };
                geo.SubItems.Add(itemContainer);
            }

            var buttonItem = new global::DevComponents.DotNetBar.ButtonItem
            {
                Image = new global::System.Drawing.Icon(fileEntry.PathText, global::BitmapLoader.Size24x24).ToBitmap()
            };
            buttonItem.Tag = fileEntry.PathText;
            gdp.SetSuperTooltip(buttonItem, new global::DevComponents.DotNetBar.SuperTooltipInfo(Strings.Lookup("") + global::StringExtensions.Capitalize(fileEntry.NameWithoutExtension, (global::Pip)1, false, null) + Strings.Lookup(""), "", "", new global::System.Drawing.Icon(fileEntry.PathText, global::BitmapLoader.Size48x48).ToBitmap(), null, global::DevComponents.DotNetBar.eTooltipColor.DarkTourquaise));
            buttonItem.Click += IconMenuItem_Click;
            geo.SubItems[geo.SubItems.Count - 1].SubItems.Add(buttonItem);
        }
    }

    internal void UpdateVisibility()
    {
        gdw.Visible = global::AppSettings2.AppSettings.aidv;
    }

    internal void ReloadSelection()
    {
        ApplySelection(global::System.Linq.Enumerable.ToArray(global::MainForm.Instance.ActiveView.Session.SourceIds));
    }

    internal void RebuildItemGroups()
    {
        var doingTips = global::AppSettings2.AppSettings.TipsDataTipsEnabled;
        gdi = 0;
        var showAll = global::AppSettings2.AppSettings.aidz;
        var groups = new global::System.Collections.Generic.List<global::ImageGroup<global::DiaryEntry>>();
        global::System.Collections.Generic.IComparer<global::ImageGroup<global::DiaryEntry>> comparerMainCategory = null;
        var dotNetBarManagerItems = gds.Items;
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
        gds.Items.Clear();
        if (gdv.Checked)
        {
            foreach (var keyValuePair in global::DiaryEntry.fsx)
            {
                if (showAll || keyValuePair.Value.Level != 1)
                {
                    var entry = keyValuePair.Value;
                    var group = new global::ImageGroup<global::DiaryEntry>("", entry.Level, null, null);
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
        if (gdw.Checked)
        {
            foreach (var keyValuePair2 in global::DiaryEntry.fsx)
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
                        group.Name = context.ZodiacSign.aixy;
                        groups.Add(group);
                    }
                    else
                        groups[groups.IndexOf(group)].Items.Add(context);
                }
            }

            comparerMainCategory = new global::DelegateComparer<global::ImageGroup<global::DiaryEntry>>((c, e) =>
                {
                    return c.Id.CompareTo(e.Id);
                });
        }
        if (ger.Checked)
        {
            global::System.Drawing.Bitmap categoryImage = null;
            foreach (var keyValuePair3 in global::DiaryEntry.fsx)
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
                        switch (context.Category)
                        {
                            case (global::AppointmentType)1:
                                categoryImage = global::ImageResources2.Image41;
                                break;

                            case (global::AppointmentType)2:
                                categoryImage = global::ImageResources2.Image30;
                                break;

                            default:
                                global::ArrayAccess.kjf(context.Category);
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
                return global::System.String.CompareOrdinal(c?.Name, e?.Name);
            });
        }
        if (comparerMainCategory != null)
        {
            if (ged.Checked)
                comparerMainCategory = global::ComparisonHelpers.WrapComparer(comparerMainCategory);
            groups.Sort(comparerMainCategory);
        }
        global::System.Collections.Generic.IComparer<global::DiaryEntry> comparerSubCategory = null;
        if (gdy.Checked)
        {
            comparerSubCategory = new global::DelegateComparer<global::DiaryEntry>((x, y) =>
                {
                    var result = global::System.String.Compare(x?.NormalizedTitle, y?.NormalizedTitle, global::System.StringComparison.InvariantCulture);
                    return result == 0 ? global::System.String.Compare(x?.CompareKey, y?.CompareKey, global::System.StringComparison.InvariantCulture) : result;
                });
        }
        else if (gdz.Checked)
        {
            comparerSubCategory = new global::DelegateComparer<global::DiaryEntry>((x, y) =>
                {
                    var result = global::System.String.Compare(x?.CompareKey, y?.CompareKey, global::System.StringComparison.InvariantCulture);
                    return result == 0 ? global::System.String.Compare(x?.NormalizedTitle, y?.NormalizedTitle, global::System.StringComparison.InvariantCulture) : result;
                });
        }
        else if (gea.Checked)
        {
            comparerSubCategory = new global::DelegateComparer<global::DiaryEntry>((x, y) =>
                {
                    return -x.Date.CompareTo(y.Date);
                });
        }
        if (comparerSubCategory != null)
        {
            if (ged.Checked)
                comparerSubCategory = global::ComparisonHelpers.WrapComparer(comparerSubCategory);
            for (int i = 0, loopTo = groups.Count - 1; i <= loopTo; i++)
                groups[i].Items.Sort(comparerSubCategory);
        }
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
            gds.Items.Add(labelItem);
            for (int k = 0, loopTo2 = group.Items.Count - 1; k <= loopTo2; k++)
            {
                var buttonItem = new global::DevComponents.DotNetBar.ButtonItem();
                var context = group.Items[k];
                buttonItem.Name = Strings.Lookup("") + context.Id2.ToString();
                buttonItem.Tag = context.Id2;
                buttonItem.Image = RenderItemImage(context);
                var titlePair = context.GetTitlePair();
                var c = titlePair.Item1;
                var c2 = titlePair.Item2;
                buttonItem.Text = c + "\r\n" + c2;
                buttonItem.ImagePosition = global::DevComponents.DotNetBar.eImagePosition.Top;
                buttonItem.ButtonStyle = global::DevComponents.DotNetBar.eButtonStyle.ImageAndText;
                buttonItem.Size = new global::System.Drawing.Size(85, 90);
                buttonItem.AutoExpandOnClick = false;
                if (doingTips)
                    ApplyTooltip(buttonItem, context);
                buttonItem.Click += ItemButton_Click;
                buttonItem.DoubleClick += ItemButton_DoubleClick;
                buttonItem.MouseDown += ItemButton_MouseDown;
                itemContainer.SubItems.Add(buttonItem);
            }
            gds.Items.Add(itemContainer);
        }
    }

    private void ApplyTooltip(global::DevComponents.DotNetBar.ButtonItem button, global::DiaryEntry entry)
    {
        gdp.SetSuperTooltip(button, new global::DevComponents.DotNetBar.SuperTooltipInfo(entry.Name, Strings.Lookup(""), entry.BulletText, button.Image, null, global::DevComponents.DotNetBar.eTooltipColor.DarkTourquaise));
    }

    private static global::System.Drawing.Image FrameImage
    {
        get
        {
            return gdd ?? (gdd = global::ImageResources2.Image54);
        }
    }

    private static global::System.Drawing.Image PlaceholderImage
    {
        get
        {
            return gde ?? (gde = global::ImageResources2.Image50);
        }
    }

    private static global::System.Drawing.Image FirstCategoryImage
    {
        get
        {
            return gdf ?? (gdf = global::ImageResources2.Image41);
        }
    }

    private static global::System.Drawing.Image OtherCategoryImage
    {
        get
        {
            return gdg ?? (gdg = global::ImageResources2.Image30);
        }
    }

    private static global::System.Drawing.Image FlagImage
    {
        get
        {
            return gdh ?? (gdh = global::ImageResources2.Image35);
        }
    }

    internal global::System.Drawing.Image RenderItemImage(global::DiaryEntry entry)
    {
        var image = new global::System.Drawing.Bitmap(82, 64, global::System.Drawing.Imaging.PixelFormat.Format32bppArgb);
        var graphics = global::System.Drawing.Graphics.FromImage(image);
        graphics.DrawImageUnscaled(FrameImage, 1, 1);
        global::System.Drawing.Image image2;
        global::System.Drawing.Bitmap bitmap = entry.Thumbnail as global::System.Drawing.Bitmap;
        image2 = bitmap ?? PlaceholderImage;
        graphics.DrawImageUnscaled(image2, 6 + (int)System.Math.Round((54 - image2.Width) / 2d), 6 + (int)System.Math.Round((54 - image2.Height) / 2d));
        global::System.Drawing.Image image3 = entry.Category == (global::AppointmentType)1 ? FirstCategoryImage : OtherCategoryImage;
        graphics.DrawImageUnscaled(image3, 66, 2);
        if (global::AppSettings2.AppSettings.aidv)
            graphics.DrawImageUnscaled(global::BitmapLoader.GetIconBitmap(entry.ZodiacSign, (global::FlagSet)1048592u, default(global::Switch?)), 66, 19);
        if (global::AppSettings2.AppSettings.aidy && entry.Flagged)
            graphics.DrawImageUnscaled(FlagImage, 66, 47);
        graphics.Flush();
        return image;
    }

    private void LoadSearchHistory()
    {
        gdq.Items.Clear();
        var num2 = 0;
        var num3 = gcx.Count - 1;
        for (var i = num2; i <= num3; ++i)
            gdq.Items.Add(gcx[i]);
        if (gcx != null && gcx.Count > 0)
            gdq.Text = gcx[gcx.Count - 1];
    }

    private void AddSearchHistory(string text)
    {
        if (!gcx.Contains(text))
        {
            gcx.Add(text);
            gdq.Items.Add(text);
            SaveSettings();
        }
    }

    private void SaveSettings()
    {
        global::AppSettings2.AppSettings.SaveChanges();
    }

    internal void ApplySelection(int[] ids)
    {
        SelectedIds = ids;
        var flag = false;
        var dotNetBarManagerItems = gds.Items;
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
                                if (!flag)
                                {
                                    gds.EnsureVisible(baseItem2);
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
        var l = 0;
        var dotNetBarManagerItems = gds.Items;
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
                        if (l > gdi && buttonItem.Text.IndexOf(text, global::System.StringComparison.OrdinalIgnoreCase) > -1)
                        {
                            gdi = l;
                            buttonItem.Focus();
                            gds.EnsureVisible(baseItem2);
                            return;
                        }
                    }
                }
            }
        }
        gdi = 0;
    }

    private void DeleteSelectedItem()
    {
        if (global::DiaryEntry.fsx.Count == 1)
        {
            global::MessageBox.agss(global::MainForm.Instance, new global::MessageOptions(Strings.Lookup(""), Strings.Lookup(""), (global::MessageIcon)2, (global::MessageButtons)1, null), default(global::DialogButtonInfo), default(global::MessageFlags));
            return;
        }
        var entry = global::DiaryEntry.fsx[gcz];
        global::MessageResult result;
        if (global::AppSettings2.AppSettings.UIShowConfirmations)
            result = global::MessageBox.agss(global::MainForm.Instance, new global::MessageOptions(Strings.Lookup("") + entry?.Name + Strings.Lookup(""), Strings.Lookup(""), (global::MessageIcon)2, (global::MessageButtons)12, null), new global::DialogButtonInfo(Strings.Lookup(""), (global::MessageResult)4), default(global::MessageFlags));
        else
            result = (global::MessageResult)3;
        if (result == (global::MessageResult)3)
        {
            var p = gcz;
            if (global::AppSettings2.AppSettings.aiej == entry.Id2)
            {
                var replacement = global::DiaryEntry.fsx.FirstOtherThan(p);
                result = global::MessageBox.agss(global::MainForm.Instance, new global::MessageOptions(Strings.Lookup("") + entry.Name + Strings.Lookup("") + replacement.Name + Strings.Lookup(""), Strings.Lookup(""), (global::MessageIcon)2, (global::MessageButtons)12, null), new global::DialogButtonInfo(Strings.Lookup(""), (global::MessageResult)4), default(global::MessageFlags));
                if (result == (global::MessageResult)4)
                    return;
                global::AppSettings2.AppSettings.aiej = replacement.Id2;
            }
            var flag = false;
            var dotNetBarManagerItems = gds.Items;
            foreach (global::DevComponents.DotNetBar.BaseItem baseItem in dotNetBarManagerItems)
            {
                if (baseItem is global::DevComponents.DotNetBar.ItemContainer)
                {
                    var num2 = 0;
                    var num3 = baseItem.SubItems.Count - 1;
                    for (var i = num2; i <= num3; ++i)
                    {
                        var baseItem2 = baseItem.SubItems[i];
                        if (baseItem2 is global::DevComponents.DotNetBar.ButtonItem buttonItem && (int)buttonItem.Tag == gcz)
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
            UpdateViewsAfterDelete(p);
            global::DiaryEntry.fsx.RemoveSilently(gcz);
            ApplySelection(global::System.Linq.Enumerable.ToArray(global::MainForm.Instance.ActiveView.Session.SourceIds));
        }
        gds.Refresh();
    }

    private void UpdateViewsAfterDelete(int id)
    {
        var mainForm = global::MainForm.Instance;
        _ = global::DiaryEntry.fsx[id].Id2;
        foreach (var thing in mainForm.ViewPairs)
        {
            var item = thing.Item1;
            var item2 = thing.Item2;
            if (item.Session.Sources.RemoveCycle(id, global::DiaryEntry.fsx.FirstOtherThan(id)))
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
        gdq.SelectionLength = gdq.Text.Length;
    }

    private void SearchBox_KeyUp(object sender, global::System.Windows.Forms.KeyEventArgs e)
    {
        var text = gdq.Text;
        if (e.KeyCode == global::System.Windows.Forms.Keys.Return && text != Strings.Lookup(""))
        {
            AddSearchHistory(text);
            FindNext(text);
        }
    }

    private void SearchBox_TextChanged(object sender, global::System.EventArgs e)
    {
        if (global::LifecycleGuard.afdu<IconPickerForm>(this))
            return;
        gdi = 0;
        var text = gdq.Text;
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
        RebuildItemGroups();
        ReloadSelection();
        gds.Refresh();
    }

    private void EditMenuItem_Click(object sender, global::System.EventArgs e)
    {
        global::DateTimeHelper.ShowItemDialog(gcz);
    }

    private void ItemPanel_MouseEnter(object sender, global::System.EventArgs e)
    {
        gds.Focus();
    }

    private void SelectMenuItem_Click(object sender, global::System.EventArgs e)
    {
        if (gdc != null)
            ToggleItem(gdc);
    }

    private void DeleteMenuItem_Click(object sender, global::System.EventArgs e)
    {
        DeleteSelectedItem();
    }

    private void ToggleFlag()
    {
        gem.Checked = !gem.Checked;
        var entry = global::DiaryEntry.fsx[gcz];
        entry.Flagged = gem.Checked;
        gdc.Image = RenderItemImage(entry);
        ApplyTooltip(gdc, entry);
    }

    private void FlagMenuItem_Click(object sender, global::System.EventArgs e)
    {
        ToggleFlag();
    }

    private void CategoryMenu_PopupOpen(object sender, global::DevComponents.DotNetBar.PopupOpenEventArgs e)
    {
        if (gek.SubItems.Count > 1)
        {
            var num2 = 1;
            var num3 = gek.SubItems.Count - 1;
            for (var i = num2; i <= num3; ++i)
            {
                gek.SubItems[0].Click -= CategoryMenuItem_Click;
                gek.SubItems.RemoveAt(0);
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
            gek.SubItems.Insert(0, buttonItem);
        }
    }

    private void PromptCategory()
    {
        string result;
        var prompt = global::PromptService.afoc(Strings.Lookup(""), new global::PromptOptions(Strings.Lookup(""), null, false), (global::MessageButtons)3, global::AppSettings2.aict.ajns, this);
        result = prompt.amux == (global::MessageResult)1 ? prompt.amuz : null;
        if (!string.IsNullOrEmpty(result))
        {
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
        global::DiaryEntry.fsx[gcz].Level = level;
        if (gdv.Checked)
        {
            RebuildItemGroups();
            gds.EnsureVisible(gdc);
            gds.Refresh();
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
        if (image != null)
            SetThumbnail(gdc, global::DiaryEntry.fsx[gcz], image);
    }

    private void LoadImageMenuItem_Click(object sender, global::System.EventArgs e)
    {
        LoadImage();
    }

    private void ContextMenu_PopupOpen(object sender, global::DevComponents.DotNetBar.PopupOpenEventArgs e)
    {
        gem.Visible = global::AppSettings2.AppSettings.aidy;
    }

    private void SetDefaultMenuItem_Click(object sender, global::System.EventArgs e)
    {
        global::AppSettings2.AppSettings.aiej = gcz;
        global::AppSettings2.AppSettings.SaveChanges();
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && gdj != null)
            gdj.Dispose();
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        gdj = new global::System.ComponentModel.Container();
        var resources = new global::System.ComponentModel.ComponentResourceManager(typeof(global::IconPickerForm));
        gdk = new global::System.Windows.Forms.ImageList(gdj);
        gdq = new global::Infragistics.Win.UltraWinEditors.UltraComboEditor();
        gdm = new global::DevComponents.DotNetBar.ItemContainer();
        gdn = new global::DevComponents.DotNetBar.ButtonItem();
        gew = new global::DevComponents.DotNetBar.ButtonItem();
        gdo = new global::DevComponents.DotNetBar.ItemContainer();
        gdt = new global::DevComponents.DotNetBar.ButtonItem();
        gdv = new global::DevComponents.DotNetBar.ButtonItem();
        gdw = new global::DevComponents.DotNetBar.ButtonItem();
        ger = new global::DevComponents.DotNetBar.ButtonItem();
        gdu = new global::DevComponents.DotNetBar.ButtonItem();
        gdx = new global::DevComponents.DotNetBar.LabelItem();
        gdy = new global::DevComponents.DotNetBar.ButtonItem();
        gdz = new global::DevComponents.DotNetBar.ButtonItem();
        gea = new global::DevComponents.DotNetBar.ButtonItem();
        geb = new global::DevComponents.DotNetBar.LabelItem();
        gec = new global::DevComponents.DotNetBar.ButtonItem();
        ged = new global::DevComponents.DotNetBar.ButtonItem();
        gdl = new global::System.Windows.Forms.Panel();
        gds = new global::DevComponents.DotNetBar.ItemPanel();
        gev = new global::DevComponents.DotNetBar.LabelX();
        gdr = new global::DevComponents.DotNetBar.Bar();
        gex = new global::DevComponents.DotNetBar.ComboBoxItem();
        gey = new global::DevComponents.DotNetBar.ControlContainerItem();
        gee = new global::DevComponents.DotNetBar.ButtonItem();
        gef = new global::DevComponents.DotNetBar.LabelItem();
        geg = new global::DevComponents.DotNetBar.ButtonItem();
        geh = new global::DevComponents.DotNetBar.ButtonItem();
        geu = new global::DevComponents.DotNetBar.ButtonItem();
        gei = new global::DevComponents.DotNetBar.LabelItem();
        gej = new global::DevComponents.DotNetBar.ButtonItem();
        gek = new global::DevComponents.DotNetBar.ButtonItem();
        gel = new global::DevComponents.DotNetBar.ButtonItem();
        gem = new global::DevComponents.DotNetBar.ButtonItem();
        gen = new global::DevComponents.DotNetBar.LabelItem();
        geo = new global::DevComponents.DotNetBar.ItemContainer();
        gep = new global::DevComponents.DotNetBar.ButtonItem();
        geq = new global::DevComponents.DotNetBar.ButtonItem();
        gdp = new global::DevComponents.DotNetBar.SuperTooltip();
        ges = new global::DevComponents.DotNetBar.Bar();
        ((global::System.ComponentModel.ISupportInitialize)gdq).BeginInit();
        gdl.SuspendLayout();
        ((global::System.ComponentModel.ISupportInitialize)gdr).BeginInit();
        ((global::System.ComponentModel.ISupportInitialize)ges).BeginInit();
        SuspendLayout();
        gdk.ColorDepth = global::System.Windows.Forms.ColorDepth.Depth32Bit;
        gdk.ImageStream = (global::System.Windows.Forms.ImageListStreamer)resources.GetObject(Strings.Lookup(""));
        ImagePlaceholders.Fill(gdk, 6);
        gdk.TransparentColor = global::System.Drawing.Color.Transparent;
        gdk.Images.SetKeyName(0, Strings.Lookup(""));
        gdk.Images.SetKeyName(1, Strings.Lookup(""));
        gdk.Images.SetKeyName(2, Strings.Lookup(""));
        gdk.Images.SetKeyName(3, Strings.Lookup(""));
        gdk.Images.SetKeyName(4, Strings.Lookup(""));
        gdk.Images.SetKeyName(5, Strings.Lookup(""));
        gdq.Anchor = global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Left | global::System.Windows.Forms.AnchorStyles.Right;
        gdq.AutoSize = false;
        gdq.DisplayStyle = global::Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
        gdq.Location = new global::System.Drawing.Point(130, 2);
        gdq.Name = Strings.Lookup("");
        gdq.NullText = Strings.Lookup("");
        gdq.Size = new global::System.Drawing.Size(149, 20);
        gdp.SetSuperTooltip(gdq, new global::DevComponents.DotNetBar.SuperTooltipInfo(Strings.Lookup(""), "", Strings.Lookup(""), (global::System.Drawing.Image)resources.GetObject(Strings.Lookup("")), null, global::DevComponents.DotNetBar.eTooltipColor.Cream, true, false, new global::System.Drawing.Size(0, 0)));
        gdq.TabIndex = 9;
        gdq.ValueChanged += SearchBox_TextChanged;
        gdq.TextChanged += SearchBox_TextChanged;
        gdq.Click += SearchBox_Click;
        gdq.KeyUp += SearchBox_KeyUp;
        gdm.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
        gdm.BeginGroup = true;
        gdm.Name = Strings.Lookup("");
        gdm.SubItems.AddRange(new global::DevComponents.DotNetBar.BaseItem[]
        {
            gdn,
            gew
        });
        gdm.TitleStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
        gdn.Image = (global::System.Drawing.Image)resources.GetObject(Strings.Lookup(""));
        gdn.Name = Strings.Lookup("");
        gdp.SetSuperTooltip(gdn, new global::DevComponents.DotNetBar.SuperTooltipInfo(Strings.Lookup(""), "", Strings.Lookup(""), (global::System.Drawing.Image)resources.GetObject(Strings.Lookup("")), null, global::DevComponents.DotNetBar.eTooltipColor.Cream, true, false, new global::System.Drawing.Size(0, 0)));
        gdn.Text = Strings.Lookup("");
        gdn.Click += NewButton_Click;
        gew.Image = (global::System.Drawing.Image)resources.GetObject(Strings.Lookup(""));
        gew.Name = Strings.Lookup("");
        gdp.SetSuperTooltip(gew, new global::DevComponents.DotNetBar.SuperTooltipInfo(Strings.Lookup(""), "", Strings.Lookup(""), (global::System.Drawing.Image)resources.GetObject(Strings.Lookup("")), null, global::DevComponents.DotNetBar.eTooltipColor.Cream, true, false, new global::System.Drawing.Size(0, 0)));
        gew.Text = Strings.Lookup("");
        gew.Click += PickButton_Click;
        gdo.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
        gdo.BeginGroup = true;
        gdo.Name = Strings.Lookup("");
        gdo.SubItems.AddRange(new global::DevComponents.DotNetBar.BaseItem[]
        {
            gdt,
            gdu
        });
        gdo.TitleStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
        gdt.AutoExpandOnClick = true;
        gdt.Image = (global::System.Drawing.Image)resources.GetObject(Strings.Lookup(""));
        gdt.Name = Strings.Lookup("");
        gdt.SubItems.AddRange(new global::DevComponents.DotNetBar.BaseItem[]
        {
            gdv,
            gdw,
            ger
        });
        gdp.SetSuperTooltip(gdt, new global::DevComponents.DotNetBar.SuperTooltipInfo(Strings.Lookup(""), "", Strings.Lookup(""), (global::System.Drawing.Image)resources.GetObject(Strings.Lookup("")), null, global::DevComponents.DotNetBar.eTooltipColor.DarkTourquaise));
        gdt.Text = Strings.Lookup("");
        gdv.Checked = true;
        gdv.Name = Strings.Lookup("");
        gdv.OptionGroup = Strings.Lookup("");
        gdv.Text = Strings.Lookup("");
        gdv.Click += ViewOption_Click;
        gdw.Name = Strings.Lookup("");
        gdw.OptionGroup = Strings.Lookup("");
        gdw.Text = Strings.Lookup("");
        gdw.Click += ViewOption_Click;
        ger.Name = Strings.Lookup("");
        ger.OptionGroup = Strings.Lookup("");
        ger.Text = Strings.Lookup("");
        ger.Click += ViewOption_Click;
        gdu.AutoExpandOnClick = true;
        gdu.Image = (global::System.Drawing.Image)resources.GetObject(Strings.Lookup(""));
        gdu.Name = Strings.Lookup("");
        gdu.SubItems.AddRange(new global::DevComponents.DotNetBar.BaseItem[]
        {
            gdx,
            gdy,
            gdz,
            gea,
            geb,
            gec,
            ged
        });
        gdp.SetSuperTooltip(gdu, new global::DevComponents.DotNetBar.SuperTooltipInfo(Strings.Lookup(""), "", Strings.Lookup(""), (global::System.Drawing.Image)resources.GetObject(Strings.Lookup("")), null, global::DevComponents.DotNetBar.eTooltipColor.DarkTourquaise));
        gdu.Text = Strings.Lookup("");
        gdx.BackColor = global::System.Drawing.Color.FromArgb(221, 231, 238);
        gdx.BorderSide = global::DevComponents.DotNetBar.eBorderSide.Bottom;
        gdx.BorderType = global::DevComponents.DotNetBar.eBorderType.SingleLine;
        gdx.Font = new global::System.Drawing.Font(Strings.Lookup(""), 8.25f, global::System.Drawing.FontStyle.Bold);
        gdx.ForeColor = global::System.Drawing.Color.FromArgb(0, 21, 110);
        gdx.Name = Strings.Lookup("");
        gdx.PaddingBottom = 3;
        gdx.PaddingLeft = 10;
        gdx.PaddingTop = 3;
        gdx.SingleLineColor = global::System.Drawing.Color.FromArgb(197, 197, 197);
        gdx.Text = Strings.Lookup("");
        gdy.Checked = true;
        gdy.Name = Strings.Lookup("");
        gdy.OptionGroup = Strings.Lookup("");
        gdy.Text = Strings.Lookup("");
        gdy.Click += ViewOption_Click;
        gdz.Name = Strings.Lookup("");
        gdz.OptionGroup = Strings.Lookup("");
        gdz.Text = Strings.Lookup("");
        gdz.Click += ViewOption_Click;
        gea.Name = Strings.Lookup("");
        gea.OptionGroup = Strings.Lookup("");
        gea.Text = Strings.Lookup("");
        gea.Click += ViewOption_Click;
        geb.BackColor = global::System.Drawing.Color.FromArgb(221, 231, 238);
        geb.BorderSide = global::DevComponents.DotNetBar.eBorderSide.Bottom;
        geb.BorderType = global::DevComponents.DotNetBar.eBorderType.SingleLine;
        geb.Font = new global::System.Drawing.Font(Strings.Lookup(""), 8.25f, global::System.Drawing.FontStyle.Bold);
        geb.ForeColor = global::System.Drawing.Color.FromArgb(0, 21, 110);
        geb.Name = Strings.Lookup("");
        geb.PaddingBottom = 3;
        geb.PaddingLeft = 10;
        geb.PaddingTop = 3;
        geb.SingleLineColor = global::System.Drawing.Color.FromArgb(197, 197, 197);
        geb.Text = Strings.Lookup("");
        gec.Checked = true;
        gec.Image = (global::System.Drawing.Image)resources.GetObject(Strings.Lookup(""));
        gec.Name = Strings.Lookup("");
        gec.OptionGroup = Strings.Lookup("");
        gec.Text = Strings.Lookup("");
        gec.Click += ViewOption_Click;
        ged.Image = (global::System.Drawing.Image)resources.GetObject(Strings.Lookup(""));
        ged.Name = Strings.Lookup("");
        ged.OptionGroup = Strings.Lookup("");
        ged.Text = Strings.Lookup("");
        ged.Click += ViewOption_Click;
        gdl.BackColor = global::System.Drawing.Color.FromArgb(167, 200, 236);
        gdl.Controls.Add(gds);
        gdl.Controls.Add(gev);
        gdl.Dock = global::System.Windows.Forms.DockStyle.Fill;
        gdl.Location = new global::System.Drawing.Point(0, 55);
        gdl.Name = Strings.Lookup("");
        gdl.Padding = new global::System.Windows.Forms.Padding(1);
        gdl.Size = new global::System.Drawing.Size(281, 292);
        gdl.TabIndex = 16;
        gds.AutoScroll = true;
        gds.BackgroundStyle.BackColor = global::System.Drawing.Color.White;
        gds.BackgroundStyle.BorderColor = global::System.Drawing.Color.FromArgb(127, 157, 185);
        gds.BackgroundStyle.BorderLeft = global::DevComponents.DotNetBar.eStyleBorderType.Solid;
        gds.BackgroundStyle.BorderRight = global::DevComponents.DotNetBar.eStyleBorderType.Solid;
        gds.BackgroundStyle.BorderTop = global::DevComponents.DotNetBar.eStyleBorderType.Solid;
        gds.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
        gds.BackgroundStyle.PaddingBottom = 1;
        gds.BackgroundStyle.PaddingLeft = 1;
        gds.BackgroundStyle.PaddingRight = 1;
        gds.BackgroundStyle.PaddingTop = 1;
        gds.ContainerControlProcessDialogKey = true;
        gds.Dock = global::System.Windows.Forms.DockStyle.Fill;
        gds.ItemSpacing = 4;
        gds.LayoutOrientation = global::DevComponents.DotNetBar.eOrientation.Vertical;
        gds.LicenseKey = Strings.Lookup("");
        gds.Location = new global::System.Drawing.Point(1, 1);
        gds.Name = "IP";
        gds.Size = new global::System.Drawing.Size(279, 250);
        gds.Style = global::DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
        gds.TabIndex = 0;
        gds.Text = Strings.Lookup("");
        gds.MouseEnter += ItemPanel_MouseEnter;
        gev.AntiAlias = false;
        gev.BackColor = global::System.Drawing.Color.White;
        gev.BackgroundStyle.BackColor = global::System.Drawing.Color.FromArgb(255, 255, 255);
        gev.BackgroundStyle.BorderBottom = global::DevComponents.DotNetBar.eStyleBorderType.Solid;
        gev.BackgroundStyle.BorderBottomColor = global::System.Drawing.Color.FromArgb(127, 157, 185);
        gev.BackgroundStyle.BorderLeft = global::DevComponents.DotNetBar.eStyleBorderType.Solid;
        gev.BackgroundStyle.BorderLeftColor = global::System.Drawing.Color.FromArgb(127, 157, 185);
        gev.BackgroundStyle.BorderRight = global::DevComponents.DotNetBar.eStyleBorderType.Solid;
        gev.BackgroundStyle.BorderRightColor = global::System.Drawing.Color.FromArgb(127, 157, 185);
        gev.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
        gev.Dock = global::System.Windows.Forms.DockStyle.Bottom;
        gev.Image = (global::System.Drawing.Image)resources.GetObject(Strings.Lookup(""));
        gev.Location = new global::System.Drawing.Point(1, 251);
        gev.Name = Strings.Lookup("");
        gev.PaddingBottom = 3;
        gev.Size = new global::System.Drawing.Size(279, 40);
        gev.TabIndex = 19;
        gev.WordWrap = true;
        gdr.BackColor = global::System.Drawing.Color.Transparent;
        gdr.Dock = global::System.Windows.Forms.DockStyle.Top;
        gdr.DockLine = 1;
        gdr.FadeEffect = true;
        gdr.Font = new global::System.Drawing.Font(Strings.Lookup(""), 9f);
        gdr.Items.AddRange(new global::DevComponents.DotNetBar.BaseItem[]
        {
            gdm,
            gdo,
            gex,
            gey
        });
        gdr.Location = new global::System.Drawing.Point(0, 0);
        gdr.Name = Strings.Lookup("");
        gdr.RoundCorners = false;
        gdr.Size = new global::System.Drawing.Size(281, 55);
        gdr.Stretch = true;
        gdr.Style = global::DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
        gdr.TabIndex = 17;
        gdr.TabStop = false;
        gdr.Text = Strings.Lookup("");
        gdr.WrapItemsDock = true;
        gex.ComboWidth = 150;
        gex.DropDownHeight = 106;
        gex.DropDownStyle = global::System.Windows.Forms.ComboBoxStyle.DropDown;
        gex.ItemHeight = 18;
        gex.Name = Strings.Lookup("");
        gex.Visible = false;
        gex.WatermarkText = Strings.Lookup("");
        gey.AllowItemResize = true;
        gey.MenuVisibility = global::DevComponents.DotNetBar.eMenuVisibility.VisibleAlways;
        gey.Name = Strings.Lookup("");
        gey.Stretch = true;
        gee.Name = Strings.Lookup("");
        gee.SubItems.AddRange(new global::DevComponents.DotNetBar.BaseItem[]
        {
            gef,
            geg,
            geh,
            geu,
            gei,
            gej,
            gek,
            gem,
            gen,
            geo,
            gep,
            geq
        });
        gee.Text = Strings.Lookup("");
        gee.Visible = false;
        gee.PopupOpen += ContextMenu_PopupOpen;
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
        geg.Image = (global::System.Drawing.Image)resources.GetObject(Strings.Lookup(""));
        geg.Name = Strings.Lookup("");
        gdp.SetSuperTooltip(geg, new global::DevComponents.DotNetBar.SuperTooltipInfo(Strings.Lookup(""), "", Strings.Lookup(""), (global::System.Drawing.Image)resources.GetObject(Strings.Lookup("")), null, global::DevComponents.DotNetBar.eTooltipColor.DarkTourquaise));
        geg.Text = Strings.Lookup("");
        geg.Click += SelectMenuItem_Click;
        geh.Image = (global::System.Drawing.Image)resources.GetObject(Strings.Lookup(""));
        geh.Name = Strings.Lookup("");
        gdp.SetSuperTooltip(geh, new global::DevComponents.DotNetBar.SuperTooltipInfo(Strings.Lookup(""), "", Strings.Lookup(""), (global::System.Drawing.Image)resources.GetObject(Strings.Lookup("")), null, global::DevComponents.DotNetBar.eTooltipColor.DarkTourquaise));
        geh.Text = Strings.Lookup("");
        geh.Click += EditMenuItem_Click;
        geu.Image = (global::System.Drawing.Image)resources.GetObject(Strings.Lookup(""));
        geu.Name = Strings.Lookup("");
        gdp.SetSuperTooltip(geu, new global::DevComponents.DotNetBar.SuperTooltipInfo(Strings.Lookup(""), "", Strings.Lookup(""), (global::System.Drawing.Image)resources.GetObject(Strings.Lookup("")), null, global::DevComponents.DotNetBar.eTooltipColor.DarkTourquaise));
        geu.Text = Strings.Lookup("");
        geu.Click += SetDefaultMenuItem_Click;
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
        gej.Image = (global::System.Drawing.Image)resources.GetObject(Strings.Lookup(""));
        gej.Name = Strings.Lookup("");
        gdp.SetSuperTooltip(gej, new global::DevComponents.DotNetBar.SuperTooltipInfo(Strings.Lookup(""), "", Strings.Lookup(""), (global::System.Drawing.Image)resources.GetObject(Strings.Lookup("")), null, global::DevComponents.DotNetBar.eTooltipColor.DarkTourquaise));
        gej.Text = Strings.Lookup("");
        gej.Click += DeleteMenuItem_Click;
        gek.Image = (global::System.Drawing.Image)resources.GetObject(Strings.Lookup(""));
        gek.Name = Strings.Lookup("");
        gek.SubItems.AddRange(new global::DevComponents.DotNetBar.BaseItem[]
        {
            gel
        });
        gdp.SetSuperTooltip(gek, new global::DevComponents.DotNetBar.SuperTooltipInfo(Strings.Lookup(""), "", Strings.Lookup(""), (global::System.Drawing.Image)resources.GetObject(Strings.Lookup("")), null, global::DevComponents.DotNetBar.eTooltipColor.DarkTourquaise));
        gek.Text = Strings.Lookup("");
        gek.PopupOpen += CategoryMenu_PopupOpen;
        gel.BeginGroup = true;
        gel.Image = (global::System.Drawing.Image)resources.GetObject(Strings.Lookup(""));
        gel.Name = Strings.Lookup("");
        gel.Text = Strings.Lookup("");
        gel.Click += NewCategoryMenuItem_Click;
        gem.Image = (global::System.Drawing.Image)resources.GetObject(Strings.Lookup(""));
        gem.Name = Strings.Lookup("");
        gem.Text = Strings.Lookup("");
        gem.Click += FlagMenuItem_Click;
        gen.BackColor = global::System.Drawing.Color.FromArgb(221, 231, 238);
        gen.BorderSide = global::DevComponents.DotNetBar.eBorderSide.Bottom;
        gen.BorderType = global::DevComponents.DotNetBar.eBorderType.SingleLine;
        gen.ForeColor = global::System.Drawing.Color.FromArgb(0, 21, 110);
        gen.Name = Strings.Lookup("");
        gen.PaddingBottom = 2;
        gen.PaddingLeft = 10;
        gen.PaddingTop = 2;
        gen.SingleLineColor = global::System.Drawing.Color.FromArgb(197, 197, 197);
        gen.Text = Strings.Lookup("");
        geo.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
        geo.LayoutOrientation = global::DevComponents.DotNetBar.eOrientation.Vertical;
        geo.Name = Strings.Lookup("");
        geo.TitleStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
        gep.Image = (global::System.Drawing.Image)resources.GetObject(Strings.Lookup(""));
        gep.Name = Strings.Lookup("");
        gdp.SetSuperTooltip(gep, new global::DevComponents.DotNetBar.SuperTooltipInfo(Strings.Lookup(""), "", Strings.Lookup(""), (global::System.Drawing.Image)resources.GetObject(Strings.Lookup("")), null, global::DevComponents.DotNetBar.eTooltipColor.DarkTourquaise));
        gep.Text = Strings.Lookup("");
        gep.Click += LoadImageMenuItem_Click;
        geq.Image = (global::System.Drawing.Image)resources.GetObject(Strings.Lookup(""));
        geq.Name = Strings.Lookup("");
        gdp.SetSuperTooltip(geq, new global::DevComponents.DotNetBar.SuperTooltipInfo(Strings.Lookup(""), "", Strings.Lookup(""), (global::System.Drawing.Image)resources.GetObject(Strings.Lookup("")), null, global::DevComponents.DotNetBar.eTooltipColor.DarkTourquaise));
        geq.Text = Strings.Lookup("");
        geq.Click += ClearImageMenuItem_Click;
        gdp.DefaultFont = new global::System.Drawing.Font(Strings.Lookup(""), 8f);
        gdp.LicenseKey = Strings.Lookup("");
        gdp.MinimumTooltipSize = new global::System.Drawing.Size(150, 50);
        gdp.PositionBelowControl = false;
        ges.Font = new global::System.Drawing.Font(Strings.Lookup(""), 9f);
        ges.Items.AddRange(new global::DevComponents.DotNetBar.BaseItem[]
        {
            gee
        });
        ges.Location = new global::System.Drawing.Point(25, 46);
        ges.Name = Strings.Lookup("");
        ges.SaveLayoutChanges = false;
        ges.Size = new global::System.Drawing.Size(137, 25);
        ges.Stretch = true;
        ges.Style = (global::DevComponents.DotNetBar.eDotNetBarStyle)4;
        ges.TabIndex = 18;
        ges.TabStop = false;
        ges.Text = Strings.Lookup("");
        ges.Visible = false;
        AutoScaleDimensions = new global::System.Drawing.SizeF(6f, 13f);
        AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
        BackColor = global::System.Drawing.Color.FromArgb(207, 228, 248);
        Controls.Add(gdl);
        Controls.Add(gdq);
        Controls.Add(gdr);
        Controls.Add(ges);
        Name = Strings.Lookup("");
        Size = new global::System.Drawing.Size(281, 347);
        ((global::System.ComponentModel.ISupportInitialize)gdq).EndInit();
        gdl.ResumeLayout(false);
        ((global::System.ComponentModel.ISupportInitialize)gdr).EndInit();
        ((global::System.ComponentModel.ISupportInitialize)ges).EndInit();
        ResumeLayout(false);
    }
}
