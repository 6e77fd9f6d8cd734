/// <summary>
/// IHasDispatcher defaults to the shared bus. Raise publishes the object through Dispatcher, and
/// Publish registers it as a receiver via Notify unless Dispatcher is null.
/// </summary>
public interface IHasDispatcher
{
    MessageBus? Dispatcher => MessageBus.Default;
}

public partial interface IRaisable
{
    void Raise() => Dispatcher?.PublishCore(this);
}

public interface IPublishable<in T0> : IMessageReceiver<T0>, IConsumer<T0> where T0 : class
{
    void Publish()
    {
        var bus = Dispatcher;
        if (bus is null)
        {
            return;
        }

        BusExtensions.Notify<T0, Unit>(bus, this, default);
    }
}
