/*
 * Shows folders and their pages as a two-level checkbox tree loaded from the SQLite seqs and
 * folders tables. It turns checks, label edits, drags and toolbar clicks into changes on the
 * Activity registry, the database and the open views. RebuildTree reloads both tables into a
 * DataSet linked by folder ID, makes a root per folder and a child per related page row, then
 * applies icons and button states. Check changes raise SelectionChanged with CheckedPages, while
 * three flags keep check changes made in code from raising it again or recursing. A search combo
 * steps through matching page texts and stores needles that matched in the shared settings
 * history.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using Infragistics.Win.UltraWinEditors;
using Image = System.Drawing.Image;
using TreeView = System.Windows.Forms.TreeView;

/// <summary>
/// Root nodes are folders and hold the folder ID in Tag; their children are pages and hold the ID
/// used as the key into Activity.Instances. Most handlers cast Tag straight to int and rely on this
/// two-level shape.
/// </summary>
internal class PageNavigator : ActivatableView
{
	#region events

	/// <summary>
	/// Raised from the AfterCheck handler with the lazy CheckedPages sequence, so subscribers see
	/// the check state at the moment they enumerate it.
	/// </summary>
	internal event EventHandler<IEnumerable<Activity>>? SelectionChanged;

	#endregion

	#region fields

	/// <summary>
	/// Holds the same list object as the settings store, so appending to it changes the settings in
	/// memory; AddNewAutocompleteValue then saves them.
	/// </summary>
	private List<string> _searchHistory = AppSettings2.AppSettings.StringLists[Strings.Lookup("")];
	/// <summary>
	/// FindNext compares the new needle with this one: a different needle restarts from the first
	/// page, the same needle continues after the current selection.
	/// </summary>
	private string _needleLastSearched = "";
	/// <summary>
	/// Rebuilt on every RebuildTree; because of the fill order, table 0 is seqs and table 1 is
	/// folders.
	/// </summary>
	private DataSet _dataset;
	/// <summary>
	/// True only between OnTreeViewSequenceItemCreate and the matching AfterLabelEdit, so both
	/// label handlers treat that edit as naming a new folder.
	/// </summary>
	private bool _renaming_folder;
	private Point _lastMouseLocation;
	/// <summary>
	/// Set while CheckPages changes checks, so AfterCheck does not raise SelectionChanged once per
	/// node.
	/// </summary>
	private bool _treeViewRefreshing;
	/// <summary>
	/// Guards AfterCheck against re-entry while it checks the default page itself after every page
	/// was unchecked.
	/// </summary>
	private bool _treeViewInitialized;
	/// <summary>
	/// Set while BeforeCheck checks all pages of a folder, so their AfterCheck calls return at
	/// once.
	/// </summary>
	private bool _recheckingSeqNodes;

	private System.ComponentModel.IContainer components;
	private System.Windows.Forms.Panel panel1;
	private NavigatorTreeView seq_tree;
	private SuperTooltip superTooltip1;
	private UltraComboEditor toolStripComboBox1;
	private ItemContainer itemContainer1;
	private ButtonItem btn_new_sequence;
	private ButtonItem btn_new_item;
	private ItemContainer itemContainer2;
	private ButtonItem btn_edit_item;
	private ButtonItem btn_delete;
	private System.Windows.Forms.ImageList imageList1;
	private Bar bar1;
	private ItemContainer itemContainer3;
	private ButtonItem btnTransSeq;

	#endregion

	#region properties
	
	/// <summary>
	/// Walks only root folders and their direct children. If the low-priority access check fails,
	/// checked pages whose ID is not in Activity.SupportedKinds are skipped, as are IDs for which
	/// Instances returns null. As an iterator, this code, access check included, runs again on each
	/// enumeration.
	/// </summary>
	internal IEnumerable<Activity> CheckedPages
	{
		get
		{
			bool allowAll = Guard<bool>.Passed(AccessChecker.Check(ProductCatalog.ProductDefinitions.DuplicateRule, Priority.Low, default(AccessOptions), null));
			int count = 0;

			foreach (TreeNode branch in seq_tree.Nodes)
				foreach (TreeNode leaf in branch.Nodes)
					if (leaf.Checked)
					{
						int id = (int)leaf.Tag;
						if (!allowAll && !Activity.SupportedKinds.Contains(id))
							continue;

						Activity? seq = Activity.Instances[id];
						if (seq != null)
						{
							count++;
							yield return seq;
						}
					}

			// Consumers never get an empty sequence: if three pages are checked and all three are
			// filtered out, count stays 0 and the default activity is yielded alone.
			if (count == 0)
				yield return Activity.Instances.Default;
		}
	}

	/// <summary>
	/// The selected page's ID, or 0 when nothing or a folder is selected or the Tag is not an int;
	/// OpenWf falls back to this value.
	/// </summary>
	internal int SelectedPageId
	{
		get
		{
			if (seq_tree.SelectedNode?.Parent != null)
				if (seq_tree.SelectedNode.Tag is int n)
					return n;
			return 0;
		}
	}

	internal Activity SelectedPage
	{
		get
		{
			// A selected folder and no selection both map to the default activity; a page Tag that
			// cannot be converted looks up key 0.
			if (seq_tree.SelectedNode != null)
				return seq_tree.SelectedNode.Parent == null ? Activity.Instances.Default : Activity.Instances[LegacyDataImporter.ToIntOrDefault(seq_tree.SelectedNode.Tag, 0)];

			return Activity.Instances.Default;
		}
	}

	#endregion

	#region constructor

	internal PageNavigator()
	{
		InitializeComponent();
		ConfigureTree();
	}

	#endregion

	/// <summary>
	/// Clears the tree, hooks double-click, adds an extra icon and loads the search history, then
	/// RebuildTree fills the nodes.
	/// </summary>
	internal void ConfigureTree()
	{
		seq_tree.Nodes.Clear();

		seq_tree.ImageList = imageList1;
		seq_tree.Size = new Size(200, 300);
		seq_tree.BorderStyle = BorderStyle.None;
		seq_tree.MouseDoubleClick += OnDoubleClick;

		//change select button image
		Image g = imageList1.Images[1];
		// Draws Image57 at offset (9, 1) onto image 1 of the list and appends the result as a new
		// entry, so the indices of existing entries stay the same.
		var gg = Graphics.FromImage(g);
		gg.DrawImage(ImageResources2.Image57, 9, 1);
		gg.Flush();
		gg.Dispose();
		imageList1.Images.Add(g);

		InitializeAutocomplete();
		toolStripComboBox1.Width = 95;
		RebuildTree();
	}

	/// <summary>
	/// Opens the selection dialog for a double-clicked page; empty space, folders and nodes without
	/// an int Tag yield -1 and are ignored.
	/// </summary>
	private void OnDoubleClick(object? sender, MouseEventArgs e)
	{
		TreeNode? node = seq_tree.GetNodeAt(e.Location);
		if (node == null)
			return;

		int sequenceID = node.Parent != null && node.Tag is int n ? n : -1;
		if (sequenceID == -1)
			return;

		DateTimeHelper.ShowSelectionDialog(sequenceID);
	}

	private void InitializeAutocomplete()
	{
		FillAutoCompletionSearchFromConfig();
	}

	/// <summary>
	/// Copies the whole history into the combo's value list and shows the last-appended entry as
	/// the current text.
	/// </summary>
	private void FillAutoCompletionSearchFromConfig()
	{
		Infragistics.Win.ValueListItemsCollection valueList = toolStripComboBox1.Items;
		valueList.Clear();
		for (int i = 0, loopTo = _searchHistory.Count - 1; i <= loopTo; i++)
			valueList.Add(_searchHistory[i], _searchHistory[i]);
		if (_searchHistory != null && _searchHistory.Count > 0)
			toolStripComboBox1.Text = _searchHistory[_searchHistory.Count - 1];
	}

	/// <summary>
	/// Duplicates are ignored, so each needle appears once and keeps its first position; a new
	/// needle goes to the end and becomes the text shown on the next load.
	/// </summary>
	private void AddNewAutocompleteValue(string needle_value)
	{
		if (_searchHistory.Contains(needle_value))
			return;

		_searchHistory.Add(needle_value);
		toolStripComboBox1.Items.Add(needle_value, needle_value);
		UpdateAppConfig();
	}

	private void UpdateAppConfig()
	{
		AppSettings2.AppSettings.Save();
	}

	/// <summary>
	/// Maps each adapter's default "Table" name to its own table; without the mapping the second
	/// Fill would add its rows to the first result's table.
	/// </summary>
	private void DeterminateAndFillTablesCommon()
	{
		_dataset = null;
		_dataset = new DataSet();
		SQLiteConnection myConn = LegacyDataImporter.Connection;

		// Filling
		var myDataAdapter = new SQLiteDataAdapter(SqlBuilder<IJoinedQuery, IDefaultEntity>.Render(SqlFragments.AppendClause<ColumnList, IDefaultEntity>(SqliteHelpers.SelectAllColumns("*"), "seqs")), myConn);
		myDataAdapter.TableMappings.Add("Table", "seqs");
		myDataAdapter.Fill(_dataset);
		var z = new SQLiteDataAdapter(SqlBuilder<IJoinedQuery, IDefaultEntity>.Render(SqlFragments.AppendClause<ColumnList, IDefaultEntity>(SqliteHelpers.SelectAllColumns("*"), "folders")), myConn);
		z.TableMappings.Add("Table", "folders");
		z.Fill(_dataset);

		// Links folders.ID (parent) to seqs.folder (child) as "folders", the relation
		// FillChildNodes walks. Added with default constraints, so a duplicate folders.ID, or a
		// non-null seqs.folder with no matching folder, makes this line throw.
		_dataset.Relations.Add("folders", _dataset.Tables["folders"].Columns["ID"],
			_dataset.Tables["seqs"].Columns["folder"]);
	}

	/// <summary>
	/// Sets the checks to exactly the pages whose Tag equals an Id2 in seqs and expands each
	/// matched folder. Unchecking still runs AfterCheck, whose empty-tree rule may check the
	/// default page during the first pass.
	/// </summary>
	internal void CheckPages(IEnumerable<Activity> seqs)
	{
		_treeViewRefreshing = true;
		for (int i = 0; i < seq_tree.Nodes.Count; i++)
			for (int j = 0; j < seq_tree.Nodes[i].Nodes.Count; j++)
				seq_tree.Nodes[i].Nodes[j].Checked = false;

		foreach (Activity seq_to_select in seqs)
			for (int i = 0; i < seq_tree.Nodes.Count; i++)
			for (int j = 0; j < seq_tree.Nodes[i].Nodes.Count; j++)
				if ((int)seq_tree.Nodes[i].Nodes[j].Tag == seq_to_select.Id2)
				{
					seq_tree.Nodes[i].Nodes[j].Checked = true;
					seq_tree.Nodes[i].Expand();
				}

		// Cleared only after both passes, so no SelectionChanged is raised for any part of this
		// update.
		_treeViewRefreshing = false;
	}

	/// <summary>
	/// Icon 2 marks recurring pages while the SeqTrans setting is on; every other page gets icon 1.
	/// </summary>
	internal void ApplyNodeImages()
	{
		for (int i = 0; i < seq_tree.Nodes.Count; i++)
			for (int j = 0; j < seq_tree.Nodes[i].Nodes.Count; j++)
			{
				Activity d = Activity.Instances[LegacyDataImporter.ToIntOrDefault(seq_tree.Nodes[i].Nodes[j].Tag, 0)];
				TreeNode node = seq_tree.Nodes[i].Nodes[j];
				node.ImageIndex = node.SelectedImageIndex = !AppSettings2.AppSettings.SeqTrans || !d.IsRecurring ? 1 : 2;
			}
	}

	/// <summary>
	/// Every node is recreated, so check marks made before the rebuild are lost; icons and toolbar
	/// state are then applied to the new nodes.
	/// </summary>
	internal void RebuildTree()
	{
		DeterminateAndFillTablesCommon();
		seq_tree.Nodes.Clear();

		foreach (DataRow folder in _dataset.Tables[1].Rows)
		{
			const int n = 0;
			// n is the image index 0 that folder roots use.
			var node = CreateNewTreeNode(LegacyDataImporter.ToIntOrDefault(folder["ID"], 0), folder[Strings.Lookup("")].ToString(), n, true);
			seq_tree.Nodes.Add(node);

			FillChildNodes(folder, node);
		}

		seq_tree.Nodes[0].EnsureVisible();

		ApplyNodeImages();

		SetTreeViewStatItemsState();
	}

	/// <summary>
	/// Recursive
	/// </summary>
	private void FillChildNodes(DataRow data, TreeNode branch_node)
	{
		int i;

		var n = 0;
		foreach (DataRow folder in data.GetChildRows("folders"))
		{
			n++;
			i = 1;
			int k = LegacyDataImporter.ToIntOrDefault(folder["ID"], 0);
			Activity.Instances.TryGetValue(k, out Activity seq);
			RgbColor? adjusted = seq?.AdjustedColor;
			Color? color = null;
			if (adjusted.HasValue)
				color = RgbColor.ToColor(adjusted.GetValueOrDefault());
			TreeNode newNode = CreateNewTreeNode(k, seq?.Title, i, true, color);
			branch_node.Nodes.Add(newNode);
			FillChildNodes(folder, newNode);
		}

		// The root was added to seq_tree.Nodes before this call, so Parent is null and the page
		// count is appended: a folder "Work" with 3 pages shows "Work (3)".
		if (branch_node.Parent == null)
			branch_node.Text += " (" + n + ")";
	}

	/// <param name="id">item ID or folder ID</param>
	private TreeNode CreateNewTreeNode(int id, string? name, int imageIndex, bool expand, Color? color = null)
	{
		// Tag holds the id as a boxed int, which the rest of the class casts back with (int).
		var new_node = new TreeNode { Text = name, ImageIndex = imageIndex, SelectedImageIndex = imageIndex, Tag = id };
		if (color.HasValue) //Apply color for valid seqs
			new_node.ForeColor = color.Value;
		if (expand)
			new_node.Expand();
		return new_node;
	}

	/// <returns>number of checked items in the tree</returns>
	private int FillWithSequencesUpdateUI()
	{
		var ret = 0;
		for (int i = 0, loopTo = seq_tree.Nodes.Count - 1; i <= loopTo; i++)
			for (int j = 0, loopTo1 = seq_tree.Nodes[i].Nodes.Count - 1; j <= loopTo1; j++)
				if (seq_tree.Nodes[i].Nodes[j].Checked)
					ret++;
		return ret;
	}

	/// <summary>
	/// Returns at once for checks made by its own default-page rule or by BeforeCheck's bulk pass.
	/// When no page is left checked, the default page (matched by Id2) is checked so the selection
	/// never becomes empty. SelectionChanged is then raised unless CheckPages is running.
	/// </summary>
	private void OnTreeViewSequenceAfterCheck(object? sender, TreeViewEventArgs e)
	{
		if (_treeViewInitialized)
			return;
		if (_recheckingSeqNodes)
			return;

		if (FillWithSequencesUpdateUI() == 0) //очищено все
		{
			_treeViewInitialized = true;
			//auto-select 'Default seq' (отмечает default seq, иначе кажется что не сталось коллекции)
			for (int i = 0, loopTo = seq_tree.Nodes.Count - 1; i <= loopTo; i++)
				for (int j = 0, loopTo1 = seq_tree.Nodes[i].Nodes.Count - 1; j <= loopTo1; j++)
					if ((int)seq_tree.Nodes[i].Nodes[j].Tag == Activity.Instances.Default.Id2)
						seq_tree.Nodes[i].Nodes[j].Checked = true;
			_treeViewInitialized = false;
		}

		if (!_treeViewRefreshing)
			SelectionChanged?.Invoke(this, CheckedPages);
	}

	private void OnTreeViewSequenceAfterSelect(object? _, TreeViewEventArgs _1)
	{
		SetTreeViewStatItemsState();
	}

	/// <summary>
	/// WinForms passes a null Label when the edit ends without a change. Null and labels shorter
	/// than 3 characters are refused, with a warning shown 5 pixels below the node's top-left
	/// corner.
	/// </summary>
	private void OnTreeViewSequnceAfterLabelEidt(object? _, NodeLabelEditEventArgs labelEditEvent_e)
	{
		ColumnValue value;
		ColumnName column;
		ObjectValue objectValue;
		if (labelEditEvent_e.Label == null || labelEditEvent_e.Label.Length < 3)
		{
			labelEditEvent_e.CancelEdit = true;
			GlobalSettings.Notifier.Show("", "Folder name must contains at least 3 characters", 
				AlertStyle.Warning, 
				seq_tree.PointToScreen(PointConverter.OffsetY(PointConverter.GetLocation(labelEditEvent_e.Node.Bounds), 5)), false);
			return;
		}

		if (!_renaming_folder)
		//! editing
		{
			// Existing folder: a folder whose Tag is above 5 gets its name column updated for that
			// ID. Then a count(*) of seqs rows in the folder is put back as the " (n)" suffix.
			if (labelEditEvent_e.Node.Parent == null)
			{
				//folder
				if ((int)labelEditEvent_e.Node.Tag > 5 && !string.IsNullOrEmpty(labelEditEvent_e.Label)) // 0..5 reserved for special sequences
				{
					SQLiteConnection connection = LegacyDataImporter.Connection;
					TableName table = TableName.FromString("folders");
					value = ColumnValue.FromTuple((ColumnName.FromString("name"), (object)labelEditEvent_e.Label));
					SqliteHelpers.ExecuteNonQuery2(connection, SqlBuilder<IFilteredQuery, IDefaultEntity>.Render(
						SqlFragments.SetValue<IWhereQuery, IDefaultEntity>(SqliteHelpers.SelectWhere(table, new[] { value }), ColumnName.FromString("ID"), new ObjectValue(labelEditEvent_e.Node.Tag))));
				}
				//add sequence count (2nd level)
				labelEditEvent_e.Node.Text += " (" + SqliteHelpers.ExecuteScalar2(LegacyDataImporter.Connection, SqlBuilder<IFilteredQuery, IDefaultEntity>.Render(
					SqlFragments.SetValue<IJoinedQuery, IDefaultEntity>(SqlFragments.AppendClause<ColumnList, IDefaultEntity>(SqliteHelpers.SelectAllColumns("count(*)"), "seqs"), ColumnName.FromString("folder"), new ObjectValue(labelEditEvent_e.Node.Tag)))) + ")";
			}
			else
				if (!string.IsNullOrEmpty(labelEditEvent_e.Label))
			{
				// Renames go through the registry; the node then shows Title, a separate property
				// from the Name just set.
				Activity seq = Activity.Instances[(int)labelEditEvent_e.Node.Tag];
				seq.Name = labelEditEvent_e.Label;
				//update seq text
				labelEditEvent_e.Node.Name = labelEditEvent_e.Node.Text = seq.Title;
			}

		}
		else
		{
			//creating folder
			if (string.IsNullOrEmpty(labelEditEvent_e.Label))
				labelEditEvent_e.Node.Remove();
			else
			{
				// New folder: inserts a folders row with the typed name, then reads an ID back
				// with a second query and stores it as the Tag.
				SQLiteConnection connection = LegacyDataImporter.Connection;
				TableName table = TableName.FromString("folders");
				column = ColumnName.FromString("name");
				SqlBuilder<IJoinSource, IDefaultEntity> insert = SqliteHelpers.SelectTableColumns(table, new[] { column });
				objectValue = ObjectValue.FromString(labelEditEvent_e.Label);
				SqliteHelpers.ExecuteNonQuery2(connection, SqlBuilder<IValuedQuery, IDefaultEntity>.Render(SqlFragments.ValueTuple<IJoinSource, IDefaultEntity>(insert, new[] { objectValue })));
				labelEditEvent_e.Node.Tag = LegacyDataImporter.ToIntOrDefault(SqliteHelpers.ExecuteScalar2(LegacyDataImporter.Connection, SqlBuilder<ICountQuery, IDefaultEntity>.Render(
					SqliteHelpers.CountQuery<IJoinedQuery, IDefaultEntity>(SqlFragments.AppendClause<ColumnList, IDefaultEntity>(SqliteHelpers.SelectAllColumns("ID"), "folders"), 1))), 0);
			}

			// A new folder has no pages, so its suffix is " (0)". Clearing the flag here makes
			// later edits count as renames.
			labelEditEvent_e.Node.Text += " (0)";
			_renaming_folder = false;
		}

		seq_tree.Invalidate();
	}

	/// <summary>
	/// A normal-priority access check with MainForm as owner decides whether any edit may start.
	/// The _renaming_folder return must come before the (int) cast, because a folder just created
	/// still has a null Tag.
	/// </summary>
	private void OnTreeViewSequenceBeforeLabelEdit(object? _, NodeLabelEditEventArgs _1e)
	{
		BoolSetting rule = ProductCatalog.ProductDefinitions.DuplicateRule;
		AccessOptions options = default;
		options.Owner = MainForm.Instance;
		if (!Guard<bool>.Passed(AccessChecker.Check(rule, Priority.Normal, options, null)))
		{
			_1e.CancelEdit = true;
			return;
		}

		if (_renaming_folder)
			return;

		if (_1e.Node.Parent == null)
		//root
		{
			if ((int)_1e.Node.Tag < 6)
			{
				_1e.CancelEdit = true;
				return;
			}

			// Replaces the text with the segment Text2.FindSegment finds at " (", the same call
			// DeleteSeqInTree uses before appending a new count.
			_1e.Node.Text = Text2.FindSegment(_1e.Node.Text, " (", default(Weight2), StringComparison.Ordinal, default(IndexRange<int>)).ToString();
		}
		else
		{
			Activity seq = Activity.Instances[(int)_1e.Node.Tag];
			// Pages are edited under their raw Name; AfterLabelEdit switches the text back to
			// Title.
			_1e.Node.Name = _1e.Node.Text = seq.Name;
		}
	}

	private void OnTreeViewSequenceItemCreate()
	{
		_renaming_folder = true;
		TreeNode root = new TreeNode("", 0, 0);
		seq_tree.Nodes.Add(root);
		// GetNodeCount(false) counts root nodes only, so this index is the node just added; its
		// Tag stays null until AfterLabelEdit stores the new folder's ID.
		seq_tree.Nodes[seq_tree.GetNodeCount(false) - 1].BeginEdit();
	}

	/// <summary>
	/// After the access check, deletion is refused while the registry holds a single activity. When
	/// UIShowConfirmations is on, the user must confirm before a folder with all its pages, or a
	/// single page, is deleted.
	/// </summary>
	private void OnTreeViewSequenceItemDelete()
	{
		BoolSetting rule = ProductCatalog.ProductDefinitions.DuplicateRule;
		AccessOptions options = default;
		options.Owner = MainForm.Instance;
		if (!Guard<bool>.Passed(AccessChecker.Check(rule, Priority.Normal, options, null)))
			return;

		if (seq_tree.SelectedNode != null)
		{
			if (Activity.Instances.Count == 1)
			{
				MessageBox.Show(MainForm.Instance, new MessageOptions("You can't remove default sequence", "Error", MessageIcon.Warning, MessageButtons.Ok, null), default(DialogButtonInfo), MessageFlags.None);
				return;
			}

			if (seq_tree.SelectedNode.Parent == null)
			{
				MessageResult folderResult;
				if (AppSettings2.AppSettings.UIShowConfirmations)
					folderResult = MessageBox.Show(MainForm.Instance, new MessageOptions(
						$"Are you really wanna delete folder {Text2.FindSegment(seq_tree.SelectedNode.Text, " (", default(Weight2), StringComparison.Ordinal, default(IndexRange<int>))} " + "and all its item?",
						"Deleting folder", MessageIcon.Warning, MessageButtons.YesNo, null), new DialogButtonInfo("Dont ask in current session", MessageResult.No), MessageFlags.None);
				else
					folderResult = MessageResult.Yes;
				if (folderResult == MessageResult.Yes)
					DeleteCurrentSelectedFolder();
			}
			else
			{
				MessageResult itemResult;
				if (AppSettings2.AppSettings.UIShowConfirmations)
					itemResult = MessageBox.Show(MainForm.Instance, new MessageOptions(
						"Are you really wanna delete " + seq_tree.SelectedNode.Text + " item?",
						"Deleting item", MessageIcon.Warning, MessageButtons.YesNo, null), new DialogButtonInfo("Dont ask in current session", MessageResult.No), MessageFlags.None);
				else
					itemResult = MessageResult.Yes;
				if (itemResult == MessageResult.Yes)
					DeleteCurrentSelectedSequence();
			}
		}
	}

	/// <summary>
	/// folderID is read while the folder is still selected. Its pages are removed from every view's
	/// session without reloading the views; then dock items are unpinned, the folders row is
	/// deleted and the ID is removed from the instance order.
	/// </summary>
	private void DeleteCurrentSelectedFolder()
	{
		int[] ls = new int[seq_tree.SelectedNode.Nodes.Count];
		int folderID = (int)seq_tree.SelectedNode.Tag;

		int n = -1;
		// ToArray takes a snapshot of the children, so removing nodes inside the loop does not
		// disturb the enumeration.
		foreach (TreeNode y in seq_tree.SelectedNode.Nodes.Cast<TreeNode>().ToArray())
		{
			n++;
			ls[n] = (int)y.Tag;
			seq_tree.SelectedNode.Nodes.Remove(y);
		}

		seq_tree.Nodes.Remove(seq_tree.SelectedNode);
		for (int j = 0, loopTo = ls.Length - 1; j <= loopTo; j++)
			DeleteSeq(Activity.Instances[ls[j]], didnt_update_tooltips: false);
		DateTimeHelper.SetDockItemsPinned(false);
		SqliteHelpers.ExecuteNonQuery2(LegacyDataImporter.Connection, SqlBuilder<IFilteredQuery, IDefaultEntity>.Render(
			SqlFragments.SetValue<DeleteQuery, IDefaultEntity>(SqliteHelpers.SelectFromTableOnly(TableName.FromString("folders")), ColumnName.FromString("ID"), ObjectValue.FromInt32(folderID))));
		Activity.Instances.RemoveOrder(folderID);
	}

	/// <summary>
	/// Only the first matching page node is removed. Its folder's suffix is rebuilt from the new
	/// child count, so a folder that had 4 pages now ends in " (3)".
	/// </summary>
	private void DeleteSeqInTree(int pnm)
	{
		foreach (TreeNode folderNode in seq_tree.Nodes)
		foreach (TreeNode node in folderNode.Nodes)
			if ((int)node.Tag == pnm)
			{
				folderNode.Nodes.Remove(node);
				folderNode.Text = Text2.FindSegment(folderNode.Text, " (", default(Weight2), StringComparison.Ordinal, default(IndexRange<int>)).ToString() + " (" + folderNode.Nodes.Count + ")";
				return;
			}
	}

	/// <summary>
	/// The activity is fetched from Instances for the view cleanup before Instances.Remove drops
	/// it, so this order must stay.
	/// </summary>
	private void DeleteSeq(int pnm)
	{
		DeleteSeqInTree(pnm);
		DeleteSeq(Activity.Instances[pnm], true);
		Activity.Instances.Remove(pnm);
	}

	/// <summary>
	/// Only views whose session actually held the activity are touched. They are reloaded when
	/// didnt_update_tooltips is true, which is the default and the value DeleteSeq(int) passes.
	/// </summary>
	private void DeleteSeq(Activity seq, bool didnt_update_tooltips = true)
	{
		foreach ((ExportableView view, DockContainerItem _) in MainForm.Instance.ViewPairs)
		{
			if (!view.Session.Activities.Remove(seq))
				continue;
			if (didnt_update_tooltips)
				view.Reload(true, false);
		}
	}

	private void DeleteCurrentSelectedSequence()
	{
		DeleteSeq((int)seq_tree.SelectedNode.Tag);
	}

	/// <summary>
	/// Passes -1 instead of a page ID to the selection dialog.
	/// </summary>
	private void CreateNewWf()
	{
		DateTimeHelper.ShowSelectionDialog(-1);
	}

	/// <summary>
	/// With no id given, uses SelectedPageId, which is 0 when a folder or nothing is selected.
	/// </summary>
	private void OpenWf(int? id = null)
	{
		DateTimeHelper.ShowSelectionDialog(id ?? SelectedPageId);
	}

	/// <summary>
	/// Stores the position that hover tooltips are placed from; tips are refreshed when the pointer
	/// is over no node.
	/// </summary>
	private void ds_tree_MouseMove(object? _x, MouseEventArgs e)
	{
		_lastMouseLocation = e.Location;
		if (seq_tree.GetNodeAt(_lastMouseLocation) == null)
			TipsHost.RefreshTips(true);
	}

	private void ds_tree_MouseLeave(object? X2, EventArgs X)
	{
		TipsHost.RefreshTips(true);
	}

	/// <summary>
	/// Case-insensitive substring search over page node text. Folders are never matched, only used
	/// as starting points.
	/// </summary>
	private void FindNext(string needle)
	{
		if (seq_tree.SelectedNode == null ||
		    (_needleLastSearched ?? "") != (needle ?? ""))
		{
			_needleLastSearched = needle;
			for (int branch_n = 0, loopTo = seq_tree.Nodes.Count - 1; branch_n <= loopTo; branch_n++)
			for (int i = 0, loopTo1 = seq_tree.Nodes[branch_n].Nodes.Count - 1; i <= loopTo1; i++)
				if (seq_tree.Nodes[branch_n].Nodes[i].Text.IndexOf(needle, StringComparison.OrdinalIgnoreCase) > -1)
				{
					seq_tree.SelectedNode = seq_tree.Nodes[branch_n].Nodes[i];
					AddNewAutocompleteValue(needle);
					return;
				}

			return;
		}

		_needleLastSearched = needle;
		int branch_j; //folder
		int child_j; //seq
		// Resume point: child 0 of a selected folder, the next sibling of a selected page, or the
		// first page of the next folder when the page is last in its folder.
		if (seq_tree.SelectedNode.Parent == null)
		{
			//if folder selected
			branch_j = seq_tree.SelectedNode.Index;
			child_j = 0;
		}
		else
		if (seq_tree.SelectedNode.Index < seq_tree.SelectedNode.Parent.Nodes.Count - 1)
		{
			//current seq is not last with current folder
			branch_j = seq_tree.SelectedNode.Parent.Index;
			child_j = seq_tree.SelectedNode.Index + 1;
		} else
		if (seq_tree.SelectedNode.Parent.Index < seq_tree.GetNodeCount(false) - 1)
		{
			//current seq is last in its folder, continue with the next folder
			branch_j = seq_tree.SelectedNode.Parent.Index + 1;
			child_j = 0;
		} else
		//current branch is last, so currSelSeq is last seq
			return;

		// Example: folders A [alpha, beta] and B [gamma], needle "a". The first call selects
		// alpha, the next calls select beta and then gamma, and one more call returns at the
		// last-branch case without changing anything.
		for (int branch_n = branch_j, loopTo2 = seq_tree.Nodes.Count - 1; branch_n <= loopTo2; branch_n++)
		for (int j = branch_n == branch_j ? child_j : 0, loopTo3 = seq_tree.Nodes[branch_n].Nodes.Count - 1; j <= loopTo3; j++)
			if (seq_tree.Nodes[branch_n].Nodes[j].Text.IndexOf(needle, StringComparison.OrdinalIgnoreCase) > -1)
			{
				seq_tree.SelectedNode = seq_tree.Nodes[branch_n].Nodes[j];
				AddNewAutocompleteValue(needle);
				return;
			}
	}

	/// <summary>
	/// Handles folder roots only. All their pages are set checked before the folder's own state
	/// changes, whether the folder is being checked or unchecked. Above 10 pages the user must
	/// confirm, and answering No cancels the folder's change.
	/// </summary>
	private void ds_tree_BeforeCheck(object? _, TreeViewCancelEventArgs e)
	{
		if (e.Node?.Parent == null)
			if (e.Node?.Nodes.Count > 10)
				if (AppSettings2.App.Confirm(new MessageOptions($"{Strings.Lookup("")}{e.Node.Nodes.Count} children.\nSeqs count is too big.\nDo your really wait to collapse folder?", MessageIcon.Warning, MessageButtons.YesNo, null, null),
					    null, DialogButtonInfo.WithDefault(MessageResult.No), MessageFlags.None) == MessageResult.Yes)
				{
					// Each child's AfterCheck returns early under this flag, so SelectionChanged
					// fires once, from the folder's own AfterCheck.
					_recheckingSeqNodes = true;
					for (int j = 0, loopTo = e.Node.Nodes.Count - 1; j <= loopTo; j++)
						e.Node.Nodes[j].Checked = true;
					_recheckingSeqNodes = false;
				}
				else
					e.Cancel = true;
			else
			{
				// This else pairs with the count test, so folders with 10 or fewer pages are
				// filled without asking.
				_recheckingSeqNodes = true;
				for (int j = 0, loopTo1 = e.Node.Nodes.Count - 1; j <= loopTo1; j++)
					e.Node.Nodes[j].Checked = true;
				_recheckingSeqNodes = false;
			}
	}

	/// <summary>
	/// Wired to AfterCloseUp, so choosing a history entry from the drop-down runs a search with it.
	/// </summary>
	private void OnToolStripComboBoxImTextChanged(object? _1, EventArgs _2)
	{
		FindNext(toolStripComboBox1.Text);
	}

	private void btn_new_sequence_Click(object? sender, EventArgs e)
	{
		OnTreeViewSequenceItemCreate();
		SetTreeViewStatItemsState();
	}

	private void btn_delete_Click(object? sender, EventArgs e)
	{
		OnTreeViewSequenceItemDelete();
		SetTreeViewStatItemsState();
	}

	private void ds_tree_new_folder_Click(object? sender, EventArgs e)
	{
		CreateNewWf();
		SetTreeViewStatItemsState();
	}

	private void ds_tree_new_folder_activate_it_Click(object? sender, EventArgs e)
	{
		OpenWf();
		SetTreeViewStatItemsState();
	}

	/// <summary>
	/// Runs on entering edit mode; sets the selection length to the whole text length.
	/// </summary>
	private void seq_list_toolbar_ImTextBoxDX1_Click(object? aa, EventArgs e)
	{
		toolStripComboBox1.SelectionLength = toolStripComboBox1.Text.Length;
	}

	/// <summary>
	/// Enter runs FindNext; pressing it again with the same text moves on to the next match.
	/// </summary>
	private void OnNeedleTextAdded(object? sender, KeyEventArgs e)
	{
		if (e.KeyCode != Keys.Return)
			return;
		FindNext(toolStripComboBox1.Text);
	}

	/// <summary>
	/// Hover colors for the search combo; OnSearchComboMouseLeave sets resting colors back.
	/// </summary>
	private void OnSearchComboMouseEnter(object? sender, EventArgs e)
	{
		var combo = (UltraComboEditor)sender;
		combo.Appearance.BorderColor = Color.FromArgb(148, 168, 198);
		combo.ButtonAppearance.BorderColor = Color.FromArgb(148, 168, 198);
		combo.ButtonAppearance.BackGradientStyle = (Infragistics.Win.GradientStyle)2;
		combo.Appearance.BackColor = Color.White;
		combo.ButtonAppearance.BackColor = Color.FromArgb(255, 252, 226);
		combo.ButtonAppearance.BackColor2 = Color.FromArgb(255, 217, 120);
	}

	/// <summary>
	/// Repeats the button highlight when the pointer enters an element inside the combo, with a
	/// darker button border than MouseEnter uses.
	/// </summary>
	private void OnSearchComboMouseEnterElement(object? sender, Infragistics.Win.UIElementEventArgs e)
	{
		var combo = (UltraComboEditor)sender;
		combo.ButtonAppearance.BackGradientStyle = (Infragistics.Win.GradientStyle)2;
		combo.ButtonAppearance.BackColor = Color.FromArgb(255, 252, 226);
		combo.ButtonAppearance.BackColor2 = Color.FromArgb(255, 217, 120);
		combo.ButtonAppearance.BorderColor = Color.FromArgb(184, 159, 115);
	}

	private void OnSearchComboMouseLeave(object? sender, EventArgs e)
	{
		var combo = (UltraComboEditor)sender;
		combo.Appearance.BorderColor = Color.FromArgb(148, 177, 217);
		combo.ButtonAppearance.BorderColor = Color.FromArgb(177, 187, 198);
		combo.ButtonAppearance.BackGradientStyle = (Infragistics.Win.GradientStyle)0;
		combo.Appearance.BackColor = Color.FromArgb(234, 242, 251);
		combo.ButtonAppearance.BackColor = Color.FromArgb(234, 242, 251);
		combo.ButtonAppearance.BackColor2 = Color.FromArgb(234, 242, 251);
		combo.ButtonAppearance.BorderColor = Color.FromArgb(231, 234, 241);
	}

	/// <summary>
	/// The target is the node DragOver last selected, not the node under the drop point. KeyState
	/// exactly 8 (Ctrl alone) inserts a new Activity built from the source's Name, Label4, Criteria
	/// and Color with the target's Tag as an argument. Any other state sets the source's SortOrder
	/// to the target's Tag and removes the source node.
	/// </summary>
	private void OnTreeViewSequenceDragDrop(object? sender, DragEventArgs e)
	{
		if (!e.Data.GetDataPresent("System.Windows.Forms.TreeNode", true))
			return;

		TreeView target = (TreeView)sender;
		TreeNode source_node = (TreeNode)e.Data.GetData("System.Windows.Forms.TreeNode");
		TreeNode target_node = target.SelectedNode;
		if (e.KeyState == 8)
		{
			Activity source = Activity.Instances[(int)source_node.Tag];
			Activity dcopy = new Activity(
				source.Name, 
				source.Label4, 
				source.Criteria, true,         
				0, (int)target_node.Tag, false, 
				source.Color, default(ToggleState2));
			Activity.Instances.Insert(dcopy);
		}
		else
		{
			Activity update = Activity.Instances[(int)source_node.Tag];
			update.SortOrder = (int)target_node.Tag;
			source_node.Remove();
		}

		// Either way, the added node copies the source node's Tag, text, icons and color; with no
		// target it becomes a root.
		TreeNode node = new TreeNode {
			Tag = source_node.Tag, 
			Text = source_node.Text, 
			ImageIndex = source_node.ImageIndex, 
			SelectedImageIndex = source_node.SelectedImageIndex, 
			ForeColor = source_node.ForeColor
		};

		if (target_node == null)
			target.Nodes.Add(node);
		else
			target_node.Nodes.Add(node);

		node.EnsureVisible();
		target.SelectedNode = node;
	}

	/// <summary>
	/// Only page nodes start a drag; folders have no parent and are ignored.
	/// </summary>
	private void OnTreeViewSequenceItemDrag(object? sender, ItemDragEventArgs e)
	{
		TreeNode? item = e.Item as TreeNode;
		if (item is not null && item.Parent != null)
			base.DoDragDrop(e.Item, DragDropEffects.Copy | DragDropEffects.Move | DragDropEffects.Scroll);
	}

	/// <summary>
	/// Ctrl alone (KeyState 8) means copy; any other key state means move.
	/// </summary>
	private void ds_tree_DragEnter(object? _x, DragEventArgs e)
	{
		if (e.Data.GetDataPresent("System.Windows.Forms.TreeNode", true))
			e.Effect = e.KeyState == 8 ? DragDropEffects.Copy : DragDropEffects.Move;
		else
			e.Effect = DragDropEffects.None;
	}

	/// <summary>
	/// Selecting the node under the pointer marks the drop target for DragDrop. When that node
	/// changes, its ancestors are walked and a drop onto the dragged node or its subtree is
	/// refused; otherwise the previous effect stays. While the pointer stays on one node, only a
	/// folder root allows copy or move.
	/// </summary>
	private void ds_tree_DragOver(object? sender, DragEventArgs e)
	{
		if (!e.Data.GetDataPresent("System.Windows.Forms.TreeNode", true))
			return;
		
		var tv = (TreeView)sender;
		// DragEventArgs gives screen coordinates, so they are converted before hit-testing.
		Point pos = tv.PointToClient(new Point(e.X, e.Y));
		TreeNode current_node = tv.GetNodeAt(pos);
		if (tv.SelectedNode != current_node)
		{
			tv.SelectedNode = current_node;
			TreeNode source_node = (TreeNode)e.Data.GetData("System.Windows.Forms.TreeNode");
			while (current_node != null)
			{
				if (current_node == source_node)
				{
					e.Effect = DragDropEffects.None;
					return;
				}

				current_node = current_node.Parent;
			}
		} else
		if (current_node is { Parent: null })
		{
			e.Effect = e.KeyState == 8 ? DragDropEffects.Copy : DragDropEffects.Move;
		} else
			e.Effect = DragDropEffects.None;
	}

	/// <summary>
	/// Edit and recurring-toggle buttons need a page selected, delete needs any node, and the
	/// toggle's checked state mirrors IsRecurring. btnTransSeq is shown only while SeqTrans is on.
	/// </summary>
	private void SetTreeViewStatItemsState()
	{
		btnTransSeq.Visible = AppSettings2.AppSettings.SeqTrans;
		btn_new_item.Enabled = true;
		btn_edit_item.Enabled = seq_tree.SelectedNode is not null && seq_tree.SelectedNode.Parent != null;
		btnTransSeq.Enabled = btn_edit_item.Enabled;
		if (btnTransSeq.Enabled)
			btnTransSeq.Checked = Activity.Instances[(int)seq_tree.SelectedNode.Tag].IsRecurring;
		btn_delete.Enabled = seq_tree.SelectedNode is not null;
	}

	/// <summary>
	/// Tips are refreshed first, so the previous tooltip closes even when a folder is hovered. Page
	/// tips appear 20 pixels below the last recorded mouse position, with the node's icon.
	/// </summary>
	private void OnTreeViewSequenceMouseHover(object? _x, TreeNodeMouseHoverEventArgs e)
	{
		TipsHost.RefreshTips(true);
		if (e.Node.Parent == null)
			return;

		Activity seq = Activity.Instances[(int)e.Node.Tag];
		if (AppSettings2.AppSettings.SeqTrans && seq.IsRecurring)
			TipsHost.ShowTip(seq.FullTitle, TextFormatter.Format(seq), "CLICK for edit", imageList1.Images[e.Node.ImageIndex] as Bitmap, 
				seq_tree.PointToScreen(PointConverter.OffsetY(_lastMouseLocation, 20)), null, null, false);
		else
			TipsHost.ShowTip(seq.FullTitle, TextFormatter.Format(seq), "CLICK for edit", imageList1.Images[e.Node.ImageIndex] as Bitmap, 
				seq_tree.PointToScreen(PointConverter.OffsetY(_lastMouseLocation, 20)), null, null, false);
	}

	/// <summary>
	/// Disposing components also disposes imageList1, which InitializeComponent created inside that
	/// container.
	/// </summary>
	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
			components.Dispose();
		base.Dispose(disposing);
	}

	/// <summary>
	/// Lays out bar1 docked at the top, panel1 with seq_tree filling the rest and a hidden search
	/// combo, and wires all tree, combo and button handlers. Controls added later dock first, so
	/// bar1, added last, takes the top strip before panel1 fills the remaining space.
	/// </summary>
	private void InitializeComponent()
	{
		components = new System.ComponentModel.Container();
		Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
		Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
		var resources = new System.ComponentModel.ComponentResourceManager(typeof(PageNavigator));
		panel1 = new System.Windows.Forms.Panel();
		seq_tree = new NavigatorTreeView();
		superTooltip1 = new SuperTooltip();
		toolStripComboBox1 = new UltraComboEditor();
		btn_new_sequence = new ButtonItem();
		btn_new_item = new ButtonItem();
		btn_edit_item = new ButtonItem();
		btn_delete = new ButtonItem();
		itemContainer1 = new ItemContainer();
		itemContainer2 = new ItemContainer();
		imageList1 = new System.Windows.Forms.ImageList(components);
		bar1 = new Bar();
		itemContainer3 = new ItemContainer();
		btnTransSeq = new ButtonItem();
		panel1.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)toolStripComboBox1).BeginInit();
		((System.ComponentModel.ISupportInitialize)bar1).BeginInit();
		SuspendLayout();
		// 
		// panel1
		// 
		panel1.BackColor = Color.FromArgb(167, 200, 236);
		panel1.Controls.Add(seq_tree);
		panel1.Dock = DockStyle.Fill;
		panel1.Location = new Point(0, 25);
		panel1.Name = Strings.Lookup("");
		panel1.Padding = new System.Windows.Forms.Padding(1);
		panel1.Size = new Size(212, 375);
		panel1.TabIndex = 16;
		// 
		// seq_tree
		// 
		seq_tree.AllowDrop = true;
		seq_tree.BorderStyle = BorderStyle.None;
		seq_tree.CheckBoxes = true;
		seq_tree.Dock = DockStyle.Fill;
		seq_tree.HideSelection = false;
		seq_tree.LabelEdit = true;
		seq_tree.Location = new Point(1, 1);
		seq_tree.Name = Strings.Lookup("");
		seq_tree.Size = new Size(210, 373);
		seq_tree.TabIndex = 5;
		seq_tree.AfterCheck += OnTreeViewSequenceAfterCheck;
		seq_tree.AfterSelect += OnTreeViewSequenceAfterSelect;
		seq_tree.AfterLabelEdit += OnTreeViewSequnceAfterLabelEidt;
		seq_tree.BeforeLabelEdit += OnTreeViewSequenceBeforeLabelEdit;
		seq_tree.DragDrop += OnTreeViewSequenceDragDrop;
		seq_tree.ItemDrag += OnTreeViewSequenceItemDrag;
		seq_tree.DragEnter += ds_tree_DragEnter;
		seq_tree.DragOver += ds_tree_DragOver;
		seq_tree.NodeMouseHover += OnTreeViewSequenceMouseHover;
		seq_tree.MouseMove += ds_tree_MouseMove;
		seq_tree.MouseLeave += ds_tree_MouseLeave;
		seq_tree.BeforeCheck += ds_tree_BeforeCheck;
		// 
		// superTooltip1
		// 
		superTooltip1.DefaultFont = new Font(Strings.Lookup(""), 8f);
		superTooltip1.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
		superTooltip1.MinimumTooltipSize = new Size(150, 50);
		superTooltip1.BeforeTooltipDisplay += GlobalSettings.OnBeforeTooltipDisplay;
		// 
		// toolStripComboBox1
		// 
		toolStripComboBox1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
		appearance1.BackColor = Color.FromArgb(234, 242, 251);
		appearance1.BorderColor = Color.FromArgb(179, 199, 225);
		toolStripComboBox1.Appearance = appearance1;
		toolStripComboBox1.AutoSize = false;
		toolStripComboBox1.BorderStyle = (Infragistics.Win.UIElementBorderStyle)4;
		appearance2.BackColor = Color.FromArgb(234, 242, 251);
		appearance2.ForeColor = Color.FromArgb(0, 26, 137);
		toolStripComboBox1.ButtonAppearance = appearance2;
		toolStripComboBox1.ButtonStyle = (Infragistics.Win.UIElementButtonStyle)4;
		toolStripComboBox1.Location = new Point(-1, -1);
		toolStripComboBox1.Name = Strings.Lookup("");
		toolStripComboBox1.Size = new Size(518, 20);
		superTooltip1.SetSuperTooltip(toolStripComboBox1, new SuperTooltipInfo(Strings.Lookup(""), "", Strings.Lookup(""), (Image)resources.GetObject(Strings.Lookup("")), null, (eTooltipColor)17, true, false, new Size(0, 0)));
		toolStripComboBox1.TabIndex = 9;
		toolStripComboBox1.Text = Strings.Lookup("");
		toolStripComboBox1.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
		toolStripComboBox1.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
		toolStripComboBox1.Visible = false;
		toolStripComboBox1.AfterCloseUp += OnToolStripComboBoxImTextChanged;
		toolStripComboBox1.AfterEnterEditMode += seq_list_toolbar_ImTextBoxDX1_Click;
		toolStripComboBox1.KeyUp += OnNeedleTextAdded;
		toolStripComboBox1.MouseEnter += OnSearchComboMouseEnter;
		toolStripComboBox1.MouseEnterElement += OnSearchComboMouseEnterElement;
		toolStripComboBox1.MouseLeave += OnSearchComboMouseLeave;
		// 
		// btn_new_sequence
		// 
		btn_new_sequence.Image = (Image)resources.GetObject(Strings.Lookup(""));
		btn_new_sequence.Name = Strings.Lookup("");
		superTooltip1.SetSuperTooltip(btn_new_sequence, new SuperTooltipInfo(Strings.Lookup(""), "", Strings.Lookup(""), (Image)resources.GetObject(Strings.Lookup("")), null, (eTooltipColor)17, true, false, new Size(0, 0)));
		btn_new_sequence.Text = Strings.Lookup("");
		btn_new_sequence.Visible = false;
		btn_new_sequence.Click += btn_new_sequence_Click;
		// 
		// btn_new_item
		// 
		btn_new_item.Image = (Image)resources.GetObject(Strings.Lookup(""));
		btn_new_item.Name = Strings.Lookup("");
		superTooltip1.SetSuperTooltip(btn_new_item, new SuperTooltipInfo(Strings.Lookup(""), "", Strings.Lookup(""), (Image)resources.GetObject(Strings.Lookup("")), null, (eTooltipColor)17, true, false, new Size(0, 0)));
		btn_new_item.Text = Strings.Lookup("");
		btn_new_item.Click += ds_tree_new_folder_Click;
		// 
		// btn_edit_item
		// 
		btn_edit_item.Image = (Image)resources.GetObject(Strings.Lookup(""));
		btn_edit_item.Name = Strings.Lookup("");
		superTooltip1.SetSuperTooltip(btn_edit_item, new SuperTooltipInfo(Strings.Lookup(""), "", Strings.Lookup(""), (Image)resources.GetObject(Strings.Lookup("")), null, (eTooltipColor)17, true, false, new Size(0, 0)));
		btn_edit_item.Text = Strings.Lookup("");
		btn_edit_item.Click += ds_tree_new_folder_activate_it_Click;
		// 
		// btn_delete
		// 
		btn_delete.Image = (Image)resources.GetObject(Strings.Lookup(""));
		btn_delete.Name = Strings.Lookup("");
		superTooltip1.SetSuperTooltip(btn_delete, new SuperTooltipInfo(Strings.Lookup(""), "", Strings.Lookup(""), (Image)resources.GetObject(Strings.Lookup("")), null, (eTooltipColor)17, true, false, new Size(0, 0)));
		btn_delete.Text = Strings.Lookup("");
		btn_delete.Click += btn_delete_Click;
		// 
		// itemContainer1
		// 
		itemContainer1.BackgroundStyle.CornerType = eCornerType.Square;
		itemContainer1.BeginGroup = true;
		itemContainer1.Name = Strings.Lookup("");
		itemContainer1.SubItems.AddRange(new BaseItem[] { btn_new_sequence, btn_new_item });
		itemContainer1.TitleStyle.CornerType = eCornerType.Square;
		// 
		// itemContainer2
		// 
		itemContainer2.BackgroundStyle.CornerType = eCornerType.Square;
		itemContainer2.BeginGroup = true;
		itemContainer2.Name = Strings.Lookup("");
		itemContainer2.SubItems.AddRange(new BaseItem[] { btn_edit_item, btn_delete });
		itemContainer2.TitleStyle.CornerType = eCornerType.Square;
		// 
		// imageList1
		// 
		imageList1.ImageStream = (ImageListStreamer)resources.GetObject(Strings.Lookup(""));
		ImagePlaceholders.Fill(imageList1, 2);
		imageList1.TransparentColor = Color.Transparent;
		imageList1.Images.SetKeyName(0, Strings.Lookup(""));
		imageList1.Images.SetKeyName(1, Strings.Lookup(""));
		// 
		// bar1
		// 
		bar1.BackColor = Color.Transparent;
		bar1.Dock = DockStyle.Top;
		bar1.Font = new Font(Strings.Lookup(""), 9f);
		bar1.Items.AddRange(new BaseItem[] { itemContainer1, itemContainer2, itemContainer3 });
		bar1.Location = new Point(0, 0);
		bar1.Name = Strings.Lookup("");
		bar1.RoundCorners = false;
		bar1.Size = new Size(212, 25);
		bar1.Stretch = true;
		bar1.Style = (eDotNetBarStyle)5;
		bar1.TabIndex = 18;
		bar1.TabStop = false;
		bar1.Text = Strings.Lookup("");
		// 
		// itemContainer3
		// 
		itemContainer3.BackgroundStyle.CornerType = eCornerType.Square;
		itemContainer3.BeginGroup = true;
		itemContainer3.Name = Strings.Lookup("");
		itemContainer3.SubItems.AddRange(new BaseItem[] { btnTransSeq });
		itemContainer3.TitleStyle.CornerType = eCornerType.Square;
		// 
		// btnTransSeq
		// 
		btnTransSeq.Image = (Image)resources.GetObject(Strings.Lookup(""));
		btnTransSeq.Name = Strings.Lookup("");
		btnTransSeq.Text = Strings.Lookup("");
		// 
		// PageNavigator
		// 
		AutoScaleMode = AutoScaleMode.Font;
		BackColor = Color.FromArgb(207, 228, 248);
		Controls.Add(toolStripComboBox1);
		Controls.Add(panel1);
		Controls.Add(bar1);
		Name = Strings.Lookup("");
		Size = new Size(212, 400);
		panel1.ResumeLayout(false);
		((System.ComponentModel.ISupportInitialize)toolStripComboBox1).EndInit();
		((System.ComponentModel.ISupportInitialize)bar1).EndInit();
		ResumeLayout(false);
	}
}
