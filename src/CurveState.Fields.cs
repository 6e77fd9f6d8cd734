public partial class CurveState
{
	/// <summary>
	/// Nullable, so either sample may be absent; check HasValue before reading.
	/// </summary>
	private BoundsRect<int>? firstSample;
	private BoundsRect<int>? secondSample;
	private ScaleKind scaleMode;
	private OptionFlags2 flags;
}
