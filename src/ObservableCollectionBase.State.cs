using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Threading;

public abstract partial class ObservableCollectionBase
{
    protected static readonly NotifyCollectionChangedEventArgs CollectionResetEventArgs;
    protected static readonly PropertyChangedEventArgs IndexerEventArgs;
    protected static readonly PropertyChangedEventArgs CountEventArgs;
    protected static readonly PropertyChangedEventArgs PropertyChangedArgs3;
    protected static readonly PropertyChangedEventArgs PropertyChangedArgs4;
    protected static readonly PropertyChangedEventArgs PropertyChangedArgs5;
    protected static readonly PropertyChangedEventArgs PropertyChangedArgs6;
    protected static readonly PropertyChangedEventArgs PropertyChangedArgs7;
    protected static readonly PropertyChangedEventArgs PropertyChangedArgs8;
    protected static readonly PropertyChangedEventArgs PropertyChangedArgs9;
    protected static readonly PropertyChangedEventArgs PropertyChangedArgs10;
    protected static readonly PropertyChangedEventArgs PropertyChangedArgs11;
    protected static readonly PropertyChangedEventArgs PropertyChangedArgs12;
    protected static readonly PropertyChangedEventArgs PropertyChangedArgs13;

    /// <summary>How many collection-change notifications are being raised (see <see cref="CheckReentrancy"/>).</summary>
    private int notificationDepth;

    private MutationGuard mutationGuard;

    /// <summary>Whether the count was taken when the notifications were suspended.</summary>
    private bool countCaptured;

    /// <summary>While notifications are suspended, the collection tells no change; it tells one reset when resumed.</summary>
    protected bool suppressCollectionChanged => IsSuspended;

    protected override void OnSuspendChanged()
    {
        if (!countCaptured)
        {
            countCaptured = true;
            CaptureCount();
        }
    }

    protected override void OnIdle()
    {
        countCaptured = false;
        CheckCountChanged();
    }

    protected virtual void CaptureCount()
    {
    }

    protected virtual void CheckCountChanged()
    {
    }

    protected virtual void RaisePropertyChanged(PropertyChangedEventArgs eventArgs, DigitSymbol? priority = default, CancellationToken token = default, NotifyFlags flags = NotifyFlags.None)
    {
        var dispatcher = Dispatcher;
        if (dispatcher != null && dispatcher.InvokeRequired)
        {
            ((IDeferredRunner)dispatcher).Invoke(() => OnPropertyChanged(eventArgs.PropertyName, flags), priority, token);
            return;
        }

        OnPropertyChanged(eventArgs.PropertyName, flags);
    }

    protected void NotifyPropertyChanged(PropertyChangedEventArgs eventArgs, NotifyFlags flags)
    {
        if (suppressCollectionChanged) return;
        RaisePropertyChanged(eventArgs, default, default, flags);
    }

    /// <summary>
    /// Marks the changes of the collection with the thread that made them: the collection is locked for any other thread.
    /// </summary>
    private struct MutationGuard
    {
        private int threadId;

        public void Touch() => threadId = Environment.CurrentManagedThreadId;

        public readonly bool IsLocked => threadId != 0 && threadId != Environment.CurrentManagedThreadId;
    }
}

public abstract partial class CollectionWrapper<T, TCollection>
{
    private static readonly bool requireIndexChangeProperty;

    /// <summary>The count when the notifications were suspended.</summary>
    private int lastCount;

    /// <summary>A fixed view refuses every change.</summary>
    protected bool isFixedView;
}
