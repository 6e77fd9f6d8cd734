/// <summary>
/// A ServiceOptions subclass with no members beyond a parameterless constructor.
/// </summary>
public class EmptyView : ServiceOptions
{
	public EmptyView()
	{
	}
}
