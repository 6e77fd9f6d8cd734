using System.Drawing;
using System.Windows.Forms;
using Control = System.Windows.Forms.Control;
using Panel = System.Windows.Forms.Panel;

/// <summary>
/// A chart view (<see cref="ChartExporter"/>) with a grip at its edge that resizes the panel when dragged;
/// subclasses add their own work to <see cref="Reload"/>, which redraws the chart.
/// </summary>
internal abstract class ChartPanel : ChartExporter
{
    protected bool isLoading2;
    protected readonly Control resizeGrip;
    private ResizeCursor gripDirection;
    private Point dragStart;
    private Size dragStartSize;

    protected ChartPanel(SeriesCollection series, Size? size = null)
        : base(series, size)
    {
        isLoading2 = true;
        resizeGrip = new Panel { Dock = DockStyle.Right, Width = 4 };
        resizeGrip.MouseDown += OnGripMouseDown;
        resizeGrip.MouseMove += OnGripMouseMove;
        Controls.Add(resizeGrip);
    }

    /// <summary>Sets which way the grip resizes the panel (horizontal: the width, at the right edge; vertical: the height, at the bottom) and its cursor.</summary>
    protected void SetResizeCursor(Control grip, ResizeCursor direction)
    {
        gripDirection = direction;
        grip.Dock = direction == ResizeCursor.Vertical ? DockStyle.Bottom : DockStyle.Right;
        grip.Cursor = direction == ResizeCursor.Vertical ? Cursors.SizeNS : Cursors.SizeWE;
    }

    protected override void RefreshData()
    {
        Reload();
    }

    /// <summary>Reloads the panel: redraws the chart from the session.</summary>
    protected virtual void Reload()
    {
        base.RefreshData();
    }

    private void OnGripMouseDown(object sender, MouseEventArgs e)
    {
        dragStart = Control.MousePosition;
        dragStartSize = Size;
    }

    private void OnGripMouseMove(object sender, MouseEventArgs e)
    {
        if (isLoading2 || e.Button != MouseButtons.Left)
        {
            return;
        }

        Point now = Control.MousePosition;
        Size = gripDirection == ResizeCursor.Vertical
            ? new Size(dragStartSize.Width, System.Math.Max(resizeGrip.Height, dragStartSize.Height + now.Y - dragStart.Y))
            : new Size(System.Math.Max(resizeGrip.Width, dragStartSize.Width + now.X - dragStart.X), dragStartSize.Height);
    }
}
