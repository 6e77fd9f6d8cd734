/*
 * Subscription nodes tie observers into a subject's list and unlink themselves on Dispose.
 */
using System;
using System.Collections;
using System.Threading;

public partial interface ISubscriptionList<T> : IObservable<T>, IEnumerable, IComposable, IContextHandler, IRange<Subscription<T>>
{
    Subscription<T> IRange<Subscription<T>>.Beginning => SubscriptionsRef;
}

public sealed partial class Subscription<T> : ModelBase2<Subscription<T>, R3.Observer<T>>, IBoundsProvider, IDisposable
{
    public Subscription(ISubscriptionList<T> list, R3.Observer<T> observer)
       : base(observer, ref list.SubscriptionsRef)
    {
        this.list = list;
    }

    public R3.Observer<T> Observer => Value;

    internal void DetachSubscriptionList(out ISubscriptionList<T>? list)
    {
        // Interlocked.Exchange makes detaching happen only once: a second Dispose, or one after
        // SubjectBase.DetachAll, finds null and returns.
        list = Interlocked.Exchange(ref this.list, null);
    }

    public void Dispose()
    {
        DetachSubscriptionList(out var reference);
        if (reference == null) return;
        // Splicing runs under a lock on the list object, the same object SubjectBase locks as
        // lock(this).
        lock (reference)
        {
            Splice(ref reference.SubscriptionsRef, true);
        }
    }
}
