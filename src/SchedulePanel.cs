/*
 * Shows a grid with one row per source entry, per day of the session range and per target, and
 * fills it from archive rows read through the SQLite connection. RefreshData rebuilds table2
 * through InitColonnes, computes each row's value from the target, and copies the archive's TYPE
 * and CODE into matching rows before binding the grid. The designer-wired handlers then work on
 * that table: the row-formatting handler styles cells from Session.Config, and the current-cell
 * handler passes the selected entry and date to SetValue. Handlers and cell edits read cells by
 * position, so the column order set in InitColonnes must stay fixed.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;
using Janus.Windows.GridEX;

internal partial class SchedulePanel : GridExportBase
{
    /// <summary>
    /// Rebuilt by every RefreshData. By index, columns are 0 date, 1 EP, 2 Phase, 3 L, 4 %, 5 Etat,
    /// 6 Fichier, 7 ID_MASTER and 8 ID_PHASE, and the cell handlers depend on these positions.
    /// </summary>
    private DataTable table2;

    protected override void OnRunAction(string format)
    {
        // When CheckFilterText rejects the format, neither the base action nor FlushPending runs.
        if (!CheckFilterText(format))
            return;

        base.OnRunAction(format);

        FlushPending();
    }

    internal SchedulePanel(SeriesCollection cell, Size? SizePreview = null)
        : base(cell, new GridEX(), Grade2.None, true, SizePreview)
    {
        // InitializeComponent must come first because it attaches the grid handlers and docks
        // grid2 before the styling below. isLoading2 is cleared last, so selection changes raised
        // during construction are ignored.
        InitializeComponent();
        grid2.FlatBorderColor = Color.FromArgb(167, 200, 236);
        grid2.BorderStyle = Janus.Windows.GridEX.BorderStyle.Flat;
        grid2.ColumnAutoSizeMode = ColumnAutoSizeMode.None;
        grid2.ColumnAutoResize = true;
        FlushPending();

        grid2.ResumeLayout(true);
        isLoading2 = false;
    }

    private void InitColonnes()
    {
        // The grid is unbound before the new table replaces the old one. RetrieveStructure then
        // regenerates the grid columns from the nine new columns.
        grid2.DataSource = null;

        table2 = new DataTable("Liste des prises");

        table2.Columns.Add("Date de mise à jour", typeof(System.DateTime));
        table2.Columns.Add("EP", typeof(string));
        table2.Columns.Add("Phase", typeof(string));
        table2.Columns.Add("L", typeof(int));
        table2.Columns.Add("%", typeof(double));
        table2.Columns.Add("Etat", typeof(PageValue));
        table2.Columns.Add("Fichier", typeof(string));
        table2.Columns.Add("ID_MASTER", typeof(int));
        table2.Columns.Add("ID_PHASE", typeof(int));

        grid2.DataSource = table2;
        grid2.RetrieveStructure();
    }

    protected override void OnRunAlternateAction(string format)
    {
        // Uses the low part of LabelFont as the row height, the same value ApplyGridStyle applies
        // when IsTimeAxis is set.
        grid2.RootTable.RowHeight = PackedPairHelper.Low(Session.Config.LabelFont);
        grid2.Refresh();
    }

    private void ApplyGridStyle()
    {
        var table = grid2.RootTable;

        #region Ajustement des colonnes
        // Columns 3 and 4 (L and %) are sized from TrendScale. Compact gives 70 with text, Reduced
        // gives High+3 as an image, and any other mode gives High+53 with image and text. For
        // example, a High of 16 gives 19 or 69.
        foreach (int i in new[] { 3, 4 })
        {
            var col = table.Columns[i];
            var (width, type) = Session.Config.TrendScale switch
            {
                Slot.Compact => (70, ColumnType.Text),
                Slot.Reduced => (PackedPairHelper.High(Session.Config.LabelFont) + 3, ColumnType.Image),
                _ => (PackedPairHelper.High(Session.Config.LabelFont) + 53, ColumnType.ImageAndText), // Mode Normal
            };
            col.Width = width;
            col.ColumnType = type;
        }

        // On impose ici la taille de ligne standard
        if (Session.Config.IsTimeAxis)
            table.RowHeight = PackedPairHelper.Low(Session.Config.LabelFont);
        #endregion
    }

    public override PrintDocument PrintableDocument
    {
        get
        {
            // The orientation is reapplied on every read, so the returned document reflects the
            // current settings.
            SetPageOrientation(printDocument, ResizeCursor.OriginalSize);
            return printDocument;
        }
    }

    public override ItemKind ViewKind
    {
        get
        {
            return ItemKind.CapturesRecherche;
        }
    }

    protected override void RefreshData()
    {
        InitColonnes();

        #region Initialisation
        table2.Rows.Clear();
        #endregion

        var model = Session.Anchor;
        // The loop runs for offsets 0 to days-1: seven days give seven dates, and days of zero or
        // less add no rows.
        var days = model.Duration.Days;
        var currentMonday = MarketFormatting.GetDate(MarketFormatting.ToLocalTime(model.Start));

        #region Affectation des valeurs

        // Creates one row per source, day and target, so 2 sources, 7 days and 3 targets give 42
        // rows.
        foreach (DiaryEntry p in Session.Sources)
            for (int i = 0, l = days - 1; i <= l; i++)
            {
                var DateCapture = currentMonday.AddDays(i);
                // Shifting the date by half of TimeUnits.Day keeps the stored time inside the day,
                // so the GetDayRange test below matches it to archive rows from that day.
                var DateCaptureCentre = DateCapture.Add(TimeUnits.Day / 2d);

                foreach (Cycle2 ep in Session.Targets)
                {
                    var row = table2.NewRow();
                    row["Date de mise à jour"] = DateCaptureCentre;
                    row["EP"] = ep.Name;
                    row["Phase"] = p.Name;

                    // The range is evaluated at the UTC form of the mid-day time, and its
                    // CurrentValue fills % while the whole value goes to Etat for formatting.
                    var prv = ep.GetRange(MarketFormatting.ToUtcTime(DateCaptureCentre), p.Date, null);

                    row["%"] = prv.CurrentValue;
                    row["Etat"] = prv;
                    // Stays empty until a matching archive row supplies its CODE.
                    row["Fichier"] = "";
                    row["ID_MASTER"] = ep.Id2;
                    row["ID_PHASE"] = p.Id2;

                    table2.Rows.Add(row);
                }
            }
        #endregion

        // Wraps the comma-joined source ids in parentheses for the IN clause below. The target ids
        // are handled the same way next.
        var eLignes = string.Concat("(", CollectionExtensions2.JoinText<int>(Session.SourceIds, ",", null, default(IndexRange<int>), false, null), ")");

        var eColonnes = string.Concat("(", CollectionExtensions2.JoinText<int>(Session.TargetIds, ",", null, default(IndexRange<int>), false, null), ")");

        var csw = SqlFragments.AppendClause(SqliteHelpers.SelectAllColumns("*"), "[fichier.table]");

        // Target ids filter point_id and source ids filter element_id, which mirrors ID_MASTER and
        // ID_PHASE in the table rows. The dates are bounded by the model's start and end.
        var filtered = SqlFragments.AndClause(csw,
            $"[fichier.date]>={SqlFragments.FormatDateTime(model.Start, SuffixLevel.Date)} AND [fichier.date]<={SqlFragments.FormatDateTime(model.End, SuffixLevel.Date)} AND ([fichier.point_id] in {eColonnes} AND [fichier.element_id] in {eLignes})");

        var orderColumn = ColumnName.FromString("[fichier.Date]");
        var st = SqlFragments.GroupByColumns(filtered, KeyGlyph.Ascending, new ReadOnlySpan<ColumnName>(ref orderColumn));

        var tbArchive = SqliteHelpers.FillTable(LegacyDataImporter.Connection, SqlBuilder<Filter, IDefaultEntity>.Render(st));
        // An exception ends matching for the remaining archive rows. Rows already updated keep
        // their values, and the grid is still styled and bound below.
        try
        {
            for (int curRow = 0; curRow <= tbArchive.Rows.Count - 1; curRow++)
            {
                var id_point = LegacyDataImporter.ToIntOrDefault(tbArchive.Rows[curRow]["point_id"], 0);
                var id_element = LegacyDataImporter.ToIntOrDefault(tbArchive.Rows[curRow]["element_id"], 0);

                var dd = MarketFormatting.GetDayRange(MarketFormatting.ToLocalTime(ValueConversions.ToDateTime(tbArchive.Rows[curRow]["DATE"], default(DateTime))));

                // This is a linear search over all rows for each archive row. Only the first row
                // with the same point, element and day is updated, so later archive rows for that
                // slot overwrite earlier ones.
                var selectedRow = table2.Rows.Cast<DataRow>().FirstOrDefault(
                    y => LegacyDataImporter.ToIntOrDefault(y["ID_MASTER"], 0) == id_point &&
                         LegacyDataImporter.ToIntOrDefault(y["ID_PHASE"], 0) == id_element &&
                         dd.Contains(ValueConversions.ToDateTime(y["Date de mise à jour"], default(DateTime))));

                if (selectedRow != null)
                {
                    selectedRow["L"] = tbArchive.Rows[curRow]["TYPE"];
                    selectedRow["Fichier"] = tbArchive.Rows[curRow]["CODE"];
                }
            }
        }
        catch
        {
        }

        // The style is applied before binding, and ApplyGridDefaults runs after the table is
        // attached.
        ApplyGridStyle();

        grid2.DataSource = table2;

        ApplyGridDefaults();
    }

    private void uiGridEX_FormattingRow(object sender, Janus.Windows.GridEX.RowLoadEventArgs e)
    {
        var nSize = Session.Config.LabelFontSize;
        var bPointCouleur = Session.Config.ShowGridLines;
        var bCompactMode = Session.Config.IsTimeAxis;

        if (e.Row.RowType == RowType.Record)
        {
            // Count-3 limits the loop to the visible cells and skips the last two id columns. With
            // nine columns it covers cells 0 to 6.
            var lastCell = e.Row.Cells.Count - 3;
            var decimals = AppSettings2.AppSettings.ViewsValueDecimalPlaces;
            var bColorValues = Session.Config.TrendNextToValue;

            // The image index is the entry's Category minus one, so Category 1 selects the first
            // image. The entry is looked up by the row's ID_PHASE.
            if (bCompactMode)
                e.Row.Cells[2].Image = imageList.Images[(int)DiaryEntry.ById[LegacyDataImporter.ToIntOrDefault(e.Row.Cells[8].Value, 0)].Category - 1];

            // A non-PageValue Etat leaves value at its default, and the colour and format calls
            // below still use it.
            var value = e.Row.Cells[5].Value is PageValue pv ? pv : default;

            for (int i = 0; i <= lastCell; i++)
            {
                var cell = e.Row.Cells[i];
                // Every cell except Etat gets a fresh style on each formatting pass, which
                // discards any earlier per-cell style.
                if (i != 5)
                    cell.FormatStyle = new GridEXFormatStyle { FontSize = nSize };

                if (i == 1 & bPointCouleur)
                    cell.FormatStyle.ForeColor = RgbColor.ToColor(value.Page.AdjustedColor);

                // The L cell is shown as a state built from its int value with the row's page and
                // no decimals. The % cell uses the configured decimals and colour option.
                if (i == 3 && !(cell.Value is null || cell.Value is DBNull))
                    FormatCell(cell, new PageValue(value.Page, cell.Value is int etat ? etat : 0), 0, false, bCompactMode, true);
                else if (i == 4)
                    FormatCell(cell, value, decimals, bColorValues, bCompactMode, false);
            }
        }
        else if (e.Row.RowType == RowType.GroupHeader)
        {
            // Group headers get the font size, an optional colour and a caption.
            var tmp = e.Row.RowStyle ?? (e.Row.RowStyle = new GridEXFormatStyle());
            tmp.FontSize = nSize;
            if (bPointCouleur)
                GroupHeaderColor(e);

            GroupCaptionsFromMasterPoint(e);
        }
    }
    #region Fonctions de gestion des Couleurs

    private void GroupHeaderColor(RowLoadEventArgs e)
    {
        // Colours the header only when grouping is on EP. The target is found by its name.
        if (e.Row.Group?.Column?.Key == "EP" && e.Row.GroupValue is string ep)
        {
            var stage = Session.Targets.FirstOrDefault(o => o.Name == ep);
            if (stage != null)
                e.Row.RowStyle.ForeColor = RgbColor.ToColor(stage.AdjustedColor);
        }
    }

    private void GroupCaptionsFromMasterPoint(RowLoadEventArgs e)
    {
        bool bMasterPointImage = Session.Config.IsTimeAxis;

        // Replaces the caption and optional image only when the EP group value is an int entry id.
        if (e.Row.Group?.Column?.Key == "EP" && e.Row.GroupValue is int nIndex)
        {
            var entry = DiaryEntry.ById[nIndex];
            e.Row.GroupCaption = entry.Name;
            if (bMasterPointImage)
                e.Row.GroupImage = imageList.Images[(int)entry.Category - 1];
        }
    }
    #endregion

    /// <summary>
    /// Image export is disabled, and GetExportItems yields nothing.
    /// </summary>
    protected override bool SupportsImageExport => false;

    protected override IEnumerable<MeasurementCell> GetExportItems()
    {
        yield break;
    }

    protected override bool CanHighlightCell(GridEXCell curCell, GridEXCell previousCell)
    {
        // Returns true only after a tip is shown. It requires the previous cell to be a double in
        // a PV column, with a PageValue in eau, a known entry id in prel and a DateTime in column
        // 0. Any failed check or exception returns false.
        var columnKey = previousCell?.Column.Key;

        if (StringExtensions.IsEmpty(columnKey))
            return false;

        if (previousCell is null || !(previousCell.Value is double))
            return false;

        if (columnKey != "PV")
            return false;

        try
        {
            if (!(previousCell.Row.Cells[grid2.RootTable.Columns["eau"]].Value is PageValue ep))
                return false;

            if (previousCell.Row.Cells[grid2.RootTable.Columns["prel"]].Value is not int idx)
                return false;

            if (!DiaryEntry.ById.TryGetValue(idx, out var udt))
                return false;

            if (!(previousCell.Row.Cells[grid2.RootTable.Columns[0]].Value is DateTime date))
                return false;

            // The tip is placed 10 units away from the cell's screen position.
            var pt = PointConverter.Offset(grid2.PointToScreen(PointConverter.ToPoint(grid2.GetCellBounds(previousCell.Row.Position, previousCell.Column))), 10);
            TipsHost.Show(ep, MarketFormatting.ToUtcTime(date), udt, ChartHost2<int>.FromPoint(pt), Session.Config.ValueFormat, Slot.Full, (FlagSet)0x300030u, false, false);

            return true;
        }
        catch
        {
            return false;
        }
    }

    private void uiGridEX_CurrentCellChanged(object sender, EventArgs e)
    {
        try
        {
            // Changes raised while isLoading2 is set are ignored, as are group and other
            // non-record rows.
            if (!isLoading2)
            {
                var currow = grid2.GetRow();

                if (currow is null || currow.RowType != RowType.Record)
                    return;

                var point_id = ValueConversions.ToInt(currow.Cells["ID_PHASE"].Value, 0);
                var date = MarketFormatting.ToUtcTime(ValueConversions.ToDateTime(currow.Cells["Date de mise à jour"].Value, default(DateTime)));

                // An ID_PHASE below 1, such as the default 0 from an empty cell, clears the
                // selection with null instead of looking up an entry.
                SetValue(point_id < 1 ? null : new ScopeStamp(DiaryEntry.ById[point_id], DateTimeRange.FromPoint(date)));
            }
        }
        catch
        {
        }
    }

    internal override bool SupportsPrinting
    {
        get
        {
            return true;
        }
    }

    internal override bool SupportsPreview
    {
        get
        {
            return true;
        }
    }

    internal override bool HasOptionalAction
    {
        get
        {
            return true;
        }
    }

    protected override void Dispose(bool disposing)
    {
        // components2 owns the image list created in InitializeComponent, so disposing it releases
        // the list before the base cleanup.
        if (disposing && (components2 != null))
            components2.Dispose();
        base.Dispose(disposing);
    }
}
