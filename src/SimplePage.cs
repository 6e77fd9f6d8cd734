/*
 * Chart-export page that changes nothing but its view kind, GridColorPriceForm; its constructor
 * and OnRunAction only pass through to ChartExporter.
 */
using System.Drawing;

internal class SimplePage : ChartExporter {

	#region Construction

	internal SimplePage(
			SeriesCollection _Parent
			, Size? _Size = null)
			: base(_Parent, _Size) {
	}

	#endregion

	#region View kind

	public override ItemKind ViewKind => ItemKind.GridColorPriceForm;

	#endregion

	#region Overrides

	protected override void OnRunAction(string _Notation) {

		base.OnRunAction(_Notation);
	}

	#endregion
}
