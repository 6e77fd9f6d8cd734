public partial class RenderingOptions
{
	private bool aeir;
}
