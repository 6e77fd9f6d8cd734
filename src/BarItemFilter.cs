using DevComponents.DotNetBar;

/// <summary>
/// Picks the bar item (entry tab) that belongs to the entry of a view selection: the entry tabs carry their entry's id as tag.
/// </summary>
internal sealed class BarItemFilter
{
    public ScopeStamp Args { get; set; }

    public bool IsTaggedItem(BaseItem item) =>
        item?.Tag is int id && Args?.Scope != null && id == Args.Scope.Id2;
}
