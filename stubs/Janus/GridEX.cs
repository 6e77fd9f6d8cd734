// Stand-in for Janus.Windows.GridEX (GridEX, its table, columns, rows, cells, groups and events): a grid on a WinForms DataGridView.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Janus.Windows.GridEX
{
    public enum ColumnType { Text, Image, ImageAndText, CheckBox }
    public enum TriState { Empty, False, True }
    public enum EditType { Default, NoEdit, TextBox, CheckBox }
    public enum GridLines { Default, Both, None, RowOutline }
    public enum GridLineStyle { Solid, Dotted }
    public enum FilterMode { None, Automatic }
    public enum FilterEditType { TextBox, ValuesDropDownList, Numeric, NumericUpDown, DateTimePicker, MultiColumnComboBox }
    public enum FilterRowButtonStyle { ConditionOperatorDropDown, ConditionOperatorList }
    public enum InheritableBoolean { Default, False, True }
    public enum ColumnAutoSizeMode { None, AllCells, ColumnHeader }
    public enum ButtonAppearance { Regular }
    public enum TotalRowPosition { BottomFixed }
    public enum GridArea { Nothing, Cell, ColumnHeader, GroupByBox, NewRow, RowHeader }
    public enum RowType { Record, GroupFooter, GroupHeader, TotalRow }
    public enum GroupMode { Default, Collapsed }
    public enum FitColumnsMode { NoFit, SizingColumns, Zooming }
    public enum CellToolTip { Default, CurrentCellOnly }
    public enum GroupTotals { Default, ExpandedGroups }
    public enum VisualStyle { Standard, Office2007 }
    public enum Trimming { None, EllipsisCharacter }
    public enum BorderStyle { None, Flat }
    public enum SortOrder { Ascending, Descending }
    public enum SelectionMode { None, Single, MultipleSelection, AlwaysSelected }
    public enum UpdateMode { RowUpdate, CellUpdate }
    public enum FocusStyle { Solid }
    public enum CellSelectionMode { EntireRow, SingleCell }

    public class GridEXFormatStyle
    {
        public Color BackColor { get; set; } = Color.Empty;
        public Color ForeColor { get; set; } = Color.Empty;
        public TriState FontBold { get; set; }
        public float FontSize { get; set; }

        internal void ApplyTo(DataGridViewCellStyle style, Font baseFont)
        {
            if (!BackColor.IsEmpty) style.BackColor = BackColor;
            if (!ForeColor.IsEmpty) style.ForeColor = ForeColor;
            if (FontBold != TriState.Empty || FontSize > 0)
            {
                var font = style.Font ?? baseFont;
                style.Font = new Font(font.FontFamily, FontSize > 0 ? FontSize : font.Size, FontBold == TriState.True ? FontStyle.Bold : FontBold == TriState.False ? FontStyle.Regular : font.Style);
            }
        }
    }

    public class GridEXEditorsControlStyle
    {
        public ButtonAppearance ButtonAppearance { get; set; }
    }

    public class GridEXColumn
    {
        internal GridEXColumn(GridEXTable table, string key) { Table = table; Key = key; Caption = key; DataMember = key; }
        internal GridEXTable Table { get; }
        private string caption, formatString = string.Empty, headerToolTip;
        private int width = 100;
        private bool visible = true;
        private EditType editType;
        public string Key { get; set; }
        public string Caption { get => caption; set { caption = value; Table.ColumnChanged(this); } }
        public string DataMember { get; set; }
        public ColumnType ColumnType { get; set; }
        public EditType EditType { get => editType; set { editType = value; Table.ColumnChanged(this); } }
        public FilterEditType FilterEditType { get; set; }
        public FilterRowButtonStyle FilterRowButtonStyle { get; set; }
        public string FormatString { get => formatString; set { formatString = value ?? string.Empty; Table.ColumnChanged(this); } }
        public string HeaderToolTip { get => headerToolTip; set { headerToolTip = value; Table.ColumnChanged(this); } }
        public int Width { get => width; set { width = value; Table.ColumnChanged(this); } }
        public bool Visible { get => visible; set { visible = value; Table.ColumnChanged(this); } }
        public bool AllowGroup { get; set; } = true;
        private Trimming trimming;
        /// <summary>How text too long for its cell is cut: with an ellipsis, or wrapped.</summary>
        public Trimming Trimming { get => trimming; set { trimming = value; Table.ColumnChanged(this); } }
        public int Index => Table.Columns.IndexOf(this);
        /// <summary>The shown position of the column.</summary>
        public int Position => Index;
        /// <summary>The group this column is grouped by, if any.</summary>
        public GridEXGroup Group => Table.Groups.FirstOrDefault(g => g.Column == this);
    }

    public class GridEXColumnCollection : Collection<GridEXColumn>
    {
        private readonly GridEXTable table;
        internal GridEXColumnCollection(GridEXTable table) { this.table = table; }
        public GridEXColumn this[string key] => this.FirstOrDefault(c => string.Equals(c.Key, key, StringComparison.OrdinalIgnoreCase));
        public GridEXColumn Add(string key, ColumnType type, EditType editType)
        {
            var column = new GridEXColumn(table, key) { ColumnType = type, EditType = editType };
            Add(column);
            return column;
        }
        protected override void InsertItem(int index, GridEXColumn item) { base.InsertItem(index, item); table.Changed(); }
        protected override void ClearItems() { base.ClearItems(); table.Changed(); }
        protected override void RemoveItem(int index) { base.RemoveItem(index); table.Changed(); }
    }

    public class GridEXGroup
    {
        public GridEXGroup(GridEXColumn column) { Column = column; }
        public GridEXGroup(GridEXColumn column, SortOrder order) { Column = column; SortOrder = order; }
        public GridEXColumn Column { get; }
        public SortOrder SortOrder { get; }
        public string GroupPrefix { get; set; } = string.Empty;
        internal GridEXTable Table { get; set; }
        public int Index => Table?.Groups.IndexOf(this) ?? -1;
    }

    public class GridEXSortKey
    {
        public GridEXSortKey(GridEXColumn column, SortOrder order) { Column = column; SortOrder = order; }
        public GridEXColumn Column { get; }
        public SortOrder SortOrder { get; }
    }

    public class GridEXTable
    {
        private readonly GridEX grid;
        internal GridEXTable(GridEX grid)
        {
            this.grid = grid;
            Columns = new GridEXColumnCollection(this);
            Groups = new NotifyingList<GridEXGroup>(Changed, g => g.Table = this);
            SortKeys = new NotifyingList<GridEXSortKey>(Changed);
        }
        public GridEXColumnCollection Columns { get; }
        public NotifyingList<GridEXGroup> Groups { get; }
        public NotifyingList<GridEXSortKey> SortKeys { get; }
        private GroupMode groupMode;
        public GroupMode GroupMode { get => groupMode; set { if (groupMode == value) return; groupMode = value; Changed(); } }
        public InheritableBoolean AllowAddNew { get => grid.View.AllowUserToAddRows ? InheritableBoolean.True : InheritableBoolean.False; set => grid.View.AllowUserToAddRows = false; }
        public int RowHeight { get => grid.View.RowTemplate.Height; set { if (value > 0) grid.View.RowTemplate.Height = value; grid.Refetch(); } }
        internal void Changed() => grid.Refetch();
        internal void ColumnChanged(GridEXColumn column) => grid.SyncColumn(column);
    }

    public class NotifyingList<T> : Collection<T>
    {
        private readonly Action changed;
        private readonly Action<T> attach;
        internal NotifyingList(Action changed, Action<T> attach = null) { this.changed = changed; this.attach = attach; }
        protected override void InsertItem(int index, T item) { attach?.Invoke(item); base.InsertItem(index, item); changed(); }
        protected override void RemoveItem(int index) { base.RemoveItem(index); changed(); }
        protected override void ClearItems() { base.ClearItems(); changed(); }
    }

    public class GridEXRow
    {
        internal GridEXRow(GridEX grid, RowType type, object dataRow)
        {
            Grid = grid; RowType = type; DataRow = dataRow;
            Cells = new GridEXCellCollection(this);
        }
        internal GridEX Grid { get; }
        internal DataGridViewRow ViewRow { get; set; }
        internal bool Formatted { get; set; }
        public RowType RowType { get; }
        /// <summary>The bound item (a DataRowView for tables and views).</summary>
        public object DataRow { get; }
        public GridEXCellCollection Cells { get; }
        public GridEXFormatStyle RowStyle { get; set; }
        public int Position => ViewRow?.Index ?? -1;
        public int RowIndex => Position;
        public bool IsVisible => ViewRow?.Visible ?? false;
        public bool Selected { get => ViewRow?.Selected ?? false; set { if (ViewRow != null) ViewRow.Selected = value; } }
        public GridEXGroup Group { get; internal set; }
        public object GroupValue { get; internal set; }
        public string GroupCaption { get; set; }
        public Image GroupImage { get; set; }
        /// <summary>The group header row of a record or group footer.</summary>
        public GridEXRow Parent { get; internal set; }

        internal object ValueOf(GridEXColumn column)
        {
            if (DataRow is DataRowView view)
                return view.Row.Table.Columns.Contains(column.DataMember) ? view[column.DataMember] : null;
            if (DataRow is DataRow row)
                return row.Table.Columns.Contains(column.DataMember) ? row[column.DataMember] : null;
            return DataRow == null ? null : TypeDescriptor.GetProperties(DataRow)[column.DataMember]?.GetValue(DataRow);
        }

        internal void SetValue(GridEXColumn column, object value)
        {
            if (DataRow is DataRowView view) view[column.DataMember] = value ?? DBNull.Value;
            else if (DataRow is DataRow row) row[column.DataMember] = value ?? DBNull.Value;
            else if (DataRow != null) TypeDescriptor.GetProperties(DataRow)[column.DataMember]?.SetValue(DataRow, value);
        }
    }

    public class GridEXCellCollection : IEnumerable<GridEXCell>
    {
        private readonly GridEXRow row;
        private readonly Dictionary<GridEXColumn, GridEXCell> cells = new Dictionary<GridEXColumn, GridEXCell>();
        internal GridEXCellCollection(GridEXRow row) { this.row = row; }
        public int Count => row.Grid.RootTable.Columns.Count;
        public GridEXCell this[int index] => this[row.Grid.RootTable.Columns[index]];
        public GridEXCell this[string key] => this[row.Grid.RootTable.Columns[key]];
        public GridEXCell this[GridEXColumn column]
        {
            get
            {
                if (column == null) return null;
                if (!cells.TryGetValue(column, out var cell)) cells[column] = cell = new GridEXCell(row, column);
                return cell;
            }
        }
        public IEnumerator<GridEXCell> GetEnumerator() => row.Grid.RootTable.Columns.Select(c => this[c]).GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class GridEXCell
    {
        private object value;
        private bool hasValue;
        internal GridEXCell(GridEXRow row, GridEXColumn column) { Row = row; Column = column; }
        public GridEXRow Row { get; }
        public GridEXColumn Column { get; }
        public object Value
        {
            get => hasValue ? value : Row.RowType == RowType.Record ? Row.ValueOf(Column) : null;
            set
            {
                if (Row.RowType == RowType.Record) Row.SetValue(Column, value);
                else { this.value = value; hasValue = true; }
                Row.Grid.View.InvalidateRow(Math.Max(0, Row.Position));
            }
        }
        /// <summary>The shown text: set by formatting handlers, else the formatted value.</summary>
        public string Text
        {
            get => text ?? (Value is IFormattable f && !string.IsNullOrEmpty(Column.FormatString) ? f.ToString(Column.FormatString, null) : Value is DBNull ? string.Empty : Value?.ToString() ?? string.Empty);
            set => text = value;
        }
        private string text;
        public Image Image { get; set; }
        public string ToolTipText { get; set; }
        public GridEXFormatStyle FormatStyle { get; set; }
    }

    public class GridEXSelectedItem
    {
        private readonly GridEXRow row;
        internal GridEXSelectedItem(GridEXRow row) { this.row = row; }
        public RowType RowType => row.RowType;
        public int Position => row.Position;
        public GridEXRow GetRow() => row;
    }

    public class RowLoadEventArgs : EventArgs
    {
        public RowLoadEventArgs(GridEXRow row) { Row = row; }
        public GridEXRow Row { get; }
    }
    public delegate void RowLoadEventHandler(object sender, RowLoadEventArgs e);

    public class UpdatingCellEventArgs : CancelEventArgs
    {
        public UpdatingCellEventArgs(GridEXColumn column, object initialValue, object value) { Column = column; InitialValue = initialValue; Value = value; }
        public GridEXColumn Column { get; }
        public object InitialValue { get; }
        public object Value { get; set; }
    }
    public delegate void UpdatingCellEventHandler(object sender, UpdatingCellEventArgs e);

    public class EditingCellEventArgs : CancelEventArgs
    {
        public EditingCellEventArgs(GridEXColumn column, object value) { Column = column; Value = value; }
        public GridEXColumn Column { get; }
        /// <summary>The value the editor starts with.</summary>
        public object Value { get; set; }
    }
    public delegate void EditingCellEventHandler(object sender, EditingCellEventArgs e);

    public class CurrentCellChangingEventArgs : CancelEventArgs { }
    public class ColumnActionEventArgs : EventArgs { }
    public class ColumnActionCancelEventArgs : CancelEventArgs { }
    public class ParseEditValueEventArgs : EventArgs { }

    /// <summary>Shows the DataSource's rows (grouped by RootTable.Groups, with a total row) in a DataGridView.</summary>
    public class GridEX : UserControl, ISupportInitialize
    {
        private object dataSource;
        private readonly List<GridEXRow> rows = new List<GridEXRow>();
        private int initializing;

        public GridEX()
        {
            View = new DataGridView
            {
                Dock = DockStyle.Fill, AllowUserToAddRows = false, AllowUserToDeleteRows = false, AutoGenerateColumns = false,
                RowHeadersVisible = false, ShowCellToolTips = true, BackgroundColor = SystemColors.Window, BorderStyle = System.Windows.Forms.BorderStyle.None,
                EditMode = DataGridViewEditMode.EditOnKeystrokeOrF2
            };
            View.CellFormatting += OnCellFormatting;
            View.RowPrePaint += (s, e) => { if (e.RowIndex >= 0 && e.RowIndex < View.Rows.Count) Format(View.Rows[e.RowIndex].Tag as GridEXRow); };
            View.CellClick += OnCellClick;
            View.CellPainting += OnCellPainting;
            View.CellToolTipTextNeeded += (s, e) => { var cell = CellAt(e.RowIndex, e.ColumnIndex); if (cell?.ToolTipText != null) e.ToolTipText = cell.ToolTipText; };
            View.CellBeginEdit += OnCellBeginEdit;
            View.CellParsing += OnCellParsing;
            View.CurrentCellDirtyStateChanged += (s, e) => { if (View.IsCurrentCellDirty && View.CurrentCell is DataGridViewCheckBoxCell) View.CommitEdit(DataGridViewDataErrorContexts.Commit); };
            View.CurrentCellChanged += (s, e) => CurrentCellChanged?.Invoke(this, e);
            View.MouseDown += (s, e) => OnMouseDown(e);
            View.MouseUp += (s, e) => OnMouseUp(e);
            View.MouseMove += (s, e) => OnMouseMove(e);
            View.MouseClick += (s, e) => OnMouseClick(e);
            View.MouseDoubleClick += (s, e) => OnMouseDoubleClick(e);
            View.DoubleClick += (s, e) => OnDoubleClick(e);
            View.Click += (s, e) => OnClick(e);
            View.KeyDown += (s, e) => OnKeyDown(e);
            Controls.Add(View);
            RootTable = new GridEXTable(this);
        }

        internal DataGridView View { get; }

        public GridEXTable RootTable { get; }
        public GridEXFormatStyle HeaderFormatStyle { get; } = new GridEXFormatStyle();
        public bool AutoEdit { get; set; }
        public bool AllowColumnDrag { get => View.AllowUserToOrderColumns; set => View.AllowUserToOrderColumns = value; }
        public InheritableBoolean AllowEdit { get; set; }
        public bool AlternatingColors { get; set; }
        public bool ColumnAutoResize { get; set; }
        public ColumnAutoSizeMode ColumnAutoSizeMode { get; set; }
        public bool CardHeaders { get; set; }
        public CellSelectionMode CellSelectionMode { get; set; }
        public CellToolTip CellToolTip { get; set; }
        public new BorderStyle BorderStyle { get => View.BorderStyle == System.Windows.Forms.BorderStyle.None ? BorderStyle.None : BorderStyle.Flat; set => View.BorderStyle = value == BorderStyle.None ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.FixedSingle; }
        public Color FlatBorderColor { get; set; }
        public FocusStyle FocusStyle { get; set; }
        public FilterMode FilterMode { get; set; }
        public GridLines GridLines { get; set; }
        public GridLineStyle GridLineStyle { get; set; }
        public bool GroupByBoxVisible { get; set; }
        private GroupTotals groupTotals;
        public GroupTotals GroupTotals { get => groupTotals; set { if (groupTotals == value) return; groupTotals = value; Refetch(); } }
        public bool RecordNavigator { get; set; }
        public InheritableBoolean RowHeaders { get => View.RowHeadersVisible ? InheritableBoolean.True : InheritableBoolean.False; set => View.RowHeadersVisible = value == InheritableBoolean.True; }
        public SelectionMode SelectionMode
        {
            get => View.MultiSelect ? SelectionMode.MultipleSelection : SelectionMode.Single;
            set => View.MultiSelect = value == SelectionMode.MultipleSelection;
        }
        private InheritableBoolean totalRow;
        public InheritableBoolean TotalRow { get => totalRow; set { if (totalRow == value) return; totalRow = value; Refetch(); } }
        public TotalRowPosition TotalRowPosition { get; set; }
        public UpdateMode UpdateMode { get; set; }
        public VisualStyle VisualStyle { get; set; }
        public GridEXEditorsControlStyle EditorsControlStyle { get; } = new GridEXEditorsControlStyle();

        public event RowLoadEventHandler FormattingRow;
        public event UpdatingCellEventHandler UpdatingCell;
        public event EditingCellEventHandler EditingCell;
        public event EventHandler CurrentCellChanged;

        /// <summary>A DataTable, DataView or list; its rows are shown through RootTable's columns.</summary>
        public object DataSource
        {
            get => dataSource;
            set { dataSource = value; Refetch(); }
        }

        /// <summary>Creates a column for each field of the data source.</summary>
        public void RetrieveStructure()
        {
            initializing++;
            RootTable.Columns.Clear();
            RootTable.Groups.Clear();
            foreach (var name in FieldNames())
                RootTable.Columns.Add(name, ColumnType.Text, EditType.Default);
            initializing--;
            Refetch();
        }

        private IEnumerable<string> FieldNames()
        {
            switch (dataSource)
            {
                case DataTable t: return t.Columns.Cast<DataColumn>().Select(c => c.ColumnName);
                case DataView v: return v.Table.Columns.Cast<DataColumn>().Select(c => c.ColumnName);
                case IList l when l.Count > 0: return TypeDescriptor.GetProperties(l[0]).Cast<PropertyDescriptor>().Select(p => p.Name);
                default: return Enumerable.Empty<string>();
            }
        }

        private IEnumerable<object> Items()
        {
            switch (dataSource)
            {
                case DataTable t: return t.DefaultView.Cast<object>();
                case DataView v: return v.Cast<object>();
                case IEnumerable e: return e.Cast<object>();
                default: return Enumerable.Empty<object>();
            }
        }

        void ISupportInitialize.BeginInit() => initializing++;
        void ISupportInitialize.EndInit() { initializing--; Refetch(); }

        /// <summary>Rebuilds the shown rows from the data source.</summary>
        public void Refetch()
        {
            if (initializing > 0 || View == null) return;
            View.SuspendLayout();
            View.Rows.Clear();
            View.Columns.Clear();
            rows.Clear();
            foreach (var column in RootTable.Columns)
            {
                DataGridViewColumn viewColumn = column.ColumnType == ColumnType.CheckBox ? new DataGridViewCheckBoxColumn() : new DataGridViewTextBoxColumn();
                viewColumn.Name = column.Key;
                viewColumn.HeaderText = column.Caption;
                viewColumn.Width = column.Width;
                viewColumn.Visible = column.Visible;
                viewColumn.ToolTipText = column.HeaderToolTip ?? string.Empty;
                viewColumn.ReadOnly = column.EditType == EditType.NoEdit;
                viewColumn.Tag = column;
                View.Columns.Add(viewColumn);
            }
            if (View.Columns.Count > 0)
            {
                var records = Items().Select(i => new GridEXRow(this, RowType.Record, i)).ToList();
                foreach (var key in RootTable.SortKeys.Reverse())
                    records = (key.SortOrder == SortOrder.Ascending ? records.OrderBy(r => r.ValueOf(key.Column), Comparer<object>.Create(CompareValues)) : records.OrderByDescending(r => r.ValueOf(key.Column), Comparer<object>.Create(CompareValues))).ToList();
                var group = RootTable.Groups.FirstOrDefault();
                if (group == null)
                    rows.AddRange(records);
                else
                {
                    var ordered = group.SortOrder == SortOrder.Ascending ? records.OrderBy(r => r.ValueOf(group.Column), Comparer<object>.Create(CompareValues)) : records.OrderByDescending(r => r.ValueOf(group.Column), Comparer<object>.Create(CompareValues));
                    foreach (var g in ordered.GroupBy(r => r.ValueOf(group.Column)))
                    {
                        var header = new GridEXRow(this, RowType.GroupHeader, null) { Group = group, GroupValue = g.Key, GroupCaption = group.GroupPrefix + g.Key };
                        rows.Add(header);
                        foreach (var r in g) { r.Parent = header; r.Group = group; r.GroupValue = g.Key; rows.Add(r); }
                        if (GroupTotals != GroupTotals.Default)
                            rows.Add(new GridEXRow(this, RowType.GroupFooter, null) { Group = group, GroupValue = g.Key, Parent = header });
                    }
                }
                if (TotalRow == InheritableBoolean.True)
                    rows.Add(new GridEXRow(this, RowType.TotalRow, null));
                foreach (var row in rows)
                {
                    var index = View.Rows.Add();
                    row.ViewRow = View.Rows[index];
                    row.ViewRow.Tag = row;
                    if (row.RowType != RowType.Record) row.ViewRow.ReadOnly = true;
                    if (row.Parent != null && RootTable.GroupMode == GroupMode.Collapsed && row.RowType == RowType.Record) row.ViewRow.Visible = false;
                }
            }
            View.ResumeLayout();
        }

        /// <summary>Lets the FormattingRow handlers format the row before it shows.</summary>
        private void Format(GridEXRow row)
        {
            if (row == null || row.Formatted) return;
            row.Formatted = true;
            FormattingRow?.Invoke(this, new RowLoadEventArgs(row));
        }

        /// <summary>Formats the rows again and repaints.</summary>
        public override void Refresh()
        {
            foreach (var row in rows) row.Formatted = false;
            base.Refresh();
        }

        internal void SyncColumn(GridEXColumn column)
        {
            if (View == null || !View.Columns.Contains(column.Key ?? string.Empty)) return;
            var c = View.Columns[column.Key];
            if (c.Tag != column) return;
            c.HeaderText = column.Caption;
            c.Width = Math.Max(c.MinimumWidth, column.Width);
            c.Visible = column.Visible;
            c.ReadOnly = column.EditType == EditType.NoEdit;
            c.ToolTipText = column.HeaderToolTip ?? string.Empty;
            c.DefaultCellStyle.WrapMode = column.Trimming == Trimming.EllipsisCharacter ? DataGridViewTriState.False : DataGridViewTriState.NotSet;
            View.InvalidateColumn(c.Index);
        }

        /// <summary>A click on a group header shows or hides the group's rows.</summary>
        private void OnCellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0 || !(View.Rows[e.RowIndex].Tag is GridEXRow header) || header.RowType != RowType.GroupHeader) return;
            var members = rows.Where(r => r.Parent == header).ToList();
            bool show = members.Any(r => !r.ViewRow.Visible);
            View.CurrentCell = null;
            foreach (var r in members) r.ViewRow.Visible = show;
        }

        private static int CompareValues(object a, object b)
        {
            if (a is DBNull) a = null;
            if (b is DBNull) b = null;
            if (a == null || b == null) return a == null ? (b == null ? 0 : -1) : 1;
            return a is IComparable c && a.GetType() == b.GetType() ? c.CompareTo(b) : string.CompareOrdinal(a.ToString(), b.ToString());
        }

        private GridEXCell CellAt(int rowIndex, int columnIndex)
        {
            if (rowIndex < 0 || columnIndex < 0 || rowIndex >= View.Rows.Count) return null;
            return (View.Rows[rowIndex].Tag as GridEXRow)?.Cells[View.Columns[columnIndex].Tag as GridEXColumn];
        }

        private void OnCellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex < 0 || !(View.Rows[e.RowIndex].Tag is GridEXRow row)) return;
            var cell = CellAt(e.RowIndex, e.ColumnIndex);
            row.RowStyle?.ApplyTo(e.CellStyle, View.Font);
            cell.FormatStyle?.ApplyTo(e.CellStyle, View.Font);
            if (row.RowType == RowType.GroupHeader)
            {
                e.Value = e.ColumnIndex == 0 ? row.GroupCaption : string.Empty;
                e.CellStyle.BackColor = SystemColors.ControlLight;
                e.CellStyle.Font = new Font(View.Font, FontStyle.Bold);
            }
            else if (cell.Column.ColumnType == ColumnType.CheckBox)
                e.Value = cell.Value is bool b ? b : cell.Value is IConvertible cv && !(cell.Value is string) && Convert.ToBoolean(cv);
            else
                e.Value = cell.Text;
            e.FormattingApplied = true;
        }

        private void OnCellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex < 0 || !(View.Rows[e.RowIndex].Tag is GridEXRow row)) return;
            var image = row.RowType == RowType.GroupHeader ? (e.ColumnIndex == 0 ? row.GroupImage : null) : CellAt(e.RowIndex, e.ColumnIndex)?.Image;
            if (image == null) return;
            e.Paint(e.ClipBounds, DataGridViewPaintParts.All & ~DataGridViewPaintParts.ContentForeground);
            int size = Math.Min(e.CellBounds.Height - 2, image.Height);
            var imageRect = new Rectangle(e.CellBounds.X + 2, e.CellBounds.Y + (e.CellBounds.Height - size) / 2, size * image.Width / Math.Max(1, image.Height), size);
            e.Graphics.DrawImage(image, imageRect);
            var column = (GridEXColumn)View.Columns[e.ColumnIndex].Tag;
            if (column.ColumnType != ColumnType.Image)
            {
                var textRect = new Rectangle(imageRect.Right + 2, e.CellBounds.Y, e.CellBounds.Right - imageRect.Right - 2, e.CellBounds.Height);
                TextRenderer.DrawText(e.Graphics, e.FormattedValue?.ToString(), e.CellStyle.Font, textRect, e.State.HasFlag(DataGridViewElementStates.Selected) ? e.CellStyle.SelectionForeColor : e.CellStyle.ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
            }
            e.Handled = true;
        }

        private void OnCellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            var cell = CellAt(e.RowIndex, e.ColumnIndex);
            if (cell == null || cell.Row.RowType != RowType.Record) { e.Cancel = true; return; }
            var args = new EditingCellEventArgs(cell.Column, cell.Value);
            EditingCell?.Invoke(this, args);
            e.Cancel = args.Cancel;
            if (!args.Cancel && !Equals(args.Value, cell.Value)) cell.Text = Convert.ToString(args.Value);
        }

        private void OnCellParsing(object sender, DataGridViewCellParsingEventArgs e)
        {
            var cell = CellAt(e.RowIndex, e.ColumnIndex);
            if (cell == null) return;
            var args = new UpdatingCellEventArgs(cell.Column, cell.Value, e.Value);
            UpdatingCell?.Invoke(this, args);
            if (!args.Cancel)
            {
                try { cell.Value = args.Value; } catch (Exception) { }
            }
            cell.Text = null;
            e.Value = cell.Column.ColumnType == ColumnType.CheckBox ? (object)(cell.Value is bool b && b) : cell.Text;
            e.ParsingApplied = true;
        }

        public int RowCount => rows.Count;
        /// <summary>The position of the current row.</summary>
        public int Row
        {
            get => View.CurrentCell?.RowIndex ?? -1;
            set { if (value >= 0 && value < View.Rows.Count) View.CurrentCell = View.Rows[value].Cells.Cast<DataGridViewCell>().FirstOrDefault(c => c.Visible); }
        }
        public GridEXRow CurrentRow => GetRow();
        public GridEXRow GetRow() => GetRow(Row);
        public GridEXRow GetRow(int position) => position >= 0 && position < rows.Count ? View.Rows[position].Tag as GridEXRow : null;
        public GridEXRow[] GetDataRows() => rows.Where(r => r.RowType == RowType.Record).ToArray();
        public GridEXRow GetTotalRow() => rows.FirstOrDefault(r => r.RowType == RowType.TotalRow);
        public List<GridEXSelectedItem> SelectedItems => View.SelectedRows.Cast<DataGridViewRow>().Concat(View.SelectedCells.Cast<DataGridViewCell>().Select(c => c.OwningRow)).Distinct()
            .Select(r => r.Tag as GridEXRow).Where(r => r != null).OrderBy(r => r.Position).Select(r => new GridEXSelectedItem(r)).ToList();

        public Rectangle GetCellBounds(int position, GridEXColumn column)
        {
            int columnIndex = column == null ? -1 : RootTable.Columns.IndexOf(column);
            if (position < 0 || columnIndex < 0) return Rectangle.Empty;
            var r = View.GetCellDisplayRectangle(columnIndex, position, false);
            r.Offset(View.Left, View.Top);
            return r;
        }

        public GridEXColumn ColumnFromPoint(int x, int y)
        {
            var hit = View.HitTest(x - View.Left, y - View.Top);
            return hit.ColumnIndex >= 0 ? View.Columns[hit.ColumnIndex].Tag as GridEXColumn : null;
        }

        public int RowPositionFromPoint(int x, int y) => View.HitTest(x - View.Left, y - View.Top).RowIndex;

        public GridArea HitTest(int x, int y)
        {
            var hit = View.HitTest(x - View.Left, y - View.Top);
            switch (hit.Type)
            {
                case DataGridViewHitTestType.Cell: return GridArea.Cell;
                case DataGridViewHitTestType.ColumnHeader: return GridArea.ColumnHeader;
                case DataGridViewHitTestType.RowHeader: return GridArea.RowHeader;
                default: return GridArea.Nothing;
            }
        }

        /// <summary>Deletes the current record from the data source.</summary>
        public void Delete()
        {
            var row = CurrentRow;
            if (row?.RowType != RowType.Record) return;
            if (row.DataRow is DataRowView view) view.Delete();
            else if (row.DataRow is DataRow dataRow) dataRow.Delete();
            else if (dataSource is IList list && !list.IsReadOnly) list.Remove(row.DataRow);
            Refetch();
        }

        public void CancelCurrentEdit() => View.CancelEdit();

        /// <summary>Sizes the columns to their contents.</summary>
        public void AutoSizeColumns()
        {
            View.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.AllCells);
            foreach (DataGridViewColumn c in View.Columns) if (c.Tag is GridEXColumn column) column.Width = c.Width;
        }
    }

    /// <summary>Prints the rows of a GridEX as a table.</summary>
    public class GridEXPrintDocument : System.Drawing.Printing.PrintDocument
    {
        private int nextRow;
        public GridEX GridEX { get; set; }
        public FitColumnsMode FitColumns { get; set; }
        public bool ExpandFarColumn { get; set; }

        protected override void OnBeginPrint(System.Drawing.Printing.PrintEventArgs e) { nextRow = 0; base.OnBeginPrint(e); }

        protected override void OnPrintPage(System.Drawing.Printing.PrintPageEventArgs e)
        {
            base.OnPrintPage(e);
            if (GridEX == null) return;
            var columns = GridEX.RootTable.Columns.Where(c => c.Visible).ToList();
            var bounds = e.MarginBounds;
            float total = Math.Max(1, columns.Sum(c => c.Width));
            float scale = FitColumns != FitColumnsMode.NoFit || total > bounds.Width ? bounds.Width / total : 1f;
            var font = GridEX.Font;
            float lineHeight = font.GetHeight(e.Graphics) + 4;
            float y = bounds.Top;
            void DrawLine(Func<GridEXColumn, string> text, Font f)
            {
                float x = bounds.Left;
                foreach (var c in columns)
                {
                    var w = c.Width * scale;
                    e.Graphics.DrawString(text(c), f, Brushes.Black, new RectangleF(x + 2, y + 2, w - 4, lineHeight - 2), new StringFormat { Trimming = StringTrimming.EllipsisCharacter, FormatFlags = StringFormatFlags.NoWrap });
                    e.Graphics.DrawRectangle(Pens.Gray, x, y, w, lineHeight);
                    x += w;
                }
                y += lineHeight;
            }
            using (var bold = new Font(font, FontStyle.Bold)) DrawLine(c => c.Caption, bold);
            int count = GridEX.RowCount;
            while (nextRow < count && y + lineHeight <= bounds.Bottom)
            {
                var row = GridEX.GetRow(nextRow++);
                if (row == null || !row.IsVisible) continue;
                if (row.RowType == RowType.GroupHeader) { e.Graphics.DrawString(row.GroupCaption, font, Brushes.Black, bounds.Left + 2, y + 2); y += lineHeight; continue; }
                DrawLine(c => row.Cells[c].Text, font);
            }
            e.HasMorePages = nextRow < count;
        }
    }
}
