using System.Drawing;
using System.Windows.Forms;
using Janus.Windows.GridEX;

internal abstract partial class GridExportBase
{
    protected GridEX grid2;
    protected bool isLoading2;

    /// <summary>The layout change (a setting's name) that only switches the grid's automatic filter row (ApplyFilterMode reads ShowAverageLine; inferred).</summary>
    private const string rs = nameof(TrendViewSettings.ShowAverageLine);

    /// <summary>The records' id column, left out of the text export unless the session shows ids.</summary>
    private const string idColumn = LegacyDataImporter.ColumnNames.IdColumn;

    /// <summary>The extensions (without the dot) of the formats a grid saves to: tab- and comma-separated values, JSON text, PNG picture.</summary>
    private static class xAext
    {
        internal const string TabElement = "tsv";
        internal const string CsvElem = "csv";
        internal const string JsonElement = "json";
        internal const string PngElement = "png";
    }

    /// <param name="hoverHighlight">Whether the cell under the mouse is highlighted (<see cref="CanHighlightCell"/>).</param>
    protected GridExportBase(SeriesCollection session, GridEX grid, Grade2 capabilities, bool hoverHighlight, Size? size = null)
        : base(session, capabilities, size)
    {
        this.grid2 = grid;
        this.isLoading2 = true;
        this.LastMsg = new TrackedValue<(GridEXCell, Color)>(default, CellComp);
        grid.SuspendLayout();
        grid.Dock = DockStyle.Fill;
        this.Controls.Add(grid);
        if (hoverHighlight)
        {
            grid.MouseMove += this.MyMouseMove;
        }
    }
}
