/*
 * Chart panel that adds only its kind, using the same constructor setup as IconExportPanel.
 */
using System.Drawing;

internal class PlainPanel : ChartPanel
{
	public override ItemKind ViewKind => ItemKind.Plain;

	internal PlainPanel(SeriesCollection series, Size? size = null)
		: base(series, size)
	{
		FlushPending();
		SetResizeCursor(resizeGrip, ResizeCursor.Horizontal);
		isLoading2 = false;
	}
}
