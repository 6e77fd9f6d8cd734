using System;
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
}
