/// <summary>
/// Item that the program shows as text.
/// </summary>
public interface IDisplayable
{
}
