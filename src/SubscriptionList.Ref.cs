using System;
using System.Collections;

public partial interface ISubscriptionList<T>
{
    /// <summary>The first subscription of the ring the list holds, null while nobody is subscribed.</summary>
    ref Subscription<T>? SubscriptionsRef { get; }

    IEnumerator IEnumerable.GetEnumerator()
        => ((IEnumerable?)SubscriptionsRef)?.GetEnumerator() ?? Array.Empty<Subscription<T>>().GetEnumerator();
}

public sealed partial class Subscription<T>
{
    /// <summary>The list the subscription is in, null once detached.</summary>
    private ISubscriptionList<T>? list;
}
