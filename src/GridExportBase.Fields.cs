using System.Drawing;
using System.Windows.Forms;
using Janus.Windows.GridEX;

internal abstract partial class GridExportBase
{
    protected GridEX grid2;
    protected bool isLoading2;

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
