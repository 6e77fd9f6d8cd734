public partial class CurveState
{
	private BoundsRect<int>? aegr;
	private BoundsRect<int>? aegs;
	private ScaleKind aegt;
	private OptionFlags2 aegu;
}
