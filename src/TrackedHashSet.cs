/*
 * A HashSet-backed set that reports changes; bulk set operations work on a copy where needed and
 * then swap it into Items. TryPrepare holds the steps UnionWith relies on: writability via
 * CanModifyWith, applying the operation, ValidateResult when HasValidation, and MarkMutated. While
 * suspended, it stores the result silently and tells the caller not to notify. CommitChange then
 * swaps in the result and raises property and replace-range notifications with the added and
 * removed items.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// Defines a set based on <see cref="HashSet{T}"/> that raises change notifications.
/// </summary>
/// <typeparam name="T0">The type of each element contained in the collection.</typeparam>
public partial class TrackedHashSet<T0> : CollectionWrapper<T0, HashSet<T0>>, ISet<T0>
{
    public TrackedHashSet(IEqualityComparer<T0> comparer) : base(new HashSet<T0>(comparer)) { }

    protected override bool AddCore(T0 item)
    {
        if (Items.Add(item))
        {
            this.NotifyAdded(item);
            return true;
        }

        return false;
    }

    protected virtual bool CanModifyWith(IEnumerable<T0> other)
    {
        return this.CheckWritable();
    }

    protected virtual bool ValidateResult(ISet<T0> result)
    {
        return true;
    }

    protected virtual bool HasValidation => false;

    public virtual HashSet<T0>.Enumerator GetEnumerator()
    {
        return Items.GetEnumerator();
    }

    /// <returns><see langword="true"/> if the change was applied to <paramref name="result"/> and still has to be 
    /// committed with notifications; otherwise, <see langword="false"/>.</returns>
    private bool TryPrepare(IEnumerable<T0> other, Action<HashSet<T0>, IEnumerable<T0>> apply, out HashSet<T0> result)
    {
        // Items is the fallback, so the out value is set on every early return.
        result = Items;
        if (!CanModifyWith(other))
        {
            return false;
        }
    
        var validate = HasValidation;
        // A copy is needed either to discard a rejected result or to keep the old contents for
        // finding added items. When suspended without validation, Items is edited in place.
        result = validate || !this.IsSuspended ? new(Items, Items.Comparer) : Items;
        apply(result, other);
        if (validate && !ValidateResult(result))
        {
            return false;
        }

        this.MarkMutated();
        if (this.IsSuspended)
        {
            if (validate)
            {
                // Only a copy has to be stored, because otherwise Items was already changed.
                Items = result;
            }

            return false;
        }

        return true;
    }

    private void CommitChange(HashSet<T0> result, IList newItems, IList? oldItems)
    {
        Items = result;
        this.NotifyPropertiesChanged();
        this.NotifyReplaceRange(newItems, oldItems);
    }

    public virtual void UnionWith(IEnumerable<T0> other)
    {
        if (!TryPrepare(other, static (set, items) => set.UnionWith(items), out var result))
            return;

        // An unchanged count means the union added nothing.
        if (result.Count == Items.Count)
            return;

        // Items still holds the old set here, so IsNew picks only the newly added elements.
        var added = result.Where(IsNew).ToList();
        CommitChange(result, added, null);
    }

    public virtual void SymmetricExceptWith(IEnumerable<T0> other)
    {
        if (!CanModifyWith(other))
        {
            return;
        }

        var target = new HashSet<T0>(Items, Items.Comparer);
        target.SymmetricExceptWith(CollectionExtensions2.ToHashSetReuse(other, Items.Comparer));
        if (HasValidation && !ValidateResult(target))
        {
            return;
        }

        if (this.IsSuspended)
        {
            this.MarkMutated();
            Items = target;
            return;
        }

        // Items Δ target leaves the distinct elements of other. For example, Items {1, 2} and
        // other {2, 3} give target {1, 3}, and Items turns into {2, 3}.
        Items.SymmetricExceptWith(target);
        // An empty other changes nothing, so the old contents, equal to target, are restored
        // without notifying.
        if (Items.Count == 0)
        {
            Items = target;
            return;
        }

        this.MarkMutated();
        IList oldItems = Array.Empty<T0>(), newItems = Array.Empty<T0>();
        var difference = new HashSet<T0>(Items, Items.Comparer);
        // Removing target leaves the elements found in both, which the operation removes: {2} in
        // the example. What remains of difference, {3}, is what it adds.
        Items.ExceptWith(target);
        int oldOnlyCount = Items.Count;
        if (oldOnlyCount > 0)
        {
            oldItems = Items.ToList();
            if (difference.Count - oldOnlyCount > 0)
            {
                difference.ExceptWith(Items);
                newItems = difference.ToList();
            }
        }
        else
        {
            newItems = difference.ToList();
        }

        Items = target;
        CommitChange(target, newItems, oldItems);
    }

    private bool IsNew(T0 item)
    {
        return !Items.Contains(item);
    }
}
