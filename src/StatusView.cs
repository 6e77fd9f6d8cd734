public class StatusView : ces
{
	public StatusView()
	{
	}
}
