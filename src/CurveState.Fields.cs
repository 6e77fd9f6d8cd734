public partial class CurveState
{
	private BoundsRect<int>? firstSample;
	private BoundsRect<int>? aegs;
	private ScaleKind scaleMode;
	private OptionFlags2 aegu;
}
