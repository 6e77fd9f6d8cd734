/*
 * Wraps an inner collection and turns each mutation into change notifications. Public mutators
 * call a Can* check, which goes through CheckWritable, then a *Core method that changes Items,
 * calls MarkMutated, raises property changes and finally a collection-changed event.
 * ObservableCollectionBase owns the event plumbing: it raises CollectionChanged inline or through
 * the Dispatcher, and each Notify* helper is skipped while suppressCollectionChanged is set.
 * CollectionWrapper adds ICollection behavior, and ListWrapper adds index-based operations so
 * events carry positions. Subclasses change behavior by overriding the Can* and *Core pairs.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Threading;

public abstract partial class ObservableCollectionBase : ObjectBase, INotifyChangeSource, INotifyCollectionChanged, INotifyPropertyChanged
{
    public virtual event NotifyCollectionChangedEventHandler? CollectionChanged;

    protected virtual void RaiseCollectionChanged(NotifyCollectionChangedEventArgs eventArgs, DigitSymbol? priority = default, CancellationToken token = default)
    {
        // Returns early when no handler is attached, skipping both the notification scope and the
        // dispatcher check.
        if (CollectionChanged == null) return;

        // The scope covers the whole raise, including the dispatcher hand-off, and is released in
        // the finally block even if a handler throws; CheckReentrancy reads the same
        // notificationDepth.
        var scope = EnterNotificationScope();
        try
        {
            var dispatcher = Dispatcher;
            // When a dispatcher exists and reports that the current thread cannot raise directly,
            // the handlers are invoked through IDeferredRunner with the given priority and token
            // instead of inline; the handler list is read again inside the delegate.
            if (dispatcher != null && dispatcher.InvokeRequired)
            {
                ((IDeferredRunner)dispatcher).Invoke(() => CollectionChanged?.Invoke(this, eventArgs), priority, token);
                return;
            }

            CollectionChanged?.Invoke(this, eventArgs);
        }
        finally
        {
            scope.Release();
        }
    }

    protected void NotifyCollectionChanged(NotifyCollectionChangedEventArgs eventArgs)
    {
        // Each Notify* helper checks suppressCollectionChanged first, so while it is set no event
        // args are even allocated.
        if (suppressCollectionChanged) return;
        RaiseCollectionChanged(eventArgs, default, default);
    }

    protected void NotifyItemChange(NotifyCollectionChangedAction action, object? changedItem)
    {
        if (suppressCollectionChanged) return;
        RaiseCollectionChanged(new NotifyCollectionChangedEventArgs(action, changedItem), default, default);
    }

    protected void NotifyReplaceRange(IList newItems, IList oldItems)
    {
        if (suppressCollectionChanged) return;
        // Null lists are replaced with empty arrays because the Replace constructor of
        // NotifyCollectionChangedEventArgs rejects null lists.
        RaiseCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Replace, newItems ?? Array.Empty<object>(), oldItems ?? Array.Empty<object>()), default, default);
    }

    protected void NotifyItemIndexed(NotifyCollectionChangedAction action, object? changedItem, int index)
    {
        if (suppressCollectionChanged) return;
        RaiseCollectionChanged(new NotifyCollectionChangedEventArgs(action, changedItem, index), default, default);
    }

    protected void NotifySetItem(NotifyCollectionChangedAction action, object? oldItem, object? newItem, int index)
    {
        if (suppressCollectionChanged) return;
        // The event args constructor takes the new item before the old one, hence the order is
        // swapped relative to this method's parameters.
        RaiseCollectionChanged(new NotifyCollectionChangedEventArgs(action, newItem, oldItem, index), default, default);
    }

    protected void NotifyReset()
    {
        if (suppressCollectionChanged) return;
        // Reset reuses one shared args instance built in the static constructor instead of
        // allocating one per call.
        RaiseCollectionChanged(CollectionResetEventArgs, default, default);
    }

    /// <summary>
    /// These empty overrides do not keep the handler passed in, so property-changing subscriptions
    /// made through them have no effect here.
    /// </summary>
    protected override void AddPropertyChangingHandler(PropertyChangingEventHandler eventHandler)
    {
    }

    protected override void RemovePropertyChangingHandler(PropertyChangingEventHandler eventHandler)
    {
    }

    /// <summary>
    /// Returns a ValueRef bound to notificationDepth by reference; callers must Release it, as
    /// RaiseCollectionChanged does in its finally block.
    /// </summary>
    protected ValueRef EnterNotificationScope()
    {
        return new ValueRef(ref notificationDepth, false);
    }

    protected void CheckReentrancy()
    {
        // A mutation during a notification is refused only when more than one handler is attached;
        // with a single handler, that handler may change the collection from inside its own
        // callback. CheckWritable calls this before each guarded mutation.
        if (notificationDepth > 0)
        {
            if (CollectionChanged?.GetInvocationList().Length > 1)
            {
                Guard2.ThrowInvalidOperation(null);
            }
        }
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    protected void MarkMutated()
    {
        // Each *Core mutation calls this after changing Items; IsLocked reads the same
        // mutationGuard.
        mutationGuard.Touch();
    }

    public virtual bool IsLocked => mutationGuard.IsLocked;

    protected ObservableCollectionBase()
    {
    }

    static ObservableCollectionBase()
    {
        // The event args are built once and shared by every instance and every raise.
        CollectionResetEventArgs = new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset);
        IndexerEventArgs = new PropertyChangedEventArgs(Strings.Lookup(""));
        CountEventArgs = new PropertyChangedEventArgs(Strings.Lookup(""));
        PropertyChangedArgs3 = new PropertyChangedEventArgs(Strings.Lookup(""));
        PropertyChangedArgs4 = new PropertyChangedEventArgs(Strings.Lookup(""));
        PropertyChangedArgs5 = new PropertyChangedEventArgs(Strings.Lookup(""));
        PropertyChangedArgs6 = new PropertyChangedEventArgs(Strings.Lookup(""));
        PropertyChangedArgs7 = new PropertyChangedEventArgs(Strings.Lookup(""));
        PropertyChangedArgs8 = new PropertyChangedEventArgs(Strings.Lookup(""));
        PropertyChangedArgs9 = new PropertyChangedEventArgs(Strings.Lookup(""));
        PropertyChangedArgs10 = new PropertyChangedEventArgs(Strings.Lookup(""));
        PropertyChangedArgs11 = new PropertyChangedEventArgs(Strings.Lookup(""));
        PropertyChangedArgs12 = new PropertyChangedEventArgs(Strings.Lookup(""));
        PropertyChangedArgs13 = new PropertyChangedEventArgs(Strings.Lookup(""));
    }
}

public abstract partial class CollectionWrapper<T, TCollection> : ObservableCollectionBase, IEmptiableCollection<T>, ICollection<T>, IReadOnlyCollection<T>, ICollectionSink<T>, ICollection
    where TCollection : class, ICollection<T>, new()
{
    protected CollectionWrapper(TCollection collection)
    {
        // A null inner collection is rejected up front, since every member forwards to Items.
        ArgumentNullException.ThrowIfNull(collection, Strings.Lookup(""));
        Items = collection;
    }

    protected TCollection Items { get; set; }

    public int Count => Items.Count;

    bool ICollection<T>.IsReadOnly => Items.IsReadOnly;

    public bool Contains(T item) => Items.Contains(item);

    public void CopyTo(T[] array, int arrayIndex) => Items.CopyTo(array, arrayIndex);

    /// <summary>
    /// The non-generic CopyTo goes through a helper that enumerates Items, so TCollection does not
    /// need to implement ICollection.
    /// </summary>
    void ICollection.CopyTo(Array array, int index) => CoreUtilities.CopyEnumerableToArray(array, index, Items);

    IEnumerator<T> IEnumerable<T>.GetEnumerator() => ((IEnumerable<T>)Items).GetEnumerator();

    IEnumerator IEnumerable.GetEnumerator() => ((IEnumerable)Items).GetEnumerator();

    public virtual bool IsSynchronized => false;
    /// <summary>
    /// Uses the inner collection's SyncRoot when it has one, otherwise the wrapper itself.
    /// </summary>
    object ICollection.SyncRoot => Items is ICollection collection ? collection.SyncRoot : this;

    void ICollection<T>.Add(T item)
    {
        // The explicit ICollection<T>.Add discards the result; the public Add below returns false
        // when CanAdd or AddCore declines.
        if (CanAdd(item)) AddCore(item);
    }

    public bool Add(T item)
    {
        return CanAdd(item) && AddCore(item);
    }

    protected virtual bool CanAdd(T item)
    {
        // In this base class CanAdd never returns false, because CheckWritable either throws or
        // returns true. Overrides may return false to skip an add silently.
        return CheckWritable();
    }

    protected virtual bool AddCore(T item)
    {
        Items.Add(item);
        // NotifyAdded reports the item at Items.Count - 1, so this relies on Add appending at the
        // end. For a list that held 3 items, the new item is reported at index 3.
        NotifyAdded(item);
        return true;
    }

    protected void NotifyAdded(T item)
    {
        MarkMutated();
        // The order is fixed: mark the mutation, raise the property changes, then the collection
        // event. Collection-changed handlers therefore run after the Count notification has gone
        // out.
        NotifyPropertiesChanged();
        // requireIndexChangeProperty is set once per closed generic type in the static
        // constructor, so only list-like TCollection types get indexed Add events.
        if (requireIndexChangeProperty)
        {
            NotifyItemIndexed(NotifyCollectionChangedAction.Add, item, Items.Count - 1);
            return;
        }
        NotifyItemChange(NotifyCollectionChangedAction.Add, item);
    }

    public bool Remove(T item)
    {
        return CanRemove(item) && RemoveCore(item);
    }

    protected virtual bool CanRemove(T item)
    {
        // An empty collection returns false before the writability check, so Remove on an empty
        // read-only wrapper returns false instead of throwing.
        return Items.Count > 0 && CheckWritable();
    }

    protected virtual bool RemoveCore(T item)
    {
        if (Items.Remove(item))
        {
            MarkMutated();
            NotifyPropertiesChanged();
            // Remove events carry no index here; ListWrapper overrides RemoveCore so that its
            // events report the index.
            NotifyItemChange(NotifyCollectionChangedAction.Remove, item);
            return true;
        }
        return false;
    }

    void IEmptiableCollection<T>.Clear()
    {
        if (CanClear()) ClearCore();
    }

    public bool Clear()
    {
        return CanClear() && ClearCore();
    }

    protected virtual bool CanClear()
    {
        // As in CanRemove, clearing an empty collection returns false without calling
        // CheckWritable.
        return Items.Count > 0 && CheckWritable();
    }

    protected virtual bool ClearCore()
    {
        var lastCount = Items.Count;
        Items.Clear();

        // Notifications are raised only if Clear actually dropped items, for example lastCount 5
        // and Count 0 afterwards. If the inner Clear removes nothing, no event is raised and false
        // is returned.
        if (lastCount > Items.Count)
        {
            MarkMutated();
            NotifyPropertiesChanged();
            NotifyReset();
            return true;
        }
        return false;
    }

    protected bool CheckWritable()
    {
        // A fixed view or a read-only inner collection makes each mutator that reaches this check
        // throw through UnsupportedException instead of returning false.
        if (isFixedView || Items.IsReadOnly)
        {
            UnsupportedException.Throw(null, null, null);
        }
        CheckReentrancy();
        return true;
    }

    protected void NotifyPropertiesChanged()
    {
        if (suppressCollectionChanged) return;
        RaisePropertiesChanged();
    }

    protected virtual void RaisePropertiesChanged()
    {
        // The Count change is raised on each add, remove and clear; the indexer change is raised
        // only when TCollection is list-like.
        RaisePropertyChanged(CountEventArgs, default, default, NotifyFlags.None);
        if (requireIndexChangeProperty)
        {
            RaisePropertyChanged(IndexerEventArgs, default, default, NotifyFlags.None);
        }
    }

    protected override void CaptureCount()
    {
        // Records the count that CheckCountChanged later compares against.
        lastCount = Count;
    }

    /// <summary>
    /// Meant to follow CaptureCount around a bulk change. It always raises Reset, even while
    /// suppressCollectionChanged is set, because it calls RaiseCollectionChanged directly. It
    /// raises property changes only when the count differs, so 4 before and 4 after gives a Reset
    /// with no Count change.
    /// </summary>
    protected override void CheckCountChanged()
    {
        RaiseCollectionChanged(CollectionResetEventArgs, default, default);
        if (Count != lastCount)
        {
            RaisePropertiesChanged();
        }
    }

    static CollectionWrapper()
    {
        // Evaluated once per TCollection; it is true when TCollection implements IList or
        // IList<T>.
        requireIndexChangeProperty = typeof(TCollection).IsAssignableTo(typeof(IList)) || typeof(TCollection).IsAssignableTo(typeof(IList<T>));
    }
}

public abstract class ListWrapper<T, TCollection> : CollectionWrapper<T, TCollection>, IList<T>, IReadOnlyList<T>, IList
    where TCollection : class, IList<T>, new()
{
    protected ListWrapper(TCollection collection) : base(collection)
    {
    }

    public int IndexOf(T item) => Items.IndexOf(item);

    public T this[int index]
    {
        get => Items[index];
        set
        {
            if (CanSetItem(index, value))
            {
                SetItemCore(index, value);
            }
        }
    }

    protected virtual bool CanSetItem(int index, T item)
    {
        if (!CheckWritable())
        {
            return false;
        }
        // The unsigned cast folds the negative check into one comparison: index -1 becomes
        // 4294967295, which is never below Count.
        if ((uint)index >= (uint)Items.Count)
        {
            Guard2.ThrowArgumentOutOfRange(null, null);
        }
        return true;
    }

    protected virtual bool SetItemCore(int index, T item)
    {
        // The old item is read through the indexer before it is overwritten, so the Replace event
        // can report it.
        var oldItem = this[index];
        Items[index] = item;
        MarkMutated();
        // Only the indexer change is raised, since a replace leaves Count unchanged.
        NotifyPropertyChanged(IndexerEventArgs, NotifyFlags.None);
        NotifySetItem(NotifyCollectionChangedAction.Replace, oldItem, item, index);
        return true;
    }

    public void Insert(int index, T item)
    {
        if (CanInsertItem(index, item))
        {
            InsertCore(index, item);
        }
    }

    protected virtual bool CanInsertItem(int index, T item)
    {
        if (!CheckWritable())
        {
            return false;
        }
        // Insert accepts index == Count, which appends; for 3 items the valid indexes are 0
        // through 3.
        if ((uint)index > (uint)Items.Count)
        {
            Guard2.ThrowArgumentOutOfRange(null, null);
        }
        return true;
    }

    protected virtual bool InsertCore(int index, T item)
    {
        Items.Insert(index, item);
        MarkMutated();
        NotifyPropertiesChanged();
        NotifyItemIndexed(NotifyCollectionChangedAction.Add, item, index);
        return true;
    }

    protected override bool RemoveCore(T item)
    {
        // Removal by value goes through RemoveAtCore so the Remove event carries the item's index;
        // only the first match is removed.
        var index = Items.IndexOf(item);
        if (index < 0) return false;
        return RemoveAtCore(index);
    }

    public void RemoveAt(int index)
    {
        if (CanRemoveAt(index)) RemoveAtCore(index);
    }

    protected virtual bool CanRemoveAt(int index)
    {
        // On an empty list RemoveAt returns silently before the bounds check, so RemoveAt(0) on an
        // empty list does not throw.
        if (Items.Count <= 0 || !CheckWritable()) return false;
        if ((uint)index >= (uint)Items.Count)
        {
            Guard2.ThrowArgumentOutOfRange(null, null);
        }
        return true;
    }

    protected virtual bool RemoveAtCore(int index)
    {
        // Captured before removal, because that slot holds a different item afterwards.
        var oldItem = this[index];
        Items.RemoveAt(index);
        MarkMutated();
        NotifyPropertiesChanged();
        NotifyItemIndexed(NotifyCollectionChangedAction.Remove, oldItem, index);
        return true;
    }

    /// <summary>
    /// Values that are neither null nor T make Contains return false and IndexOf return -1, instead
    /// of throwing a cast exception.
    /// </summary>
    bool IList.Contains(object? value) => ComparisonHelpers.IsNullOrType<T>(value) && Contains((T)value!);
    int IList.IndexOf(object? value) => ComparisonHelpers.IsNullOrType<T>(value) ? IndexOf((T)value!) : -1;
    bool IList.IsReadOnly => Items.IsReadOnly;
    /// <summary>
    /// An inner IList reports its own fixed-size flag; any other collection counts as fixed size
    /// only when it is read-only.
    /// </summary>
    bool IList.IsFixedSize => Items is IList list ? list.IsFixedSize : Items.IsReadOnly;
    object? IList.this[int index]
    {
        get => Items[index];
        set
        {
            // The value is checked by Guard2.ThrowIfNullable before the cast, then goes through
            // the typed indexer and its CanSetItem check.
            Guard2.ThrowIfNullable<T>(value);
            this[index] = (T)value!;
        }
    }
    int IList.Add(object? value)
    {
        Guard2.ThrowIfNullable<T>(value);
        var item = (T)value!;
        if (CanAdd(item)) AddCore(item);
        // Returns Count - 1, the position an appended item occupies.
        return Count - 1;
    }

    void IList.Insert(int index, object? value)
    {
        Guard2.ThrowIfNullable<T>(value);
        var item = (T)value!;
        if (CanInsertItem(index, item)) InsertCore(index, item);
    }
    void IList.Remove(object? value)
    {
        // Values of the wrong type are ignored here instead of raising an error.
        if (ComparisonHelpers.IsNullOrType<T>(value))
        {
            var item = (T)value!;
            if (CanRemove(item)) RemoveCore(item);
        }
    }
    void IList.Clear()
    {
        if (CanClear()) ClearCore();
    }
}
