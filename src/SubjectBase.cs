/*
 * Keeps a current value and a linked list of subscriptions, and fans values, errors and completion
 * out to them. State lives in the options bit field: the constructor keeps only the bits in the
 * 0b1111_1000 mask, and SetState keeps those same bits while replacing the rest. Notifications
 * walk from the list head to the head's Previous node. Completion detaches the list under
 * lock(this) and notifies the detached nodes after releasing the lock. SubscribeCore may emit the
 * current value first, then rechecks completion under the lock before creating a Subscription.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using R3;

/// <summary>
/// Subject has current state.
/// </summary>
public abstract partial class SubjectBase<T> : ObservableBase<T>, ISubscriptionList<T>, IEquatableValue<T>
{
    protected SubjectBase(T initialValue, SubjectCreationOptions creationOptions = SubjectCreationOptions.Default)
    {
        options = creationOptions & (SubjectCreationOptions)0b1111_1000;
        currentValue = initialValue;
    }

    protected bool TrySetValue(T value)
    {
        // Equal values are dropped only when IsDefaultComparer is set. In that case nothing is
        // stored or published and false is returned, so BehaviorSubject skips OnValueChanged.
        if ((options & SubjectCreationOptions.IsDefaultComparer) != 0 && AreEqual(currentValue, value))
        {
            return false;
        }

        currentValue = value;
        PublishNext(value);
        return true;
    }

    protected virtual bool AreEqual(T first, T second)
    {
        // Values with different nullness are unequal; two nulls are equal without the comparer
        // being called.
        return ComparisonHelpers.SameNullness(first, second)
            && (first == null || EqualityComparer<T>.Default.Equals(first, second));
    }

    ref Subscription<T>? ISubscriptionList<T>.SubscriptionsRef => ref subscriptions;

    public bool HasNoObservers => Volatile.Read(ref subscriptions) == null;

    protected bool IsCompleted
    {
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        get => (options & SubjectCreationOptions.IsCompleted) != 0;
    }

    protected Result? CompletionResult
    {
        get
        {
            if ((options & (SubjectCreationOptions.IsFailure | SubjectCreationOptions.IsCompleted)) == (SubjectCreationOptions.IsFailure | SubjectCreationOptions.IsCompleted))
                return Result.Failure(CreateFailureException());
            if ((options & SubjectCreationOptions.IsCompleted) == SubjectCreationOptions.IsCompleted)
                return Result.Success;
            return null;
        }
    }

    protected virtual Exception CreateFailureException() => new Exception();

    protected bool IsDisposed
    {
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        get => (options & SubjectCreationOptions.IsDisposed) == SubjectCreationOptions.IsDisposed;
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    protected void SetState(SubjectCreationOptions value)
    {
        options = (options & (SubjectCreationOptions)0b1111_1000) | value;
    }

    public bool IsActive
    {
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        get => (options & (SubjectCreationOptions.IsCompleted | SubjectCreationOptions.IsFailure | SubjectCreationOptions.IsDisposed)) == 0;
    }

    protected virtual void OnFirstSubscribe()
    {
    }

    protected virtual void OnSubscriptionsCleared()
    {
    }

    // push value to current observers.
    private void PublishNext(T value)
    {
        ThrowIfDisposed();
        if (IsCompleted)
            return;

        var node = Volatile.Read(ref subscriptions);
        // The head's Previous is treated as the last node, so the loop ends on that node as well
        // as on null.
        var last = node?.Previous;
        for (; node != null; node = node.Next)
        {
            node.Observer.OnNext(value);
            if (node == last)
                return;
        }
    }

    /// <summary>Report error event to all observer</summary>
    protected void PublishError(Exception error)
    {
        ThrowIfDisposed();
        if (IsCompleted)
            return;

        // With ReportCompleteWhenReceiveError, an error ends the subject as a failed completion;
        // otherwise each observer gets OnErrorResume and the subject keeps its subscriptions.
        if ((options & SubjectCreationOptions.ReportCompleteWhenReceiveError) != 0)
        {
            CompleteCore(Result.Failure(error));
            return;
        }

        var node = Volatile.Read(ref subscriptions);
        var last = node?.Previous;
        for (; node != null; node = node.Next)
        {
            node.Observer.OnErrorResume(error);
            if (node == last)
                return;
        }
    }

    protected void Complete(Result result)
    {
        ThrowIfDisposed();
        if (IsCompleted)
            return;

        CompleteCore(result);
    }

    void CompleteCore(Result result)
    {
        Subscription<T>? removed = null;
        lock (this)
        {
            // Rechecked under the lock because the subject may have completed or been disposed
            // since the caller's IsCompleted check. A disposed subject throws, and an already
            // completed one just returns.
            if (!IsActive)
            {
                ThrowIfDisposed();
                return;
            }

            SetState(result.IsSuccess
                ? SubjectCreationOptions.IsCompleted
                : SubjectCreationOptions.IsCompleted | SubjectCreationOptions.IsFailure);
            // Observers are detached inside the lock but notified after it, so completion handlers
            // run without this lock held.
            removed = DetachAll();
        }

        var node = removed;
        var last = node?.Previous;
        for (; node != null; node = node.Next)
        {
            node.Observer.OnCompleted(result);
            if (node == last)
                return;
        }
    }

    protected virtual void OnSubscribed(Observer<T> observer, bool isFirst)
    {
    }

    public sealed override IDisposable Subscribe(IObserver<T> observer)
    {
        var r3Observer = observer as Observer<T>;
        if (r3Observer == null)
        {
            // An IObserver that is not an Observer<T> is wrapped with ToObserver before
            // subscribing.
            return SubscribeCore(observer.ToObserver());
        }
        return SubscribeCore(r3Observer);
    }

    protected override IDisposable SubscribeCore(Observer<T> observer)
    {
        Subscription<T>? itself = null;
        Result? result;
        var subscribeFromCompleted = false;
        bool includeCurrent;
        lock (this)
        {
            ThrowIfDisposed();
            subscribeFromCompleted = subscriptions == null;

            // Subscribing an observer that is already in the list returns its existing
            // subscription instead of adding it twice.
            itself = subscriptions?.FirstOrDefault(ⲍ => ⲍ.Observer == observer);
            if (itself != null)
            {
                return itself;
            }

            result = CompletionResult;
            // OnFirstSubscribe runs only when the list was empty and the subject has not
            // completed.
            if (!result.HasValue & subscribeFromCompleted)
            {
                OnFirstSubscribe();
            }
        }

        includeCurrent = (options & SubjectCreationOptions.IncludeSubscriberCurrentValue) != 0;

        // A completed subject answers at once. The current value is replayed only on successful
        // completion with IncludeSubscriberCurrentValue set, then OnCompleted is sent and an empty
        // disposable is returned.
        if (result.HasValue)
        {
            if (includeCurrent && result.Value.IsSuccess)
            {
                observer.OnNext(currentValue);
            }

            observer.OnCompleted(result.Value);
            return DisposableFactory.Empty();
        }

        if (includeCurrent)
        {
            // Emitted outside the lock, so the subject may complete meanwhile; the locked section
            // below checks for that before creating the subscription.
            observer.OnNext(currentValue);
        }

        lock (this)
        {
            ThrowIfDisposed();

            // check dispose and completed when emit current value.
            result = CompletionResult;
            if (result.HasValue)
            {
                observer.OnCompleted(result.Value);
                return DisposableFactory.Empty();
            }

            // The Subscription constructor receives SubscriptionsRef by reference; no other line
            // in this method touches the list.
            itself = new Subscription<T>(this, observer);
        }

        // Runs outside the lock; isFirst is true when the list was empty at the first check.
        OnSubscribed(observer, subscribeFromCompleted);
        return itself;
    }

    /// <summary>Return value is all removed.</summary>
    Subscription<T>? DetachAll()
    {
        // The head is swapped to null atomically, so later publishes see no observers. Each
        // detached node then has its list reference cleared, which makes a later Dispose on it
        // return early.
        var old = Interlocked.Exchange(ref subscriptions, null);

        var node = old;
        var last = node?.Previous;
        for (; node != null; node = node.Next)
        {
            node.DetachSubscriptionList(out _);
            if (node == last)
                break;
        }

        OnSubscriptionsCleared();
        return old;
    }

    protected void CompleteAll(Result? result, bool dispose)
    {
        Subscription<T>? removed = null;
        lock (this)
        {
            if (IsDisposed) return;

            var detached = DetachAll();
            // Observers are notified only when a result is given or CompleteOnDispose is set, and
            // only if the subject had not already completed; otherwise they are detached without a
            // completion call.
            if (result.HasValue || (options & SubjectCreationOptions.CompleteOnDispose) != 0)
            {
                if (!IsCompleted)
                {
                    removed = detached;
                }
            }

            if (dispose)
            {
                SetState(SubjectCreationOptions.IsDisposed);
            }
        }

        var node = removed;
        var last = node?.Previous;
        while (node != null)
        {
            // A null result is reported as Result.Success.
            node.Observer.OnCompleted(result.HasValue ? result.GetValueOrDefault() : Result.Success);
            if (node == last)
                break;
            node = node.Next;
        }
    }

    protected void ThrowIfDisposed()
    {
        ObjectDisposedException.ThrowIf(IsDisposed, this);
    }

    public override string? ToString() => currentValue?.ToString();
}
