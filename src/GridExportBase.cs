/*
 * Sets up the shared look of a grid view, formats its cells, highlights the cell under the mouse
 * and builds tab-separated text from its rows. ApplyGridDefaults runs first on a loaded grid. It
 * clears the highlight state and sets isLoading2, which the mouse handler reads to skip
 * highlighting while setup runs. FormatCell fills single cells from page values. BuildExportText
 * and BasicColumn read values back out of the underlying DataTable for export.
 */
using Janus.Windows.GridEX;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Image = System.Drawing.Image;

#nullable disable   /// This library has very bad nullable handling

#region DataGridView GridEX

internal abstract partial class GridExportBase : ExportableView
{
    /// <summary>
    /// Default Zebra style
    /// </summary>
    protected void ApplyGridLines()
    {
        if (Session.Config.ShowGridBands)
        {
            grid2.GridLines = GridLines.Both;
            grid2.GridLineStyle = GridLineStyle.Dotted;
        }
        else
        {
            grid2.GridLines = GridLines.RowOutline;
            grid2.GridLineStyle = GridLineStyle.Solid;
        }
    }

    /// <summary>
    /// MyRowFilter
    /// </summary>
    protected void ApplyFilterMode()
    {
        grid2.FilterMode = Session.Config.ShowAverageLine ? FilterMode.Automatic : FilterMode.None;
    }

    protected bool CheckFilterText(string q)
    {
        // When q equals rs, filter mode is reset from the config and false is returned. Any other
        // text returns true.
        if (q == rs)
        {
            ApplyFilterMode();
            return false;
        }

        return true;
    }

    protected override void OnRunAction(string args)
    {
        ApplyGridLines();
        base.OnRunAction(args);
    }

    protected override void OnRunAlternateAction(string args)
    {
        // The first column's width is kept only when auto-resize is on, because ApplyGridDefaults
        // then sets it to 100. The width is put back afterwards.
        int? id = grid2.ColumnAutoResize ? grid2.RootTable?.Columns[0].Width : null;
        ApplyGridDefaults();
        if (id != null && grid2.RootTable != null) grid2.RootTable.Columns[0].Width = id.Value;
        grid2.Refresh();
    }

    protected virtual void OnGridPrepared()
    {
    }

    protected void ApplyGridDefaults()
    {
        // Clears the remembered highlighted cell so a cell from an earlier layout is never
        // restored.
        LastMsg.Clear();

        // An empty or column-less grid is left untouched.
        if (grid2.RootTable == null || grid2.RootTable.Columns.Count == 0 || grid2.RowCount < 1) return;
        // The previous loading flag is restored at the end, so a call made during an outer load
        // keeps it set.
        bool wasLoading = isLoading2;
        isLoading2 = true;
        grid2.AlternatingColors = true;
        grid2.RootTable.Columns[0].ColumnType = ColumnType.Text;
        if (grid2.ColumnAutoResize) grid2.RootTable.Columns[0].Width = 100;
        OnGridPrepared();
        ApplyFilterMode();
        // Truncates to an int, so a label font size of 10 gives 23.5, which becomes 23 pixels.
        int picSz = (int)(Session.Config.LabelFontSize * 2.35); /// Picture height 
        if (Session.Config.IsTimeAxis)
            grid2.RootTable.RowHeight = ComparisonHelpers.Max(picSz, PackedPairHelper.Low(Session.Config.LabelFont) + 2);
        else
            grid2.RootTable.RowHeight = picSz;
        if (this is not ProfileGridPanel && !grid2.ColumnAutoResize) grid2.AutoSizeColumns();
        isLoading2 = wasLoading;
    }

    protected void FormatCell(GridEXCell cell, PageValue ss, int i, bool asx, bool img, bool consent = false)
    {
        // The unit is added only when asx is set and consent is not.
        cell.Text =
            TextFormatter.Format(ss.CurrentValue, i, asx && !consent ? ss.Unit : null, false, false);

        // Image code
        if (img)
            cell.Image = (Image)Session.Config.ValueFormat.GetBitmapByValue(ss.CurrentValue, Session.Config.LabelFont, true);

        // A format style is created only when one is needed. Bold follows the Emphasized flag in
        // TrendKind, and this is skipped under consent.
        if (!consent) (cell.FormatStyle ??= new GridEXFormatStyle()).FontBold = FlagHelper.HasAny<ByteMask>(ss.TrendKind, ByteMask.Emphasized) ? TriState.True : TriState.False;

        if (Session.Config.ShowGridLines)
            (cell.FormatStyle ??= new GridEXFormatStyle()).BackColor = ColorValue.ForBucket(ss.Bucket);
    }

    static readonly Color ColHighLt = Color.FromArgb(174, 196, 232);
    TrackedValue<ChartHost2<int>> LastMO;
    TrackedValue<ValueTuple<GridEXCell, Color>> LastMsg;

    /// <summary>
    /// Moves the highlight to the cell under the mouse, putting the earlier cell's saved back color
    /// back.
    /// </summary>
    void MyMouseMove(object sender, MouseEventArgs e)
    {
        if (isLoading2 || !Session.Config.ShowHighlights)
            return;
        // Wheel events are ignored.
        if (e.Delta != 0)
            return;


        try
        {
            // The screen point is snapped with a step of 20. The rest runs only when the snapped
            // point changes and the mouse is over a cell.
            ChartHost2<int> CurMO = ChartHost2<int>.Snap(PointConverter.FromPoint(grid2.PointToScreen(e.Location)), 20);
            if (!LastMO.SetIfChanged(CurMO) ||
                grid2.HitTest(e.Location.X, e.Location.Y) != GridArea.Cell)
                return;

            int i = grid2.RowPositionFromPoint(e.Location.X, e.Location.Y);
            if (i < 0)
                return;

            GridEXRow row = grid2.GetRow(i);
            if (row == null)
                return;

            GridEXColumn col = grid2.ColumnFromPoint(e.Location.X, e.Location.Y);
            if (col == null)
                return;

            GridEXCell cell = row.Cells[col];
            // Stores the new cell with its current back color. Nothing more happens unless
            // ReplaceValue reports a change, and it then hands back the previous pair.
            if (cell == null || !LastMsg.ReplaceValue((cell, cell.FormatStyle?.BackColor ?? Color.Transparent), out var previous)
               ) return;

            {
                var (cell3, ColFld9) = previous;
                if (cell3 != null)
                {
                    // Restores the color that was saved when that cell was first highlighted.
                    if (cell3.FormatStyle != null)
                        cell3.FormatStyle.BackColor = ColFld9;
                    grid2.Invalidate(grid2.GetCellBounds(cell3.Row.Position, cell3.Column));
                }

                // Subclasses can veto the highlight. The earlier cell has already been restored
                // either way.
                if (CanHighlightCell(cell3, cell))
                {
                    if (cell.FormatStyle != null)
                        cell.FormatStyle.BackColor = ColHighLt;
                    Rectangle Rect = grid2.GetCellBounds(i, col);
                    grid2.Invalidate(Rect);
                }
            }
        }
        catch
        {
        }
    }

    protected virtual bool CanHighlightCell(GridEXCell he1, GridEXCell he2) => true;

    /// <summary>
    /// Pairs are equal when they hold the same cell object, whatever the stored color.
    /// </summary>
    static readonly DelegateEqualityComparer<ValueTuple<GridEXCell, Color>> CellComp = new((_, w) => (object)_.Item1 == w.Item1,
        _ => (_.Item1?.GetHashCode()).GetValueOrDefault());

    protected StringBuilder BuildExportText(bool Selected)
    {
        if (grid2.DataSource == null) return null; // Null datasets

        DataTable datatable = (DataTable)grid2.DataSource;
        var ret = new StringBuilder();
        const string Sep = "\t";
        int i = AppSettings2.AppSettings.ExportCulture;

        // Add headers
        List<GridEXColumn> listos = grid2.RootTable.Columns.Cast<GridEXColumn>()
            .Where(_ => _.Visible || _.Group != null).OrderBy(_ => _.Group?.Index ?? _.Position + 100).ToList();
        // The id column is dropped unless ids are shown or this is a ProfileGridPanel.
        if (!Session.ShowIds && this is not ProfileGridPanel)
            CollectionExtensions2.RemoveMatching(listos, _ => _.Key == idColumn); // remove Id column

        foreach (GridEXColumn he in listos)
            ret.Append(he.Caption).Append(Sep);

        // Drops the separator left after the last cell of the line.
        ret.Length -= Sep.Length;
        ret.AppendLine();

        // Selected rows are exported only when asked for and more than one item is selected.
        // Otherwise every visible data row is exported in grid position order.
        if (grid2.SelectedItems?.Count > 1 & Selected)
        {
            // Add selected rows
            foreach (object o in grid2.SelectedItems)
            {
                if (o is not GridEXSelectedItem s1 || s1.RowType != RowType.Record) continue;
                GridEXRow r1 = s1.GetRow();
                if (r1 == null) continue;
                foreach (GridEXColumn c in listos)
                    BasicColumn(r1, c, -1, ret, datatable, i).Append(Sep);
                ret.Length -= Sep.Length;
                ret.AppendLine();
            }
        }
        else
        {
            // Add visible rows
            foreach (GridEXRow dr in grid2.GetDataRows().Where(_ => _.IsVisible).OrderBy(_ => _.Position)
                    .ToArray())
            {
                foreach (GridEXColumn c in listos)
                    BasicColumn(dr, c, -1, ret, datatable, i).Append(Sep);
                ret.Length -= Sep.Length;
                ret.AppendLine();
            }
        }

        StringExtensions.TrimLineEnding(ret);
        return ret;
    }

    /// <summary>
    /// Reads the DataTable row at the grid row's RowIndex and the value at the column's Index.
    /// Grouped columns take the caption of the enclosing group row. Doubles are formatted with the
    /// export culture. Line breaks in strings become spaces, so each record stays on one line.
    /// </summary>
    static StringBuilder BasicColumn(GridEXRow r1, GridEXColumn c, int column, StringBuilder sb, DataTable datatable,
        int fixedCulture)
    {
        int D1;
        D1 = c.Index;
        DataRow dataRow = datatable.Rows[r1.RowIndex];
        GridEXGroup gg = c.Group;
        if (gg != null)
        {
            sb.Append(GetGroupCaption(gg, r1) ?? "");
        }
        else if (dataRow[D1] is double ds1)
            sb.Append(TextFormatter.Format(ds1, fixedCulture, null, false, false));
        else if (dataRow[D1] is string str)
            sb.Append(str.Replace("\n"," ").Replace("\r"," "));
        else
            sb.Append(dataRow[D1]?.ToString());

        return sb;
    }
}
#endregion
