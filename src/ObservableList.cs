/*
 * A list over a SortedCollection that raises collection-change notifications for single and bulk
 * edits. When the inner collection has a comparer, IsSuppressed is true: single adds go to their
 * sorted position, and index-based insert or set throws. Bulk methods follow one order. They check
 * writability and let the virtual CollectNew or CollectRemoved change Items. Then they call
 * MarkMutated, the OnItemsAdded or OnItemsRemoved hook and the property notification, and finally
 * raise a single Add, Remove or reset notification.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;

public class ObservableList<T0> : ListWrapper<T0, SortedCollection<T0>>, IRangeList<T0>
{
    public ObservableList() : this(4) { }

    public ObservableList(int capacity, IComparer<T0>? comparer = null, KeyGlyph keyKind = KeyGlyph.Type) : base(new(capacity, comparer, keyKind)) { }

    public ObservableList(IEnumerable<T0> items, IComparer<T0>? comparer = null, KeyGlyph? keyKind = null) : base(new(items, comparer, keyKind)) { }

    protected override bool AddCore(T0 item)
    {
        // With a comparer the item lands where AddSorted puts it, and that index, not the end, is
        // reported.
        if (IsSuppressed)
        {
            int index = Items.AddSorted(item);
            this.MarkMutated();
            this.NotifyPropertiesChanged();
            NotifyItemIndexed(NotifyCollectionChangedAction.Add, item, index);
            return true;
        }

        return base.AddCore(item);
    }

    protected override bool CanInsertItem(int index, T0 item)
    {
        return CheckNotSuppressed() && base.CanInsertItem(index, item);
    }

    protected override bool CanSetItem(int index, T0 item)
    {
        return CheckNotSuppressed() && base.CanSetItem(index, item);
    }

    public bool IsSuppressed => Items.HasComparer;

    /// <summary>
    /// Range adds through the interface drop duplicates, since allowDuplicates defaults to false.
    /// </summary>
    int IRangeList<T0>.AddRange(IEnumerable<T0> items) => AddItems(items);

    public int AddItems(IEnumerable<T0> items, bool allowDuplicates = false)
    {
        if (CoreUtilities.IsEmptyOrUnknown(items) == true)
            return 0;

        if (!this.CheckWritable())
        {
            return 0;
        }

        // The pre-add count is the index at which an unsorted batch is reported.
        int oldCount = Count;
        T0 last = default;
        var added = new List<T0>();
        var enumerator = items.GetEnumerator();
        int lastIndex = -1;
        CollectNew(enumerator, added, ref last, ref lastIndex, allowDuplicates);

        if (added.Count == 0)
        {
            // There are no changes and return the original value from entire operation.
            return 0;
        }

        this.MarkMutated();
        OnItemsAdded(added);
        this.NotifyPropertiesChanged();

        if (added.Count == 1)
        {
            // One item is reported at the index AddSorted returned when sorted, or else at the old
            // count, for example 3 when three items were already there.
            NotifyCollectionChanged(new(NotifyCollectionChangedAction.Add, last, IsSuppressed ? lastIndex : oldCount));
        }
        else if (!IsSuppressed || oldCount == 0)
        {
            // Several items form one contiguous Add block only when the list is unsorted or was
            // empty; sorted items added to a filled list are scattered.
            NotifyCollectionChanged(new(NotifyCollectionChangedAction.Add, added, oldCount));
        }
        else
        {
            // Sorted items are scattered over a non-empty collection, so the entire collection is reset.
            NotifyReset();
        }

        return added.Count;
    }

    protected virtual void CollectNew(IEnumerator<T0> source, List<T0> added, ref T0 last, ref int lastIndex, bool allowDuplicates)
    {
        while (source.MoveNext())
        {
            var current = source.Current;
            // Nulls are always skipped. Duplicate checks look at Items, which already holds the
            // earlier items of this batch, so repeats inside the input are dropped too.
            if (current == null || (!allowDuplicates && Items.Contains(current)))
            {
                continue;
            }

            last = current;
            lastIndex = Items.AddSorted(last);
            added.Add(last);
        }
    }

    protected virtual void OnItemsAdded(IReadOnlyList<T0> added)
    {
    }

    int IRangeList<T0>.RemoveRange(IEnumerable<T0> items, bool strict)
    {
        return RemoveItems(items, null, true, strict);
    }

    public int RemoveItems(IEnumerable<T0> items, IEqualityComparer<T0>? comparer = null, bool resetWhenScattered = true, bool strict = false)
    {
        if (CoreUtilities.IsEmptyOrUnknown(items) == true || Count == 0)
            return 0;

        if (!this.CheckWritable())
        {
            return 0;
        }

        var removed = new List<T0>();
        // RemoveSubsequence reports the count, the last removed index and whether the removed
        // items were contiguous.
        CollectRemoved(items, comparer, removed, out int removedCount, out int lastIndex, out bool contiguous, strict);
        if (removedCount == 0)
        {
            // Nothing was actually removed, so the value 0 will be returned.
            return 0;
        }

        this.MarkMutated();
        OnItemsRemoved(removed);
        this.NotifyPropertiesChanged();

        if (removedCount == 1)
        {
            NotifyCollectionChanged(new(NotifyCollectionChangedAction.Remove, removed[^1], lastIndex));
        }
        else if (!contiguous & resetWhenScattered)
        {
            // Multiple scattered items were removed, so the entire collection is reset.
            NotifyReset();
        }
        else
        {
            // Contiguous removals start at lastIndex - removedCount + 1, so a last index of 6 with
            // 3 removed gives 4. Scattered removals without a reset use -1.
            NotifyCollectionChanged(new(NotifyCollectionChangedAction.Remove, removed, contiguous ? lastIndex - removedCount + 1 : -1));
        }
        
        return removedCount;
    }

    protected virtual void CollectRemoved(IEnumerable<T0> items, IEqualityComparer<T0>? comparer, List<T0> removed, out int removedCount, out int lastIndex, out bool contiguous, bool strict)
    {
        var result = CollectionExtensions2.RemoveSubsequence<T0, SortedCollection<T0>, IEnumerable<T0>>(Items, items, comparer, removed);
        removedCount = result.Item1;
        lastIndex = result.Item2;
        contiguous = result.Item3;
    }

    protected virtual void OnItemsRemoved(IReadOnlyList<T0> removed)
    {
    }

    public void ReplaceAll(IEnumerable<T0> items, bool allowDuplicates = false)
    {
        bool isEmptyInput = CoreUtilities.IsEmptyOrUnknown(items) == true;
        int oldCount = Items.Count;
        bool wasEmpty = oldCount == 0;
        // When both the input and the list are empty, CheckWritable is not called at all.
        if (isEmptyInput && wasEmpty || !this.CheckWritable())
        {
            // There's no any remaining data in our underlying operation, and no any changes.
            return;
        }

        if (!wasEmpty)
        {
            // Clearing first means duplicate checks compare only within the new input.
            Items.Clear();
        }

        List<T0>? added = null;
        if (!isEmptyInput)
        {
            T0 last = default;
            added = new();
            var enumerator = items.GetEnumerator();
            int lastIndex = -1;
            CollectNew(enumerator, added, ref last, ref lastIndex, allowDuplicates);
        }

        if (added != null && added.Count > 0)
        {
            this.MarkMutated();
            OnItemsAdded(added);
            // Properties are notified only when the size changed; for example, 3 old and 3 new
            // items raise just the reset.
            if (oldCount != added.Count)
            {
                this.NotifyPropertiesChanged();
            }

            NotifyReset();
        }
        else if (oldCount > Items.Count)
        {
            this.MarkMutated();
            this.NotifyPropertiesChanged();
            NotifyReset();
        }
    }

    public new int Count => base.Count;

    protected virtual bool CheckNotSuppressed()
    {
        // Throws instead of returning false, so index-based inserts and sets on a sorted list fail
        // with an exception.
        if (IsSuppressed)
        {
            throw new InvalidOperationException();
        }

        return true;
    }
}
