/// <summary>Receives messages of <typeparamref name="T0"/> from the bus.</summary>
public interface IMessageReceiver<in T0> : IHasDispatcher where T0 : class
{
    void Receive(T0 value);
}

public partial interface IRaisable : IHasDispatcher
{
}

/// <summary>How <see cref="BusExtensions"/> subscribes a receiver on the default bus.</summary>
public static class BusReceivers
{
    /// <summary>Subscribes <paramref name="handler"/> to the messages of <typeparamref name="T0"/>.</summary>
    public static void SubscribeReceiver<T0, T1>(this DefaultMessageBus bus, IMessageReceiver<T0> handler, T1 message) where T0 : class
        => bus.Subscribe<IMessageReceiver<T0>, T0>(handler, static (receiver, value) => receiver.Receive(value));
}
