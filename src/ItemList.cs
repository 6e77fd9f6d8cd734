/*
 * A hash set that can also be read by index. For the DiaryEntry and Cycle2 entity types it refuses
 * to become empty: clearing is blocked, removing the last item is blocked, and validation needs at
 * least one member. RemoveCycle removes an item by id. When that item is the only one in such a
 * set, a replacement is added first.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

#region Lists

/// <summary>
/// Additional lists
/// </summary>
#region Relational LIST  
public partial class ItemList<T0> : TrackedHashSet<T0>, IEnumerable<T0>, IReadOnlyList<T0> where T0 : class, IEntity2<T0>
{
    /// <summary>
    /// False only for DiaryEntry and Cycle2, and the non-empty rules apply to those two types.
    /// </summary>
    static readonly bool isOpenSet = typeof(T0) != typeof(DiaryEntry) && typeof(T0) != typeof(Cycle2);
    public ItemList()
        : this(true)
    {
    }

    protected override bool CanClear() => isOpenSet && base.CanClear();

    protected override bool CanRemove(T0 v)
    {
        return (isOpenSet || this.Count > 1) && base.CanRemove(v);
    }

    protected override bool ValidateResult(ISet<T0> set)
    {
        return isOpenSet || set.Count > 0;
    }

    protected override bool HasValidation => !isOpenSet;

    internal bool HasItemWithKey(int id)
    {
        return CoreUtilities.AnyWith(Items, (_, key) => ((IHasId)_).Id == key, id);
    }

    internal bool RemoveCycle(int newId, T0? newItem = null)
    {
        T0? found = null;
        // The first item is captured only when it is the single member of a non-empty-only set and
        // its id matches.
        if (!isOpenSet && Count == 1 && ((IHasId)CoreUtilities.SetAndReturn(Items.First(), out T0 first)).Id == newId)
        {
            // A replacement is required, and its id must differ. Otherwise the set would be
            // emptied or refilled with the same id, so an ArgumentException is thrown instead.
            if (newItem == null || ((IHasId)newItem).Id == newId)
                throw new ArgumentException();
            Items.Add(newItem);
            found = first;
        }

        // In every other case the first item whose id equals newId is looked up. Removal returns
        // false when none is found.
        found ??= EnumerableExtensions2.FirstOrDefaultWithArgument(Items, default(T0), (_, key) => ((IHasId)_).Id == key, newId);
        return found != null && Remove(found);
    }

    public T0 this[int index]=>_this2[index];

    IEnumerator<T0> IEnumerable<T0>.GetEnumerator()
    {
        return ArrayHelpers.GetEnumeratorOf(_this2);
    }
}
#endregion
#endregion
