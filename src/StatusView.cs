/// <summary>
/// A FormBase subclass with only an empty parameterless constructor.
/// </summary>
public class StatusView : FormBase
{
	public StatusView()
	{
	}
}
