/*
 * Hosts an ItemListView whose data context is a ChartPageHost built from a diary entry and a
 * series collection. The view gets a light blue background with one pixel of padding on the right
 * and bottom.
 */
using System.Drawing;

public sealed class ModulePanel : ControlHost2<ItemListView>
{
	public ModulePanel(DiaryEntry entry, SeriesCollection series)
		: base((HostOptions)199)
	{
		ChartPageHost chartPage = new ChartPageHost(entry, series, TypedContent.ContentHost);
		TypedContent.DataContext = chartPage;
		BackColor = Color.FromArgb(207, 228, 248);
		base.Padding = new global::System.Windows.Forms.Padding(0, 0, 1, 1);
	}
}
