/// <summary>
/// Base of a chart's collection of series: a change-tracked object with a display name.
/// </summary>
public abstract class SeriesBase : ChangeTrackedBase
{
    public abstract string DisplayName { get; }
}
