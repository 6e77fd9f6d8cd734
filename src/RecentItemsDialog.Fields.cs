/*
 * Holds the recent-items dialog's controls and hover state, and fills its list from the owner
 * view's session history in reverse order, tagging each row with its item.
 */
using System;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;

partial class RecentItemsDialog
{
	private System.ComponentModel.Container components;
	private ButtonX cancelButton;
	private ButtonX okButton;
	private ListView itemList;
	private ColumnHeader nameColumn;
	private ColumnHeader valueColumn;
	private System.Windows.Forms.Timer hoverTimer;
	private System.Windows.Forms.Label hintLabel;
	private ExportableView ownerView;
	private ListViewItem hoveredItem;
	private int hoverTicks;

	/// <summary>Lists the view's recent places, newest first (ApplySelection counts back from the end).</summary>
	private void RefreshItems()
	{
		// BeginUpdate/EndUpdate keeps the list from repainting for every added row.
		itemList.BeginUpdate();
		itemList.Items.Clear();
		foreach (ReminderItem item in ownerView.Session.History.Reverse())
		{
			itemList.Items.Add(new ListViewItem(new[] { item.Label, item.Description }) { Tag = item });
		}

		itemList.EndUpdate();
	}
}
