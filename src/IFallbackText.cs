/// <summary>
/// Item with a text to show when it has no text of its own; items without one have none.
/// </summary>
public interface IFallbackText
{
    string Fallback => null;
}
