/*
 * Shows every entry of Cycle2.Registry as a checkable, grouped list with a colour swatch per
 * entry, and a toolbar to edit, delete, recolour, lock and bulk-check entries. RebuildItems fills
 * the list, builds the swatch image list and binds the palette buttons. Handlers then change the
 * registry entries and raise CheckedItemsChanged with the checked entries. Four shared flags
 * (fModified, fRefreshing, doListviewHover, fSkipUpdate) decide when a check change raises that
 * event. Each item's Tag holds its registry key, and every lookup goes through it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using Control = System.Windows.Forms.Control;
using Image = System.Drawing.Image;
using Panel = System.Windows.Forms.Panel;

internal class EntryListPanel : ActivatableView
{
    /// <summary>
    /// True while the list is rebuilt or checks are set in code; lstvw_ItemChecked then raises no
    /// CheckedItemsChanged.
    /// </summary>
    private bool fModified;
    /// <summary>
    /// True only inside RefreshControls; while set, the group button handlers toggle their own
    /// check but leave the items alone.
    /// </summary>
    private bool fRefreshing;
    /// <summary>
    /// lstvw_ItemChecked does nothing unless this is true. It is set while the mouse is over the
    /// list and around the bulk-check loops.
    /// </summary>
    private bool doListviewHover;
    /// <summary>
    /// Set by the bulk-check handlers so each item's check event does not raise
    /// CheckedItemsChanged; they raise it once at the end instead.
    /// </summary>
    private bool fSkipUpdate;
    /// <summary>
    /// Palette of 5 rows by 8 columns. GroupToolBar maps each row to one container of colour
    /// buttons in bpColors, in order.
    /// </summary>
    private Color[,] fColors;
    /// <summary>
    /// The first half holds one swatch per registry entry, in registry order. The second half holds
    /// the same swatches with the lock overlay, so entry n's overlay image is at n + count/2.
    /// </summary>
    private ImageList imgColors;
    /// <summary>
    /// Last mouse position over the list, converted by PointConverter; the hover tips are placed
    /// there.
    /// </summary>
    Point posm;

    /// <summary>
    /// The default id of -1 is what btnAdd_Click passes. The dialog is modal, owned by the main
    /// form, and disposed when it closes.
    /// </summary>
    internal static void ShowEditDialog(int id = -1)
    {
        using (ReminderEditForm form = new ReminderEditForm())
        {
            form.LoadItem(id);
            form.ShowDialog(MainForm.Instance);
        }
    }

    internal EntryListPanel()
    {
        // Set before InitializeComponent so that check events raised while the list is first built
        // are not forwarded.
        fModified = true;
        // Must be assigned before RebuildItems, because GroupToolBar reads it to colour and tag
        // the palette buttons.
        fColors = new Color[,] {
    { Color.FromArgb (224, 224, 224), Color.FromArgb (255, 192, 192), Color.FromArgb (255, 224, 192), Color.FromArgb (255, 255, 192), Color.FromArgb (192, 255, 192), Color.FromArgb (192, 255, 255), Color.FromArgb (192, 192, 255), Color.FromArgb (255, 192, 255) },
    { Color.FromArgb (192, 192, 192), Color.FromArgb (255, 128, 128), Color.FromArgb (255, 192, 128), Color.FromArgb (255, 255, 128), Color.FromArgb (128, 255, 128), Color.FromArgb (128, 255, 255), Color.FromArgb (128, 128, 255), Color.FromArgb (255, 128, 255) },
    { Color.FromArgb (128, 128, 128), Color.FromArgb (255, 0, 0), Color.FromArgb (255, 128, 0), Color.Yellow, Color.Lime, Color.Cyan, Color.Blue, Color.Fuchsia },
    { Color.FromArgb (64, 64, 64), Color.FromArgb (192, 0, 0), Color.FromArgb (192, 64, 0), Color.FromArgb (192, 192, 0), Color.FromArgb (0, 192, 0), Color.FromArgb (0, 192, 192), Color.FromArgb (0, 0, 192), Color.FromArgb (192, 0, 192) },
    { Color.FromArgb (0, 0, 0), Color.FromArgb (128, 0, 0), Color.FromArgb (128, 64, 0), Color.Olive, Color.Green, Color.Teal, Color.Navy, Color.Purple }};

        InitializeComponent();
        RebuildItems();
    }

    /// <summary>
    /// Returns a square bitmap of the given side length, filled with a single colour.
    /// </summary>
    private Image ColorBitmap(Color color, int ImageSize = 14)
    {
        var bmp = new Bitmap(ImageSize, ImageSize);
        Graphics graph = Graphics.FromImage(bmp);
        graph.Clear(color);
        graph.Flush();
        return bmp;
    }

    /// <summary>
    /// Chooses each item's swatch: the plain one, or the locked one when the locked-preset setting
    /// is on and the entry is locked. The modulo recovers the plain index whatever state the item
    /// was in before. For 10 entries (20 images), locked item 3 gets index 13, and a later unlocked
    /// pass gives 13 % 10 = 3.
    /// </summary>
    internal void UpdateImageIndices()
    {
        bool showLocked = AppSettings2.AppSettings.UIShowDisabledPresets;
        int colorCount = imgColors.Images.Count / 2;
        for (int i = 0, loopTo = lstvw.Items.Count - 1; i <= loopTo; i++)
        {
            var entry = Cycle2.Registry[(int)lstvw.Items[i].Tag];
            int colorIndex = lstvw.Items[i].ImageIndex % colorCount;
            if (showLocked)
            {
                lstvw.Items[i].ImageIndex = entry.IsLocked ? colorIndex + colorCount : colorIndex;
            }
            else
            {
                lstvw.Items[i].ImageIndex = colorIndex;
            }
        }
    }

    /// <summary>
    /// Rebuilds the whole list from the registry. The swatches, columns, groups and items are
    /// recreated each time, so entries added to or removed from the registry show up only after
    /// this runs.
    /// </summary>
    internal void RebuildItems()
    {
        SuspendLayout();
        fModified = true;
        labelItem8.Width = Width - 125;
        bar1.Width = Width - 2;

        imgColors = new ImageList() { ImageSize = new Size(14, 14), ColorDepth = ColorDepth.Depth32Bit };
        // One plain swatch per entry, in the same enumeration order as the item loop below, so
        // item n and image n belong to the same entry.
        foreach (KeyValuePair<int, Cycle2> icl in Cycle2.Registry)
            imgColors.Images.Add(ColorBitmap(ColorValue.ToSystemColor(icl.Value.Color), 14));
        // The upper bound is read once, before any image is appended, so only the plain swatches
        // are copied. Each copy gets the overlay drawn at (7,1) and is appended to the second
        // half.
        for (int i = 0, loopTo = imgColors.Images.Count - 1; i <= loopTo; i++)
        {
            var g = imgColors.Images[i];
            Graphics.FromImage(g).DrawImage(ImageResources2.Image57, 7, 1);
            imgColors.Images.Add(g);
        }


        lstvw.SmallImageList = imgColors;
        lstvw.Items.Clear();
        lstvw.Groups.Clear();
        lstvw.Columns.Clear();
        lstvw.Columns.Add(Strings.Lookup(""), Strings.Lookup(""), 130);
        lstvw.Columns.Add(Strings.Lookup(""), Strings.Lookup(""), 85);
        lstvw.Groups.Add("g1", EnumAttributes.GetDisplayName(Level4.Internal, null) + Strings.Lookup(""));
        lstvw.Groups.Add("g2", EnumAttributes.GetDisplayName(Level4.Custom, null) + Strings.Lookup(""));
        lstvw.Groups.Add("g3", EnumAttributes.GetDisplayName(Level4.Partial, null) + Strings.Lookup(""));
        lstvw.Groups.Add("g6", EnumAttributes.GetDisplayName(Level4.HemoGlobins, null));
        lstvw.Groups.Add("g4", EnumAttributes.GetDisplayName(Level4.Alkaline, null) + Strings.Lookup(""));
        lstvw.Groups.Add("g5", EnumAttributes.GetDisplayName(Level4.Fictive, null) + Strings.Lookup(""));
        // Each group's Tag is set to its own key, and the bulk-check handlers select items by
        // comparing against that Tag.
        for (int i = 1; i <= 6; i++)
            lstvw.Groups[string.Concat("g", i.ToString())].Tag = string.Concat("g", i.ToString());

        // n tracks the index of the item just added; it is used for Tag, ImageIndex and the
        // default check.
        int n = -1;
        foreach (KeyValuePair<int, Cycle2> itm in Cycle2.Registry)
        {
            n += 1;
            // Entries with a non-zero duration show it as days, a dot, hours, a colon and minutes,
            // with hours and minutes formatted by the looked-up pattern. For 2 days, 5 hours and 7
            // minutes the text starts with "2.", followed by 5, a colon and 7 in that pattern.
            if (itm.Value.Duration.TotalDays != 0d)
            {
                lstvw.Items.Add(new ListViewItem(new[]
                {itm.Value.Name, itm.Value.Duration.Days.ToString() + "." + itm.Value.Duration.Hours.ToString(Strings.Lookup("0")) + ":"
                + itm.Value.Duration.Minutes.ToString(Strings.Lookup("0"))},
                lstvw.Groups[string.Concat("g", ((int)itm.Value.Kind).ToString())]));
            }
            else
            {
                // Zero-duration entries show a label for the template kind and the template's page
                // ShortKeys, comma-joined in parentheses. With no template, the switch takes the
                // "-" branch and the null join adds nothing, so the text is "-()".
                lstvw.Items.Add(new ListViewItem(new[] { itm.Value.Name,
            (itm.Value.Template?.Kind switch
            {
                Stage3.bpPrecise => Strings.Lookup(""),
                Stage3.bpApproximate => Strings.Lookup(""),
                Stage3.bpSignalized => Strings.Lookup(""),
                Stage3.bpNonSignalized => Strings.Lookup(""),
                _ => "-",
            }) + "(" + (itm.Value.Template == null ? null : string.Join(",", itm.Value.Template.Pages.Select(x => x.ShortKey))) + ")" }, lstvw.Groups[string.Concat("g", ((int)itm.Value.Kind).ToString())]));
            }

            // The Tag holds the registry key, not the list position; every later lookup casts it
            // back to int.
            lstvw.Items[n].Tag = itm.Key;
            lstvw.Items[n].ImageIndex = n;
            // Entries of kind Internal start out checked.
            if (itm.Value.Kind == Level4.Internal)
                lstvw.Items[n].Checked = true;
        }

        GroupToolBar();
        UpdateImageIndices();
        fModified = false;
        RefreshControls();
        ResumeLayout();
    }

    /// <summary>
    /// Walks the colour containers row by row and their buttons column by column. Each button gets
    /// fColors[row, column] as its Tag and swatch image, plus the click and hover handlers.
    /// Non-container items in bpColors do not advance the row.
    /// </summary>
    private void GroupToolBar()
    {
        int itemscount = 0;
        int itemsGroupcount = 0;
        foreach (BaseItem itm in bpColors.SubItems)
        {
            if (itm is ItemContainer)
            {
                itemscount += 1;
                itemsGroupcount = 0;
                foreach (ButtonItem itmi in itm.SubItems)
                {
                    itemsGroupcount += 1;
                    itmi.Checked = false;
                    itmi.Tag = fColors[itemscount - 1, itemsGroupcount - 1];
                    itmi.Image = ColorBitmap(fColors[itemscount - 1, itemsGroupcount - 1]);
                    itmi.Click += ColorButton_Click;
                    itmi.MouseEnter += ColorButton_MouseEnter;
                }
            }
        }
    }

    void ColorButton_Click(object sender, EventArgs e)
    {
        ApplyColor((Color)((ButtonItem)sender).Tag);
    }

    /// <summary>
    /// The RGB tooltip is built on first hover only, and reused once the button has one.
    /// </summary>
    void ColorButton_MouseEnter(object sender, EventArgs e)
    {
        var clor = (Color)((ButtonItem)sender).Tag;
        {
            if (superTooltip1.GetSuperTooltip((ButtonItem)sender) == null)
                superTooltip1.SetSuperTooltip((ButtonItem)sender, new SuperTooltipInfo(clor.Name, "",
                    Strings.Lookup("") + clor.R.ToString() + Strings.Lookup("") + clor.G.ToString() + Strings.Lookup("") + clor.B.ToString(), null, null, eTooltipColor.Gray));
        }
    }

    /// <summary>
    /// Raised with the currently checked entries after a user check change, a rename, a colour
    /// change or a bulk toggle.
    /// </summary>
    internal event EventHandler<IEnumerable<Cycle2>> CheckedItemsChanged;
    internal Cycle2[] CheckedItems
    {
        get
        {
            return lstvw.CheckedItems.Cast<ListViewItem>().Select(item => Cycle2.Registry[(int)item.Tag]).ToArray();
        }

        // fModified is held while checks are set, so the per-item check events do not raise
        // CheckedItemsChanged. An item is checked when some given entry's Id2 equals its Tag key;
        // all other items are unchecked.
        set
        {
            fModified = true;

            var enumerator = lstvw.Items.GetEnumerator();
            try
            {
                while (enumerator.MoveNext())
                {
                    var item = ((ListViewItem)enumerator.Current);
                    {
                        item.Checked = value.Any(c => c.Id2 == (int)item.Tag);
                    }
                }
            }
            finally
            {
                if (enumerator is IDisposable)
                    ((IDisposable)enumerator).Dispose();
            }

            fModified = false;
        }
    }

    internal int[] CheckedIds
    {
        get
        {
            return lstvw.CheckedItems.Cast<ListViewItem>().Select(e => (int)e.Tag).ToArray();
        }

        // Same as the CheckedItems setter, but matches the items' Tag keys directly against the
        // given ids.
        set
        {
            fModified = true;

            foreach (ListViewItem dr in lstvw.Items)
            {
                dr.Checked = value.Contains((int)dr.Tag);
            }

            fModified = false;
        }
    }

    private void lstvw_AfterLabelEdit(object sender, LabelEditEventArgs e)
    {
        // WinForms passes a null Label when editing is cancelled or the text is left unchanged.
        // Both cases, and names under 3 characters, are rejected with a notification next to the
        // item.
        if (e.Label == null || e.Label.Length < 3)
        {
            e.CancelEdit = true;
            GlobalSettings.Notifier.ShowNotification("", Strings.Lookup(""), AlertStyle.Error, lstvw.PointToScreen(PointConverter.Location(lstvw.Items[e.Item].Bounds)), false);
            return;
        }

        Cycle2.Registry[(int)lstvw.Items[e.Item].Tag].Name = e.Label;
        CheckedItemsChanged?.Invoke(this, CheckedItems);
    }

    private void lstvw_BeforeLabelEdit(object sender, LabelEditEventArgs e)
    {
        // Only entries flagged IsFixed can be renamed in place.
        if (!Cycle2.Registry[(int)lstvw.Items[e.Item].Tag].IsFixed)
            e.CancelEdit = true;
    }

    /// <summary>
    /// Deletes the selected entry. With nothing selected, GetIndex gives -1 and the registry lookup
    /// throws, which the catch turns into a quiet return.
    /// </summary>
    private void DelPresetC()
    {
        int fasIndx = GetIndex();
        string ms;
        Cycle2 m;
        try
        {
            m = Cycle2.Registry[fasIndx];
        }
        catch
        {
            return;
        }

        MessageResult res;
        // When confirmations are turned off, the delete goes ahead as if Yes was chosen.
        if (AppSettings2.AppSettings.UIShowConfirmations)
        {
            res = MessageBox.Show(MainForm.Instance, new MessageOptions(Strings.Lookup("") + m.Name + Strings.Lookup(""),
            Strings.Lookup(""), MessageIcon.Warning, MessageButtons.YesNo, null),
            new DialogButtonInfo(Strings.Lookup(""), MessageResult.No),
            MessageFlags.None);
        }
        else
        {
            res = MessageResult.Yes;
        }

        if (res == MessageResult.Yes)
        {
            // Deletion is refused, with a list of names, if other entries depend on this one or
            // any activity references it.
            if (Cycle2.Registry[fasIndx].FindDependents(out Cycle2[] dependents))
            {
                ms = Strings.Lookup("") + string.Join(", ", dependents.Select(x => x.Name)) + Strings.Lookup("");
                MessageBox.Show(MainForm.Instance, new MessageOptions(ms, Strings.Lookup(""), MessageIcon.Warning, MessageButtons.OK, null), default(DialogButtonInfo), MessageFlags.None);
                return;
            }

            if (Cycle2.Registry[fasIndx].FindReferencingSets(out Activity[] si))
            {
                ms = Strings.Lookup("") + string.Join(", ", si.Select(x => x.Name)) + Strings.Lookup("");
                MessageBox.Show(MainForm.Instance, new MessageOptions(ms, Strings.Lookup(""), MessageIcon.Warning, MessageButtons.OK, null), default(DialogButtonInfo), MessageFlags.None);
                return;
            }

            // Views are cleaned up before the registry entry is removed, because RemoveFromViews
            // reads Cycle2.Registry[id].
            RemoveFromViews(fasIndx);
            RemoveFromList(fasIndx);
            // A template whose Kind is non-zero is removed from the page repository together with
            // the entry.
            if (m.Template != null && m.Template.Kind != 0)
            {
                PageGroup.Repository.Remove(m.Template.Id2);
            }

            Cycle2.Registry.Remove(fasIndx);
            // Re-applies the active session's cycle ids as the checked set, without raising
            // CheckedItemsChanged.
            CheckedIds = MainForm.Instance.ActiveView.Session.CycleIds.ToArray();
        }
    }

    /// <summary>
    /// Every view whose cycle list actually changes is reloaded. If that view belongs to the
    /// controller's dock item, the entry tabs are rebuilt too.
    /// </summary>
    private void RemoveFromViews(int id)
    {
        MainForm mainForm = MainForm.Instance;
        foreach ((ExportableView view, DockContainerItem item) in mainForm.ViewPairs)
        {
            if (view.Session.Cycles.RemoveCycle(id, Cycle2.Registry[id]))
            {
                view.Reload(true, false);
                if (item.Id == mainForm.Controller.DockItem.Id)
                {
                    mainForm.RebuildEntryTabs(null, null, false);
                }
            }
        }
    }

    /// <summary>
    /// Finds the item whose Tag key equals id and removes it from the list.
    /// </summary>
    private void RemoveFromList(int id)
    {
        int i = 0;
        for (int loopTo = lstvw.Items.Count - 1, lp = 0; lp <= loopTo; lp++)
        {
            if ((int)lstvw.Items[lp].Tag == id)
            {
                i = lp;
                break;
            }
        }

        lstvw.Items.RemoveAt(i);
    }

    /// <summary>
    /// Syncs the toolbar with the selection and check state. fRefreshing is held so the group
    /// button handlers don't re-check items in the meantime.
    /// </summary>
    private void RefreshControls()
    {
        fRefreshing = true;
        btnApplyIcons.Visible = AppSettings2.AppSettings.UIShowDisabledPresets;

        Cycle2 itm = null;
        int indx = GetIndex();
        if (indx > -1)
        {
            itm = Cycle2.Registry[indx];
        }

        if (itm != null)
        {
            // Edit and delete are enabled only for entries whose Id2 is greater than 19.
            btnEdit.Enabled = itm.Id2 > 19;
            btnDelete.Enabled = itm.Id2 > 19;
            btnClone.Enabled = lstvw.SelectedItems.Count > 0;
            btnApplyIcons.Enabled = btnClone.Enabled;
            btnApplyIcons.Checked = itm.IsLocked;
        }
        else
        {
            btnEdit.Enabled = false;
            btnDelete.Enabled = false;
            btnClone.Enabled = false;
            btnApplyIcons.Enabled = false;
        }

        btnCheckAll.Checked = lstvw.CheckedItems.Count == lstvw.Items.Count;
        // The first three group buttons count as checked at a fixed number of checked items.
        // Groups g4 and g6 count as checked when all their items are checked and there is at least
        // one.
        btnGrp1.Checked = GroupCount("g1") == 4;
        btnGrp2.Checked = GroupCount("g2") == 3;
        btnGrp3.Checked = GroupCount("g3") == 3;
        btnGrp4.Checked = GroupCount("g4") == lstvw.Groups["g4"].Items.Count & GroupCount("g4") > 0;
        btnGrp5.Checked = GroupCount("g6") == lstvw.Groups["g6"].Items.Count & GroupCount("g6") > 0;
        fRefreshing = false;
    }

    private int GroupCount(string H)
    {
        int col = 0;
        for (int i = 0, loopTo = lstvw.Groups[H].Items.Count - 1; i <= loopTo; i++)
        {
            if (lstvw.Groups[H].Items[i].Checked)
            {
                col += 1;
            }
        }

        return col;
    }

    /// <summary>
    /// Returns the registry key of the selected item, or -1 when nothing is selected; it is not a
    /// list index.
    /// </summary>
    private int GetIndex()
    {
        if (lstvw.SelectedItems.Count <= 0)
        {
            return -1;
        }

        return (int)lstvw.SelectedItems[0].Tag;
    }

    private void lstvw_ItemChecked(object sender, ItemCheckedEventArgs e)
    {
        if (doListviewHover)
        {
            // Nothing is forwarded while checks are set in code, during a bulk toggle, or when no
            // item is left checked. RefreshControls still runs.
            if (!fModified && lstvw.CheckedItems.Count > 0 && !fSkipUpdate)
                CheckedItemsChanged?.Invoke(this, CheckedItems);
            RefreshControls();
        }
    }

    void lstvw_ItemMouseHover(object sender, ListViewItemMouseHoverEventArgs e)
    {
        // Picks the tip text by IsFixed and by whether the locked state is shown; the four
        // branches differ only in their looked-up strings.
        var i = Cycle2.Registry[(int)e.Item.Tag];
        if (i == null)
            return;
        if (!i.IsFixed)
        {
            if (i.IsLocked && AppSettings2.AppSettings.UIShowDisabledPresets)
            {
                TipsHost.ShowTip(e.Item.Text + Strings.Lookup(""), i.Description, Strings.Lookup(""),
                              null, lstvw.PointToScreen(posm), null, null, false);
            }
            else
            {
                TipsHost.ShowTip(e.Item.Text + Strings.Lookup(""), i.Description, Strings.Lookup(""), null,
                              lstvw.PointToScreen(posm), null, null, false);
            }
        }
        else if (i.IsLocked && AppSettings2.AppSettings.UIShowDisabledPresets)
        {
            TipsHost.ShowTip(e.Item.Text + Strings.Lookup(""), i.Description, Strings.Lookup(""),
                              null, lstvw.PointToScreen(posm), null, null, false);
        }
        else
        {
            TipsHost.ShowTip(e.Item.Text + Strings.Lookup(""), i.Description, Strings.Lookup(""), null,
                              lstvw.PointToScreen(posm), null, null, false);
        }
    }
    /// <summary>
    /// Unchecks every palette button, then checks the first one whose Tag equals c. Color equality
    /// also compares the known-colour state, so a named colour does not match a FromArgb colour
    /// with the same components.
    /// </summary>
    void CheckColorButton(Color c)
    {
        foreach (BaseItem itm in bpColors.SubItems)
        {
            if (itm is ItemContainer)
            {
                foreach (BaseItem itmi in itm.SubItems)
                    ((ButtonItem)itmi).Checked = false;
            }
        }

        foreach (BaseItem itm in bpColors.SubItems)
        {
            if (itm is ItemContainer)
            {
                foreach (ButtonItem itmi in itm.SubItems)
                {
                    if ((Color)itmi.Tag == c)
                    {
                        itmi.Checked = true;
                        return;
                    }
                }
            }
        }
    }

    private void Presets_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
    {
        if (!e.IsSelected)
            return;
        if (GetIndex() > -1)
            CheckColorButton(ColorValue.ToSystemColor(Cycle2.Registry[GetIndex()].Color));
        RefreshControls();
    }

    /// <summary>
    /// ApplyColor runs whatever the dialog returns. On cancel the dialog keeps the colour preset
    /// above, so the entry keeps its current colour.
    /// </summary>
    private void PickColor()
    {
        if (GetIndex() > -1)
        {
            colorDlg.Color = ColorValue.ToSystemColor(Cycle2.Registry[GetIndex()].Color);
            colorDlg.ShowDialog();
            ApplyColor(colorDlg.Color);
        }
    }

    /// <summary>
    /// Stores the colour on the selected entry and redraws its plain swatch. Any exception, such as
    /// when nothing is selected, is swallowed.
    /// </summary>
    private void ApplyColor(Color c)
    {
        try
        {
            Cycle2.Registry[GetIndex()].Color = ColorValue.FromSystemColor(c);
            // Only the plain swatch of the pair is replaced; the modulo maps a locked index back
            // to it.
            imgColors.Images[lstvw.SelectedItems[0].ImageIndex % (imgColors.Images.Count / 2)] = ColorBitmap(c);
            lstvw.RedrawItems(lstvw.SelectedIndices[0], lstvw.SelectedIndices[0], false);
            CheckColorButton(c);
            CheckedItemsChanged?.Invoke(this, CheckedItems);
        }
        catch
        {
        }
    }

    private void lstvw_DoubleClick(object sender, EventArgs e)
    {
        Point pos = lstvw.PointToClient(Control.MousePosition);
        var itm = lstvw.GetItemAt(pos.X, pos.Y);
        if (itm != null)
        {
            int k;
            Cycle2 entry;
            var tag = (itm).Tag;
            // Only items with an int Tag that is still in the registry and flagged IsFixed open
            // the edit dialog. The hover flag is cleared first, so check events are ignored until
            // the mouse enters the list again.
            if (tag is int)
            {
                k = (int)tag;
                if (Cycle2.Registry.TryGetValue(k, out entry))
                {
                    if (entry.IsFixed)
                    {
                        doListviewHover = false;
                        TipsHost.RefreshTips(true);
                        ShowEditDialog(k);
                    }
                }
            }
        }
    }
    private void lstvw_MouseEnter(object sender, EventArgs e)
    {
        doListviewHover = true;
    }
    private void lstvw_MouseLeave(object sender, EventArgs e)
    {
        doListviewHover = false;
        TipsHost.RefreshTips(true);
    }
    private void lstvw_MouseMove(object sender, MouseEventArgs e)
    {
        posm = PointConverter.Location(e.Location, 20);
    }
    /// <summary>
    /// The bulk-check handlers all follow the same order. They flip the button, check or uncheck
    /// each item whose group Tag matches, make sure one item stays checked, then raise
    /// CheckedItemsChanged once.
    /// </summary>
    private void btnCollGrp1_Click(object sender, EventArgs e)
    {
        fSkipUpdate = true;
        bool ck = !btnGrp1.Checked;
        btnGrp1.Checked = ck;
        if (!fRefreshing)
        {
            // Set so lstvw_ItemChecked still refreshes the controls for each item; fSkipUpdate
            // keeps it from raising the event per item.
            doListviewHover = true;
            for (int i = 0, loopTo = lstvw.Items.Count - 1; i <= loopTo; i++)
            {
                if (lstvw.Items[i].Group.Tag.ToString() == "g1")
                {
                    lstvw.Items[i].Checked = ck;
                }
            }

            doListviewHover = false;
            MakeAtLeastOneSelected();
        }

        CheckedItemsChanged?.Invoke(this, CheckedItems);
        fSkipUpdate = false;
    }

    private void btnCollGrp2_Click(object sender, EventArgs e)
    {
        fSkipUpdate = true;
        bool ck = !btnGrp2.Checked;
        btnGrp2.Checked = ck;
        if (!fRefreshing)
        {
            doListviewHover = true;
            for (int i = 0, loopTo = lstvw.Items.Count - 1; i <= loopTo; i++)
            {
                if (lstvw.Items[i].Group.Tag.ToString() == "g2")
                {
                    lstvw.Items[i].Checked = ck;
                }
            }

            doListviewHover = false;
            MakeAtLeastOneSelected();
        }

        CheckedItemsChanged?.Invoke(this, CheckedItems);
        fSkipUpdate = false;
    }

    private void btnCollGrp3_Click(object sender, EventArgs e)
    {
        fSkipUpdate = true;
        bool ck = !btnGrp3.Checked;
        btnGrp3.Checked = ck;
        if (!fRefreshing)
        {
            doListviewHover = true;
            for (int i = 0, loopTo = lstvw.Items.Count - 1; i <= loopTo; i++)
            {
                if (lstvw.Items[i].Group.Tag.ToString() == "g3")
                {
                    lstvw.Items[i].Checked = ck;
                }
            }

            doListviewHover = false;
            MakeAtLeastOneSelected();
        }

        CheckedItemsChanged?.Invoke(this, CheckedItems);
        fSkipUpdate = false;
    }
    private void btnCollGrp4_Click(object sender, EventArgs e)
    {
        fSkipUpdate = true;
        bool ck = !btnGrp4.Checked;
        btnGrp4.Checked = ck;
        if (!fRefreshing)
        {
            doListviewHover = true;
            for (int i = 0, loopTo = lstvw.Items.Count - 1; i <= loopTo; i++)
            {
                if (lstvw.Items[i].Group.Tag.ToString() == "g4")
                {
                    lstvw.Items[i].Checked = ck;
                }
            }

            doListviewHover = false;
            MakeAtLeastOneSelected();
        }

        CheckedItemsChanged?.Invoke(this, CheckedItems);
        fSkipUpdate = false;
    }

    /// <summary>
    /// This button toggles group g6, not g5.
    /// </summary>
    private void btnCollGrp5_Click(object sender, EventArgs e)
    {
        fSkipUpdate = true;
        bool ck = !btnGrp5.Checked;
        btnGrp5.Checked = ck;
        if (!fRefreshing)
        {
            doListviewHover = true;
            for (int i = 0, loopTo = lstvw.Items.Count - 1; i <= loopTo; i++)
            {
                if (lstvw.Items[i].Group.Tag.ToString() == "g6")
                {
                    lstvw.Items[i].Checked = ck;
                }
            }

            doListviewHover = false;
            MakeAtLeastOneSelected();
        }

        CheckedItemsChanged?.Invoke(this, CheckedItems);
        fSkipUpdate = false;
    }

    /// <summary>
    /// Same steps as the group handlers, but for every item, followed by an explicit
    /// RefreshControls.
    /// </summary>
    private void btnCheckAll_Click(object sender, EventArgs e)
    {
        fSkipUpdate = true;
        bool ck = !btnCheckAll.Checked;
        btnCheckAll.Checked = ck;
        if (!fRefreshing)
        {
            doListviewHover = true;
            for (int i = 0, loopTo = lstvw.Items.Count - 1; i <= loopTo; i++)
                lstvw.Items[i].Checked = ck;
            doListviewHover = false;
            MakeAtLeastOneSelected();
            RefreshControls();
        }

        CheckedItemsChanged?.Invoke(this, CheckedItems);
        fSkipUpdate = false;
    }

    /// <summary>
    /// If no item is left checked, the first item is checked again, so the checked set is not empty
    /// after a bulk toggle.
    /// </summary>
    private void MakeAtLeastOneSelected()
    {
        int cnt = 0;
        for (int i = 0, loopTo = lstvw.Items.Count - 1; i <= loopTo; i++)
        {
            if (lstvw.Items[i].Checked)
                cnt += 1;
        }

        if (cnt == 0)
            lstvw.Items[0].Checked = true;
    }

    private void btnAdd_Click(object sender, EventArgs e)
    {
        ShowEditDialog(-1);
    }

    private void btnEdit_Click(object sender, EventArgs e)
    {
        ShowEditDialog(GetIndex());
    }

    private void btnDelete_Click(object sender, EventArgs e)
    {
        DelPresetC();
    }

    private void btnPick_Click(object sender, EventArgs e)
    {
        PickColor();
    }

    /// <summary>
    /// The same width offsets are applied in RebuildItems.
    /// </summary>
    private void MassForm_Resize(object sender, EventArgs e)
    {
        labelItem8.Width = Width - 125;
        bar1.Width = Width - 2;
    }

    /// <summary>
    /// Toggles the lock on the selected entry and reselects the swatches; the button is visible
    /// only when the locked-preset setting is on.
    /// </summary>
    private void btnApplyIcons_Click(object sender, EventArgs e)
    {
        btnApplyIcons.Checked = !btnApplyIcons.Checked;
        Cycle2.Registry[GetIndex()].IsLocked = btnApplyIcons.Checked;
        UpdateImageIndices();
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    /// <summary>
    /// The designer wiring shows that btnDefaults opens the add dialog. bpColors holds five
    /// containers of eight buttons each, matching the rows of fColors in the order bpColors0, 1, 2,
    /// 3, 8.
    /// </summary>
    private void InitializeComponent()
    {
        components = new System.ComponentModel.Container();
        ComponentResourceManager resources = new ComponentResourceManager(typeof(EntryListPanel));
        imgDesel = new ImageList(components);
        pnlMasses = new Panel();
        lstvw = new CheckListView();
        lstvw.AfterLabelEdit += lstvw_AfterLabelEdit;
        lstvw.BeforeLabelEdit += lstvw_BeforeLabelEdit;
        lstvw.DoubleClick += lstvw_DoubleClick;
        lstvw.ItemChecked += lstvw_ItemChecked;
        lstvw.ItemMouseHover += lstvw_ItemMouseHover;
        lstvw.ItemSelectionChanged += Presets_ItemSelectionChanged;
        lstvw.MouseEnter += lstvw_MouseEnter;
        lstvw.MouseLeave += lstvw_MouseLeave;
        lstvw.MouseMove += lstvw_MouseMove;
        bpGroup1 = new ItemContainer();
        bpGroup2 = new ItemContainer();
        btnGrp1 = new ButtonItem();
        btnGrp1.Click += btnCollGrp1_Click;
        btnGrp2 = new ButtonItem();
        btnGrp2.Click += btnCollGrp2_Click;
        btnGrp3 = new ButtonItem();
        btnGrp3.Click += btnCollGrp3_Click;
        btnGrp4 = new ButtonItem();
        btnGrp4.Click += btnCollGrp4_Click;
        btnGrp5 = new ButtonItem();
        btnGrp5.Click += btnCollGrp5_Click;
        btnCheckAll = new ButtonItem();
        btnCheckAll.Click += btnCheckAll_Click;
        bpActions = new ItemContainer();
        bpClone = new ItemContainer();
        btnClone = new ButtonItem();
        labelItem9 = new LabelItem();
        bpColors = new ItemContainer();
        bpColors8 = new ItemContainer();
        btnKolor11 = new ButtonItem();
        btnKolor12 = new ButtonItem();
        btnKolor13 = new ButtonItem();
        btnKolor14 = new ButtonItem();
        btnKolor15 = new ButtonItem();
        btnKolor16 = new ButtonItem();
        btnKolor17 = new ButtonItem();
        btnKolor18 = new ButtonItem();
        bpColors0 = new ItemContainer();
        btnKolor01 = new ButtonItem();
        btnKolor02 = new ButtonItem();
        btnKolor03 = new ButtonItem();
        btnKolor04 = new ButtonItem();
        btnKolor05 = new ButtonItem();
        btnKolor06 = new ButtonItem();
        btnKolor07 = new ButtonItem();
        btnKolor08 = new ButtonItem();
        bpColors1 = new ItemContainer();
        btnKolor21 = new ButtonItem();
        btnKolor22 = new ButtonItem();
        btnKolor23 = new ButtonItem();
        btnKolor24 = new ButtonItem();
        btnKolor25 = new ButtonItem();
        btnKolor26 = new ButtonItem();
        btnKolor27 = new ButtonItem();
        btnKolor28 = new ButtonItem();
        bpColors2 = new ItemContainer();
        btnKolor31 = new ButtonItem();
        btnKolor32 = new ButtonItem();
        btnKolor33 = new ButtonItem();
        btnKolor34 = new ButtonItem();
        btnKolor35 = new ButtonItem();
        btnKolor36 = new ButtonItem();
        btnKolor37 = new ButtonItem();
        btnKolor38 = new ButtonItem();
        bpColors3 = new ItemContainer();
        btnKolor41 = new ButtonItem();
        btnKolor42 = new ButtonItem();
        btnKolor43 = new ButtonItem();
        btnKolor44 = new ButtonItem();
        btnKolor45 = new ButtonItem();
        btnKolor46 = new ButtonItem();
        btnKolor47 = new ButtonItem();
        btnKolor48 = new ButtonItem();
        labelItem1 = new LabelItem();
        btnColors = new ButtonItem();
        btnColors.Click += btnPick_Click;
        bpOper = new ItemContainer();
        btnDefaults = new ButtonItem();
        btnDefaults.Click += btnAdd_Click;
        btnEdit = new ButtonItem();
        btnEdit.Click += btnEdit_Click;
        btnDelete = new ButtonItem();
        btnDelete.Click += btnDelete_Click;
        labelItem8 = new LabelItem();
        bpCollapsers = new ItemContainer();
        btnApplyIcons = new ButtonItem();
        btnApplyIcons.Click += btnApplyIcons_Click;
        superTooltip1 = new SuperTooltip();
        superTooltip1.BeforeTooltipDisplay += GlobalSettings.OnBeforeTooltipDisplay;
        colorDlg = new System.Windows.Forms.ColorDialog();
        bar1 = new Bar();
        pnlMasses.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(bar1)).BeginInit();
        SuspendLayout();
        // 
        // imgDesel
        // 
        imgDesel.ImageStream = (System.Windows.Forms.ImageListStreamer)resources.GetObject("imgDesel.ImageStream");
        ImagePlaceholders.Fill(imgDesel, 10);
        imgDesel.TransparentColor = System.Drawing.Color.Transparent;
        imgDesel.Images.SetKeyName(0, "");
        imgDesel.Images.SetKeyName(1, "");
        imgDesel.Images.SetKeyName(2, "");
        imgDesel.Images.SetKeyName(3, "");
        imgDesel.Images.SetKeyName(4, "");
        imgDesel.Images.SetKeyName(5, "");
        imgDesel.Images.SetKeyName(6, "");
        imgDesel.Images.SetKeyName(7, "");
        imgDesel.Images.SetKeyName(8, "");
        imgDesel.Images.SetKeyName(9, "");
        // 
        // pnlMasses
        // 
        pnlMasses.BackColor = System.Drawing.Color.FromArgb(167, 200, 236);
        pnlMasses.Controls.Add(lstvw);
        pnlMasses.Dock = DockStyle.Fill;
        pnlMasses.Location = new System.Drawing.Point(0, 25);
        pnlMasses.Name = "pnlMasses";
        pnlMasses.Padding = new Padding(1);
        pnlMasses.Size = new System.Drawing.Size(186, 375);
        pnlMasses.TabIndex = 17;
        // 
        // lstvw
        // 
        lstvw.BorderStyle = System.Windows.Forms.BorderStyle.None;
        lstvw.CheckBoxes = true;
        lstvw.Dock = DockStyle.Fill;
        lstvw.FullRowSelect = true;
        lstvw.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
        lstvw.HideSelection = false;
        lstvw.LabelEdit = true;
        lstvw.Location = new System.Drawing.Point(1, 1);
        lstvw.MultiSelect = false;
        lstvw.Name = "lstvw";
        lstvw.Size = new System.Drawing.Size(184, 373);
        lstvw.TabIndex = 4;
        lstvw.UseCompatibleStateImageBehavior = false;
        lstvw.View = System.Windows.Forms.View.Details;
        // 
        // bpGroup1
        // 
        bpGroup1.BackgroundStyle.CornerType = eCornerType.Square;
        bpGroup1.BeginGroup = true;
        bpGroup1.Name = "bpGroup1";
        bpGroup1.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] { bpGroup2 });
        bpGroup1.TitleStyle.CornerType = eCornerType.Square;
        // 
        // bpGroup2
        // 
        bpGroup2.BackgroundStyle.CornerType = eCornerType.Square;
        bpGroup2.BeginGroup = true;
        bpGroup2.Name = "bpGroup2";
        bpGroup2.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] { btnGrp1, btnGrp2, btnGrp3, btnGrp4, btnGrp5, btnCheckAll });
        superTooltip1.SetSuperTooltip(bpGroup2, new DevComponents.DotNetBar.SuperTooltipInfo(Strings.Lookup(""),
                                                                                     "",
                                                                                   Strings.Lookup(""),
                                                                                   null,
                                                                                   null,
                                                                                   DevComponents.DotNetBar.eTooltipColor.Gray,
                                                                                   true, false, new System.Drawing.Size(0, 0)));
        bpGroup2.TitleStyle.CornerType = eCornerType.Square;
        // 
        // btnGrp1
        // 
        btnGrp1.Checked = true;
        btnGrp1.Image = (System.Drawing.Image)resources.GetObject("btnCollGrp1.Image");
        btnGrp1.Name = "btnCollGrp1";
        superTooltip1.SetSuperTooltip(btnGrp1, new DevComponents.DotNetBar.SuperTooltipInfo(Strings.Lookup(""),
                                                                                     "",
                                                                            Strings.Lookup(""),
                                                                                   null,
                                                                                   null,
                                                                                   DevComponents.DotNetBar.eTooltipColor.System,
                                                                                   true, false, new System.Drawing.Size(0, 0)));
        btnGrp1.Text = Strings.Lookup("");
        // 
        // btnGrp2
        // 
        btnGrp2.Image = (System.Drawing.Image)resources.GetObject("btnCollGrp2.Image");
        btnGrp2.Name = "btnCollGrp2";
        superTooltip1.SetSuperTooltip(btnGrp2, new DevComponents.DotNetBar.SuperTooltipInfo(Strings.Lookup(""),
                                                                                     "",
                                                                                     Strings.Lookup(""),
                                                                                   null,
                                                                                   null,
                                                                                   DevComponents.DotNetBar.eTooltipColor.System,
                                                                                   true, false, new System.Drawing.Size(0, 0)));
        btnGrp2.Text = Strings.Lookup("");
        // 
        // btnGrp3
        // 
        btnGrp3.Image = (System.Drawing.Image)resources.GetObject("btnCollGrp3.Image");
        btnGrp3.Name = "btnCollGrp3";
        superTooltip1.SetSuperTooltip(btnGrp3, new DevComponents.DotNetBar.SuperTooltipInfo(Strings.Lookup(""),
                                                                                      "",
                                                                                    Strings.Lookup(""),
                                                                                   null,
                                                                                   null,
                                                                                   DevComponents.DotNetBar.eTooltipColor.System,
                                                                                   true, false, new System.Drawing.Size(0, 0)));
        btnGrp3.Text = Strings.Lookup("");
        // 
        // btnCollGrp4
        // 
        btnGrp4.Image = (System.Drawing.Image)resources.GetObject("btnCollGrp4.Image");
        btnGrp4.Name = "btnCollGrp4";
        superTooltip1.SetSuperTooltip(btnGrp4, new DevComponents.DotNetBar.SuperTooltipInfo(Strings.Lookup(""),
                                                                                     "",
                                                                                     Strings.Lookup(""),
                                                                                   null,
                                                                                   null,
                                                                                   DevComponents.DotNetBar.eTooltipColor.Gray,
                                                                                   true, false, new System.Drawing.Size(0, 0)));
        btnGrp4.Text = Strings.Lookup("");
        btnGrp4.Visible = false;
        // 
        // btnCollGrp5
        // 
        btnGrp5.Image = (System.Drawing.Image)resources.GetObject("btnCollGrp5.Image");
        btnGrp5.Name = "btnCollGrp5";
        superTooltip1.SetSuperTooltip(btnGrp5, new DevComponents.DotNetBar.SuperTooltipInfo(Strings.Lookup(""),
                                                                                     "",
                                                                                     Strings.Lookup(""),
                                                                                   null,
                                                                                   null,
                                                                                   DevComponents.DotNetBar.eTooltipColor.System));
        btnGrp5.Text = Strings.Lookup("");
        // 
        // btnCheckAll
        // 
        btnCheckAll.Image = (System.Drawing.Image)resources.GetObject("btnCheckAll.Image");
        btnCheckAll.Name = "btnCheckAll";
        superTooltip1.SetSuperTooltip(btnCheckAll, new DevComponents.DotNetBar.SuperTooltipInfo(Strings.Lookup(""),
                                                                                     "",
                                                                                     Strings.Lookup(""),
                                                                                   null,
                                                                                   null,
                                                                                   DevComponents.DotNetBar.eTooltipColor.Gray,
                                                                                   true, false, new System.Drawing.Size(0, 0)));
        btnCheckAll.Text = Strings.Lookup("");
        btnCheckAll.Visible = false;
        // 
        // bpActions
        // 
        bpActions.BackgroundStyle.CornerType = eCornerType.Square;
        bpActions.BeginGroup = true;
        bpActions.Name = "bpActions";
        bpActions.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] { bpClone, bpOper, labelItem8, bpCollapsers });
        bpActions.TitleStyle.CornerType = eCornerType.Square;
        // 
        // bpClone
        // 
        bpClone.BackgroundStyle.CornerType = eCornerType.Square;
        bpClone.BeginGroup = true;
        bpClone.Name = "bpClone";
        bpClone.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] { btnClone });
        bpClone.TitleStyle.CornerType = eCornerType.Square;
        // 
        // btnClone
        // 
        btnClone.AutoExpandOnClick = true;
        btnClone.Image = (System.Drawing.Image)resources.GetObject("btnClone.Image");
        btnClone.Name = "btnClone";
        btnClone.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] { labelItem9, bpColors, labelItem1, btnColors });
        superTooltip1.SetSuperTooltip(btnClone, new DevComponents.DotNetBar.SuperTooltipInfo(Strings.Lookup(""),
                                                                                     "",
                                                                                     Strings.Lookup(""),
                                                                                   null,
                                                                                   null,
                                                                                   DevComponents.DotNetBar.eTooltipColor.System,
                                                                                   true, false, new System.Drawing.Size(0, 0)));
        btnClone.Text = Strings.Lookup("");
        // 
        // labelItem9
        // 
        labelItem9.BackColor = System.Drawing.Color.FromArgb(236, 236, 236);
        labelItem9.BorderType = eBorderType.SingleLine;
        labelItem9.ForeColor = System.Drawing.Color.FromArgb(0, 15, 99);
        labelItem9.Name = "labelItem9";
        labelItem9.PaddingBottom = 3;
        labelItem9.PaddingTop = 3;
        labelItem9.SingleLineColor = System.Drawing.Color.FromArgb(225, 225, 225);
        labelItem9.Text = Strings.Lookup("");
        // 
        // bpColors
        // 
        bpColors.BackgroundStyle.CornerType = eCornerType.Square;
        bpColors.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
        bpColors.Name = "bpColors";
        bpColors.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] { bpColors0, bpColors1, bpColors2, bpColors3, bpColors8 });
        bpColors.TitleStyle.CornerType = eCornerType.Square;
        // 
        // bpColors8
        // 
        bpColors8.BackgroundStyle.CornerType = eCornerType.Square;
        bpColors8.Name = "bpColors8";
        bpColors8.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] { btnKolor11, btnKolor12, btnKolor13, btnKolor14, btnKolor15, btnKolor16, btnKolor17, btnKolor18 });
        bpColors8.TitleStyle.CornerType = eCornerType.Square;
        // 
        // btnKolor11
        // 
        btnKolor11.Name = "btnKolor11";
        btnKolor11.OptionGroup = "1";
        btnKolor11.Text = Strings.Lookup("");
        // 
        // btnKolor12
        // 
        btnKolor12.Name = "btnKolor12";
        btnKolor12.OptionGroup = "1";
        btnKolor12.Text = Strings.Lookup("");
        // 
        // btnKolor13
        // 
        btnKolor13.Name = "btnKolor13";
        btnKolor13.OptionGroup = "1";
        btnKolor13.Text = Strings.Lookup("");
        // 
        // btnKolor14
        // 
        btnKolor14.Name = "btnKolor14";
        btnKolor14.OptionGroup = "1";
        btnKolor14.Text = Strings.Lookup("");
        // 
        // btnKolor15
        // 
        btnKolor15.Name = "btnKolor15";
        btnKolor15.OptionGroup = "1";
        btnKolor15.Text = Strings.Lookup("");
        // 
        // btnKolor16
        // 
        btnKolor16.Name = "btnKolor16";
        btnKolor16.OptionGroup = "1";
        btnKolor16.Text = Strings.Lookup("");
        // 
        // btnKolor17
        // 
        btnKolor17.Name = "btnKolor17";
        btnKolor17.OptionGroup = "1";
        btnKolor17.Text = Strings.Lookup("");
        // 
        // btnKolor18
        // 
        btnKolor18.Name = "btnKolor18";
        btnKolor18.OptionGroup = "1";
        btnKolor18.Text = Strings.Lookup("");
        // 
        // bpColors0
        // 
        bpColors0.BackgroundStyle.CornerType = eCornerType.Square;
        bpColors0.Name = "bpColors0";
        bpColors0.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] { btnKolor01, btnKolor02, btnKolor03, btnKolor04, btnKolor05, btnKolor06, btnKolor07, btnKolor08 });
        bpColors0.TitleStyle.CornerType = eCornerType.Square;
        // 
        // btnKolor01
        // 
        btnKolor01.Name = "btnKolor01";
        btnKolor01.OptionGroup = "1";
        btnKolor01.Text = Strings.Lookup("");
        // 
        // btnKolor02
        // 
        btnKolor02.Name = "btnKolor02";
        btnKolor02.OptionGroup = "1";
        btnKolor02.Text = Strings.Lookup("");
        // 
        // btnKolor03
        // 
        btnKolor03.Name = "btnKolor03";
        btnKolor03.OptionGroup = "1";
        btnKolor03.Text = Strings.Lookup("");
        // 
        // btnKolor04
        // 
        btnKolor04.Name = "btnKolor04";
        btnKolor04.OptionGroup = "1";
        btnKolor04.Text = Strings.Lookup("");
        // 
        // btnKolor05
        // 
        btnKolor05.Name = "btnKolor05";
        btnKolor05.OptionGroup = "1";
        btnKolor05.Text = Strings.Lookup("");
        // 
        // btnKolor06
        // 
        btnKolor06.Name = "btnKolor06";
        btnKolor06.OptionGroup = "1";
        btnKolor06.Text = Strings.Lookup("");
        // 
        // btnKolor07
        // 
        btnKolor07.Name = "btnKolor07";
        btnKolor07.OptionGroup = "1";
        btnKolor07.Text = Strings.Lookup("");
        // 
        // btnKolor08
        // 
        btnKolor08.Name = "btnKolor08";
        btnKolor08.OptionGroup = "1";
        btnKolor08.Text = Strings.Lookup("");
        // 
        // bpColors1
        // 
        bpColors1.BackgroundStyle.CornerType = eCornerType.Square;
        bpColors1.Name = "bpColors1";
        bpColors1.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] { btnKolor21, btnKolor22, btnKolor23, btnKolor24, btnKolor25, btnKolor26, btnKolor27, btnKolor28 });
        bpColors1.TitleStyle.CornerType = eCornerType.Square;
        // 
        // btnKolor21
        // 
        btnKolor21.Name = "btnKolor21";
        btnKolor21.OptionGroup = "1";
        btnKolor21.Text = Strings.Lookup("");
        // 
        // btnKolor22
        // 
        btnKolor22.Name = "btnKolor22";
        btnKolor22.OptionGroup = "1";
        btnKolor22.Text = Strings.Lookup("");
        // 
        // btnKolor23
        // 
        btnKolor23.Name = "btnKolor23";
        btnKolor23.OptionGroup = "1";
        btnKolor23.Text = Strings.Lookup("");
        // 
        // btnKolor24
        // 
        btnKolor24.Name = "btnKolor24";
        btnKolor24.OptionGroup = "1";
        btnKolor24.Text = Strings.Lookup("");
        // 
        // btnKolor25
        // 
        btnKolor25.Name = "btnKolor25";
        btnKolor25.OptionGroup = "1";
        btnKolor25.Text = Strings.Lookup("");
        // 
        // btnKolor26
        // 
        btnKolor26.Name = "btnKolor26";
        btnKolor26.OptionGroup = "1";
        btnKolor26.Text = Strings.Lookup("");
        // 
        // btnKolor27
        // 
        btnKolor27.Name = "btnKolor27";
        btnKolor27.OptionGroup = "1";
        btnKolor27.Text = Strings.Lookup("");
        // 
        // btnKolor28
        // 
        btnKolor28.Name = "btnKolor28";
        btnKolor28.OptionGroup = "1";
        btnKolor28.Text = Strings.Lookup("");
        // 
        // bpColors2
        // 
        bpColors2.BackgroundStyle.CornerType = eCornerType.Square;
        bpColors2.Name = "bpColors2";
        bpColors2.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] { btnKolor31, btnKolor32, btnKolor33, btnKolor34, btnKolor35, btnKolor36, btnKolor37, btnKolor38 });
        bpColors2.TitleStyle.CornerType = eCornerType.Square;
        // 
        // btnKolor31
        // 
        btnKolor31.Name = "btnKolor31";
        btnKolor31.OptionGroup = "1";
        btnKolor31.Text = Strings.Lookup("");
        // 
        // btnKolor32
        // 
        btnKolor32.Name = "btnKolor32";
        btnKolor32.OptionGroup = "1";
        btnKolor32.Text = Strings.Lookup("");
        // 
        // btnKolor33
        // 
        btnKolor33.Name = "btnKolor33";
        btnKolor33.OptionGroup = "1";
        btnKolor33.Text = Strings.Lookup("");
        // 
        // btnKolor34
        // 
        btnKolor34.Name = "btnKolor34";
        btnKolor34.OptionGroup = "1";
        btnKolor34.Text = Strings.Lookup("");
        // 
        // btnKolor35
        // 
        btnKolor35.Name = "btnKolor35";
        btnKolor35.OptionGroup = "1";
        btnKolor35.Text = Strings.Lookup("");
        // 
        // btnKolor36
        // 
        btnKolor36.Name = "btnKolor36";
        btnKolor36.OptionGroup = "1";
        btnKolor36.Text = Strings.Lookup("");
        // 
        // btnKolor37
        // 
        btnKolor37.Name = "btnKolor37";
        btnKolor37.OptionGroup = "1";
        btnKolor37.Text = Strings.Lookup("");
        // 
        // btnKolor38
        // 
        btnKolor38.Name = "btnKolor38";
        btnKolor38.OptionGroup = "1";
        btnKolor38.Text = Strings.Lookup("");
        // 
        // bpColors3
        // 
        bpColors3.BackgroundStyle.CornerType = eCornerType.Square;
        bpColors3.Name = "bpColors3";
        bpColors3.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] { btnKolor41, btnKolor42, btnKolor43, btnKolor44, btnKolor45, btnKolor46, btnKolor47, btnKolor48 });
        bpColors3.TitleStyle.CornerType = eCornerType.Square;
        // 
        // btnKolor41
        // 
        btnKolor41.Name = "btnKolor41";
        btnKolor41.OptionGroup = "1";
        btnKolor41.Text = Strings.Lookup("");
        // 
        // btnKolor42
        // 
        btnKolor42.Name = "btnKolor42";
        btnKolor42.OptionGroup = "1";
        btnKolor42.Text = Strings.Lookup("");
        // 
        // btnKolor43
        // 
        btnKolor43.Name = "btnKolor43";
        btnKolor43.OptionGroup = "1";
        btnKolor43.Text = Strings.Lookup("");
        // 
        // btnKolor44
        // 
        btnKolor44.Name = "btnKolor44";
        btnKolor44.OptionGroup = "1";
        btnKolor44.Text = Strings.Lookup("");
        // 
        // btnKolor45
        // 
        btnKolor45.Name = "btnKolor45";
        btnKolor45.OptionGroup = "1";
        btnKolor45.Text = Strings.Lookup("");
        // 
        // btnKolor46
        // 
        btnKolor46.Name = "btnKolor46";
        btnKolor46.OptionGroup = "1";
        btnKolor46.Text = Strings.Lookup("");
        // 
        // btnKolor47
        // 
        btnKolor47.Name = "btnKolor47";
        btnKolor47.OptionGroup = "1";
        btnKolor47.Text = Strings.Lookup("");
        // 
        // btnKolor48
        // 
        btnKolor48.Name = "btnKolor48";
        btnKolor48.OptionGroup = "1";
        btnKolor48.Text = Strings.Lookup("");
        // 
        // labelItem1
        // 
        labelItem1.BackColor = System.Drawing.Color.FromArgb(236, 236, 236);
        labelItem1.BeginGroup = true;
        labelItem1.BorderType = eBorderType.SingleLine;
        labelItem1.ForeColor = System.Drawing.Color.FromArgb(0, 15, 99);
        labelItem1.Name = "labelItem1";
        labelItem1.PaddingBottom = 3;
        labelItem1.PaddingTop = 3;
        labelItem1.SingleLineColor = System.Drawing.Color.FromArgb(225, 225, 225);
        labelItem1.Text = Strings.Lookup("");
        // 
        // btnColors
        // 
        btnColors.Image = (System.Drawing.Image)resources.GetObject("btnColors.Image");
        btnColors.Name = "btnColors";
        superTooltip1.SetSuperTooltip(btnColors, new DevComponents.DotNetBar.SuperTooltipInfo(Strings.Lookup(""),
                                                                                      "",
                                                                                      Strings.Lookup(""),
                                                                                    resources.GetObject("btnColors.SuperTooltip") as Image, null,
                                                                                   DevComponents.DotNetBar.eTooltipColor.System,
                                                                                   true, false, new System.Drawing.Size(0, 0)));
        btnColors.Text = Strings.Lookup("");
        // 
        // bpOper
        // 
        bpOper.BackgroundStyle.CornerType = eCornerType.Square;
        bpOper.BeginGroup = true;
        bpOper.Name = "bpOper";
        bpOper.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] { btnDefaults, btnEdit, btnDelete });
        bpOper.TitleStyle.CornerType = eCornerType.Square;
        // 
        // btnDefaults
        // 
        btnDefaults.Image = (System.Drawing.Image)resources.GetObject("btnDefaults.Image");
        btnDefaults.Name = "btnDefaults";
        superTooltip1.SetSuperTooltip(btnDefaults, new DevComponents.DotNetBar.SuperTooltipInfo(Strings.Lookup(""),
                                                                                     "",
                                                                                     Strings.Lookup(""),
                                                                                   null,
                                                                                   null,
                                                                                   DevComponents.DotNetBar.eTooltipColor.System,
                                                                                   true, false, new System.Drawing.Size(0, 0)));
        btnDefaults.Text = Strings.Lookup("");
        // 
        // btnEdit
        // 
        btnEdit.Image = (System.Drawing.Image)resources.GetObject("btnEdit.Image");
        btnEdit.Name = "btnEdit";
        superTooltip1.SetSuperTooltip(btnEdit, new DevComponents.DotNetBar.SuperTooltipInfo(Strings.Lookup(""),
                                                                                     "",
                                                                                     Strings.Lookup(""),
                                                                                   resources.GetObject("btnEdit.SuperTooltip") as Image,
                                                                                   null,
                                                                                   DevComponents.DotNetBar.eTooltipColor.System,
                                                                                   true, false, new System.Drawing.Size(0, 0)));
        btnEdit.Text = Strings.Lookup("");
        // 
        // btnDelete
        // 
        btnDelete.Image = (System.Drawing.Image)resources.GetObject("btnDelete.Image");
        btnDelete.Name = "btnDelete";
        superTooltip1.SetSuperTooltip(btnDelete, new DevComponents.DotNetBar.SuperTooltipInfo(Strings.Lookup(""),
                                                                                     "",
                                                                                    Strings.Lookup(""),
                                                                                   resources.GetObject("btnDelete.SuperTooltip") as Image,
                                                                                   null,
                                                                                   DevComponents.DotNetBar.eTooltipColor.System,
                                                                                   true, false, new System.Drawing.Size(0, 0)));
        btnDelete.Text = Strings.Lookup("");
        // 
        // labelItem8
        // 
        labelItem8.Name = "labelItem8";
        labelItem8.SingleLineColor = System.Drawing.Color.FromArgb(149, 173, 206);
        labelItem8.Visible = false;
        labelItem8.Width = 61;
        // 
        // bpCollapsers
        // 
        bpCollapsers.BackgroundStyle.CornerType = eCornerType.Square;
        bpCollapsers.BeginGroup = true;
        bpCollapsers.Name = "bpCollapsers";
        bpCollapsers.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] { btnApplyIcons });
        bpCollapsers.TitleStyle.CornerType = eCornerType.Square;
        // 
        // btnApplyIcons
        // 
        btnApplyIcons.Image = (System.Drawing.Image)resources.GetObject("btnApplyIcons.Image");
        btnApplyIcons.Name = "btnApplyIcons";
        superTooltip1.SetSuperTooltip(btnApplyIcons, new DevComponents.DotNetBar.SuperTooltipInfo(Strings.Lookup(""),
                                                                                      "",
                                                                                     Strings.Lookup(""),
                                                                                      null,
                                                                                      null,
                                                                                   DevComponents.DotNetBar.eTooltipColor.System));
        btnApplyIcons.Text = Strings.Lookup("");
        // 
        // superTooltip1
        // 
        superTooltip1.DefaultFont = new System.Drawing.Font(Strings.Lookup(""), 8.0F);
        superTooltip1.LicenseKey = Strings.Lookup("");
        superTooltip1.MinimumTooltipSize = new System.Drawing.Size(150, 50);
        superTooltip1.PositionBelowControl = false;
        // 
        // bar1
        // 
        bar1.AccessibleDescription = Strings.Lookup("");
        bar1.AccessibleName = Strings.Lookup("");
        bar1.AccessibleRole = System.Windows.Forms.AccessibleRole.ToolBar;
        bar1.BackColor = System.Drawing.Color.Transparent;
        bar1.Dock = DockStyle.Top;
        bar1.Font = new System.Drawing.Font(Strings.Lookup(""), 9.0F);
        bar1.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] { bpGroup1, bpActions });
        bar1.Location = new System.Drawing.Point(0, 0);
        bar1.Name = "bar1";
        bar1.RoundCorners = false;
        bar1.Size = new System.Drawing.Size(186, 25);
        bar1.Stretch = true;
        bar1.Style = eDotNetBarStyle.StyleManagerControlled;
        bar1.TabIndex = 19;
        bar1.TabStop = false;
        bar1.Text = Strings.Lookup("");
        // 
        // EntryListPanel
        // 
        AutoScaleMode = AutoScaleMode.Font;
        BackColor = System.Drawing.Color.FromArgb(207, 228, 248);
        Controls.Add(pnlMasses);
        Controls.Add(bar1);
        Name = "EntryListPanel";
        Size = new System.Drawing.Size(186, 400);
        pnlMasses.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(bar1)).EndInit();
        Resize += MassForm_Resize;
        ResumeLayout(false);
    }

    #endregion

    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;
    internal ImageList imgDesel;
    private Panel pnlMasses;
    /// <summary>
    /// The list that holds one item per registry entry; each item's Tag is its registry key.
    /// </summary>
    private CheckListView lstvw;
    private ItemContainer bpGroup1;
    private ItemContainer bpGroup2;
    private ItemContainer bpActions;
    private ItemContainer bpClone;
    private ButtonItem btnClone;
    private LabelItem labelItem9;
    internal ButtonItem btnApplyIcons;
    /// <summary>
    /// GroupToolBar walks the containers in this item, by position, to bind the palette.
    /// </summary>
    private ItemContainer bpColors;
    private ItemContainer bpColors8;
    private ButtonItem btnKolor11;
    private ButtonItem btnKolor12;
    private ButtonItem btnKolor13;
    private ButtonItem btnKolor14;
    private ButtonItem btnKolor15;
    private ButtonItem btnKolor16;
    private ButtonItem btnKolor17;
    private ButtonItem btnKolor18;
    private ItemContainer bpColors0;
    private ButtonItem btnKolor01;
    private ButtonItem btnKolor02;
    private ButtonItem btnKolor03;
    private ButtonItem btnKolor04;
    private ButtonItem btnKolor05;
    private ButtonItem btnKolor06;
    private ButtonItem btnKolor07;
    private ButtonItem btnKolor08;
    private ItemContainer bpColors1;
    private ButtonItem btnKolor21;
    private ButtonItem btnKolor22;
    private ButtonItem btnKolor23;
    private ButtonItem btnKolor24;
    private ButtonItem btnKolor25;
    private ButtonItem btnKolor26;
    private ButtonItem btnKolor27;
    private ButtonItem btnKolor28;
    private ItemContainer bpColors2;
    private ButtonItem btnKolor31;
    private ButtonItem btnKolor32;
    private ButtonItem btnKolor33;
    private ButtonItem btnKolor34;
    private ButtonItem btnKolor35;
    private ButtonItem btnKolor36;
    private ButtonItem btnKolor37;
    private ButtonItem btnKolor38;
    private ItemContainer bpColors3;
    private ButtonItem btnKolor41;
    private ButtonItem btnKolor42;
    private ButtonItem btnKolor43;
    private ButtonItem btnKolor44;
    private ButtonItem btnKolor45;
    private ButtonItem btnKolor46;
    private ButtonItem btnKolor47;
    private ButtonItem btnKolor48;
    private LabelItem labelItem1;
    private ButtonItem btnColors;
    private ItemContainer bpOper;
    private ButtonItem btnDefaults;
    private ButtonItem btnEdit;
    private ButtonItem btnDelete;
    private LabelItem labelItem8;
    private ItemContainer bpCollapsers;
    /// <summary>
    /// Bulk-check buttons. btnGrp1 to btnGrp4 toggle groups g1 to g4, and btnGrp5 toggles group g6.
    /// </summary>
    private ButtonItem btnGrp1;
    private ButtonItem btnGrp2;
    private ButtonItem btnGrp3;
    private ButtonItem btnGrp4;
    private ButtonItem btnGrp5;
    private ButtonItem btnCheckAll;
    private SuperTooltip superTooltip1;
    private ColorDialog colorDlg;
    private Bar bar1;
}
