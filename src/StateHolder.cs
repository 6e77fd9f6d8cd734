/// <summary>
/// Base type carrying an optional state object fixed at construction.
/// </summary>
public abstract class StateHolder : IBoundsProvider
{
    public object? State { get; private set; }

    protected StateHolder(object? state = null)
    {
        State = state;
    }
}
