/*
 * Lists the owner view's session history and moves that history to the chosen entry when OK is
 * pressed or a row is clicked. A change subscription refreshes the list only for the owner's own
 * history, so SetOwner supplies the view that both refresh and navigation read. Hovering over a
 * row shows that entry's label and description as a tooltip after about 800 ms.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;

internal partial class RecentItemsDialog : TooltipHostForm
{
    internal RecentItemsDialog()
    {
       InitializeComponent();
        BusExtensions.Dispatch<RecentItemsDialog, ChangeArgs<ReminderItem>>(this, new ChangeHandler<RecentItemsDialog, ChangeArgs<ReminderItem>>(OnItemsChanged), null);
    }
    private void OKClick(object sender, System.EventArgs e)
    {
        ApplySelection();
        CloseDialog();
    }
    private void CancelClick(object sender, System.EventArgs e)
    {
        CloseDialog();
    }
    private void ApplySelection()
    {
        if (this.itemList.SelectedItems.Count > 0)
        {
            // List rows run opposite to history positions: with 5 history entries, row 0 goes to
            // position 4 and row 4 to position 0.
            ownerView.Session.History.GoTo(ownerView.Session.History.Count - itemList.SelectedItems[0].Index - 1);
        }
    }
    internal void SetOwner(ExportableView other)
    {
        ownerView = other;
        RefreshItems();
    }
    protected override void CloseDialog()
    {
       // Records the dialog with the tracker before the base close runs.
       AppSettings2.Current.DialogTracker.Track(this);
        base.CloseDialog();
    }
    private static void OnItemsChanged(RecentItemsDialog dialog, ChangeArgs<ReminderItem> e)
    {
        // Notifications for other collections are ignored, so unrelated changes do not rebuild the
        // list.
        if (dialog.ownerView.Session.History != e.Collection)
        {
            return;
        }

        dialog.RefreshItems();
    }
    private void ItemListClick(object sender, System.EventArgs e)
    {
        ApplySelection();
    }
    private void Timer_Stop(object sender, System.EventArgs e)
    {
        HideItemToolTip();
        hoverTimer.Stop();
    }
    private void MouseMoveOverItem(object sender, System.Windows.Forms.MouseEventArgs e)
    {
        var itemHitTestInfo = this.itemList.HitTest(e.X, e.Y);
        // Restarts the hover wait only when the pointer enters a different item, not on every move
        // within one item.
        if (itemHitTestInfo.Item is not null && itemHitTestInfo.Item != hoveredItem)
        {
            HideItemToolTip();
            hoveredItem = itemHitTestInfo.Item;
            hoverTimer.Start();
        }
    }
    private void IncrementCounter(object sender, System.EventArgs e)
    {
        hoverTicks = hoverTicks + 1;
        // The wait is counted in ticks: with a 100 ms interval, round(800 / 100) = 8 ticks pass
        // before the tooltip appears.
        if (hoverTicks == System.Math.Round(800d / hoverTimer.Interval))
        {
            hoverTicks = 0;
            hoverTimer.Stop();
            if (hoveredItem is not null)
            {
                ShowHistoryItemToolTip(hoveredItem);
            }
        }
    }
    private void HideItemToolTip()
    {
        // hoveredItem is cleared only when its Tag is a ReminderItem; otherwise it stays set.
        ReminderItem info = hoveredItem?.Tag as ReminderItem;
        if (info is null)
        {
            return;
        }
        GlobalSettings.HideToolTip(true);
        hoveredItem = null;
    }
    private void ShowHistoryItemToolTip(ListViewItem item)
    {
        ReminderItem info = item?.Tag as ReminderItem;
        if (info is null)
        {
            return;
        }
        GlobalSettings.HideToolTip(true);
        var tooltip = new ContentItem(info.Label, info.Description, null)
        {
            IsPrepared = true
        };
        GlobalSettings.ShowToolTip(tooltip, new Placement(PointConverter.Shrink(item.ListView.RectangleToScreen(item.Bounds), 20), System.Drawing.ContentAlignment.BottomLeft), true);
        hoveredItem = item;
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && components is not null)
            components.Dispose(); base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        components = new System.ComponentModel.Container();
        cancelButton = new ButtonX();
        cancelButton.Click += new EventHandler(CancelClick);
        okButton = new ButtonX();
        okButton.Click += new EventHandler(OKClick);
        itemList = new ListView();
        itemList.Click += new EventHandler(ItemListClick);
        itemList.MouseLeave += new EventHandler(Timer_Stop);
        itemList.MouseMove += new MouseEventHandler(MouseMoveOverItem);
        nameColumn = new ColumnHeader();
        valueColumn = new ColumnHeader();
        hoverTimer = new System.Windows.Forms.Timer(components);
        hoverTimer.Tick += new EventHandler(IncrementCounter);
        hintLabel = new System.Windows.Forms.Label();
        SuspendLayout();

        cancelButton.AccessibleRole = AccessibleRole.PushButton;
        cancelButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
        cancelButton.BackColor = Color.Transparent;
        cancelButton.ColorTable = eButtonColor.OrangeWithBackground;
        cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        cancelButton.Location = new System.Drawing.Point(292, 365);
        cancelButton.Name = "_1_1012";
        cancelButton.Size = new System.Drawing.Size(74, 25);
        cancelButton.TabIndex = 10;
        cancelButton.Text = "_1_1111";
        okButton.AccessibleRole = AccessibleRole.PushButton;
        okButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
        okButton.BackColor = Color.Transparent;
        okButton.ColorTable = eButtonColor.OrangeWithBackground;
        okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
        okButton.Location = new System.Drawing.Point(212, 365);
        okButton.Name = "_1_1011";
        okButton.Size = new System.Drawing.Size(74, 25);
        okButton.TabIndex = 9;
        okButton.Text = "_1_1110";
        itemList.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        itemList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { nameColumn, valueColumn });
        itemList.FullRowSelect = true;
        itemList.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
        itemList.HideSelection = false;
        itemList.Location = new System.Drawing.Point(12, 34);
        itemList.Name = "_1_017";
        itemList.Size = new System.Drawing.Size(354, 320);
        itemList.TabIndex = 11;
        itemList.UseCompatibleStateImageBehavior = false;
        itemList.View = System.Windows.Forms.View.Details;
        nameColumn.Text = "_1_1016";
        nameColumn.Width = 250;
        valueColumn.Text = "_1_1015";
        valueColumn.Width = 100;
        hintLabel.AutoSize = true;
        hintLabel.BackColor = Color.Transparent;
        hintLabel.Location = new System.Drawing.Point(12, 9);
        hintLabel.Name = "_1_014";
        hintLabel.Size = new System.Drawing.Size(327, 13);
        hintLabel.TabIndex = 12;
        hintLabel.Text = "_1_16";
        AcceptButton = okButton;
        AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        CancelButton = cancelButton;
        ClientSize = new System.Drawing.Size(377, 402);
        Controls.Add(hintLabel);
        Controls.Add(itemList);
        Controls.Add(cancelButton);
        Controls.Add(okButton);
        Name = "_1_015";
        Text = "_1_013";
        ResumeLayout(false);
        PerformLayout();
    }
}
