/*
 * Chart-kind exporter that forwards series, optional size and run actions unchanged to its base
 * and reports saving as disabled.
 */
using System.Drawing;

internal class SizedView : ChartExporter
{
	internal SizedView(SeriesCollection series, Size? size = null)
		: base(series, size)
	{
	}

	public override ItemKind ViewKind
	{
		get
		{
			return ItemKind.Chart;
		}
	}

	internal override bool IsSaveEnabled => false;

	protected override void OnRunAction(string c)
	{
		base.OnRunAction(c);
	}
}
