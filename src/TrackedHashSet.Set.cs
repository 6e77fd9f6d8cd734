using System;
using System.Collections.Generic;
using System.Linq;

public partial class TrackedHashSet<T0>
{
    public virtual void ExceptWith(IEnumerable<T0> other)
    {
        if (!TryPrepare(other, static (set, items) => set.ExceptWith(items), out var result))
            return;

        CommitRemoved(result);
    }

    public virtual void IntersectWith(IEnumerable<T0> other)
    {
        if (!TryPrepare(other, static (set, items) => set.IntersectWith(items), out var result))
            return;

        CommitRemoved(result);
    }

    private void CommitRemoved(HashSet<T0> result)
    {
        if (result.Count == Items.Count)
            return;

        var removed = Items.Where(item => !result.Contains(item)).ToList();
        CommitChange(result, Array.Empty<T0>(), removed);
    }

    public bool IsProperSubsetOf(IEnumerable<T0> other) => Items.IsProperSubsetOf(other);

    public bool IsProperSupersetOf(IEnumerable<T0> other) => Items.IsProperSupersetOf(other);

    public bool IsSubsetOf(IEnumerable<T0> other) => Items.IsSubsetOf(other);

    public bool IsSupersetOf(IEnumerable<T0> other) => Items.IsSupersetOf(other);

    public bool Overlaps(IEnumerable<T0> other) => Items.Overlaps(other);

    public bool SetEquals(IEnumerable<T0> other) => Items.SetEquals(other);
}
