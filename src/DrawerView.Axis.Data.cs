abstract partial class ChartExporter {
	/// <summary>
	/// Integer division, so width 600 with factor 10 gives 30, then the result is clamped to 1
	/// through 30.
	/// </summary>
	int ComputedColumns => MathUtil.Clamp(((int)Width) / (DensityFactor * 2), 1, 30);
	int DensityFactor => PackedPairHelper.High(Session.Config.LabelFont);
}
