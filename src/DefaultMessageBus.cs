global using BindingTarget = MessageBus;

using System.Collections.Generic;

/// <summary>
/// The default message bus: a published message reaches every subscriber of its type or of one of its base types.
/// Subscribers are held weakly; a subscriber that is gone is dropped.
/// </summary>
public sealed class DefaultMessageBus : MessageBus
{
    private readonly record struct Subscription(WeakReference<object> Sender, HandlerBase Handler);

    private readonly Dictionary<Type, List<Subscription>> subscriptions = [];
    private readonly Lock gate = new();

    internal void Subscribe<TSender, TMessage>(TSender sender, ChangeHandler<TSender, TMessage> handler)
        where TSender : class
        where TMessage : class
    {
        lock (gate)
        {
            if (!subscriptions.TryGetValue(typeof(TMessage), out var list))
                subscriptions[typeof(TMessage)] = list = [];
            list.Add(new(new WeakReference<object>(sender), new HandlerBase.BoundHandler<TSender, TMessage>(handler)));
        }
    }

    /// <summary>Hands <paramref name="message"/> to the subscribers of <paramref name="type"/> and its base types; how many got it.</summary>
    internal int Publish(object message, Type type)
    {
        if (message is null || !type.IsInstanceOfType(message))
            return 0;
        var receivers = new List<(object Sender, HandlerBase Handler)>();
        lock (gate)
        {
            for (Type t = type; t is not null; t = t.BaseType)
            {
                if (!subscriptions.TryGetValue(t, out var list))
                    continue;
                list.RemoveAll(s => !s.Sender.TryGetTarget(out _));
                foreach (var s in list)
                {
                    if (s.Sender.TryGetTarget(out object sender))
                        receivers.Add((sender, s.Handler));
                }
            }
        }
        foreach (var (sender, handler) in receivers)
            handler.Invoke(sender, message);
        return receivers.Count;
    }
}

/// <summary>What a <see cref="BusExtensions"/> call asks of the bus.</summary>
public static class MessageBusExtensions
{
    private static DefaultMessageBus Bus(MessageBus bus) => (DefaultMessageBus)bus;

    /// <summary>Sends <paramref name="message"/> to the subscribers of <typeparamref name="T0"/>; whether any got it.</summary>
    public static bool SendCore<T0, T1>(this MessageBus bus, object message, T1 payload) where T0 : class
        => Bus(bus).Publish(message, typeof(T0)) != 0;

    /// <summary>Subscribes <paramref name="sender"/> with <paramref name="handler"/> to the messages of <typeparamref name="TMessage"/>.</summary>
    public static void SubscribeCore<TSender, TMessage, TPayload>(this MessageBus bus, TSender sender, TPayload payload, ChangeHandler<TSender, TMessage> handler)
        where TSender : class
        where TMessage : class
        => Bus(bus).Subscribe(sender, handler);

    /// <summary>Publishes <paramref name="message"/> and gives it back (subscribers may have filled it in).</summary>
    public static T0 RequestCore<T0, T1>(this MessageBus bus, T0 message, T1 payload) where T0 : class
    {
        Bus(bus).Publish(message, message.GetType());
        return message;
    }

    /// <summary>Publishes <paramref name="message"/> to the subscribers of its type.</summary>
    public static void PublishCore(this MessageBus bus, object message)
        => Bus(bus).Publish(message, message.GetType());
}
