/// <summary>A binding an <see cref="IEventFilter"/> is asked about.</summary>
public class Binding2
{
}
