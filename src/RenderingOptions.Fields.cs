public partial class RenderingOptions
{
	/// <summary>
	/// Whether rendering is hardware accelerated; false until set.
	/// </summary>
	private bool hardwareAccelerated;
}
