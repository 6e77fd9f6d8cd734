/*
 * Extension helpers that hand messages to a BindingTarget bus and couple property changes on
 * ChangeTrackedBase objects to bus requests. Send and Request forward to SendCore and RequestCore
 * with a Unit payload. Notify, Dispatch and DispatchTo register handlers, and the Dispatch pair
 * falls back to MessageBus.Default when no target is passed. TrySet and TryModify first apply the
 * change through the source object. A PropertyChangeMessage holding the new and old values goes to
 * RequestCore only after the source reports a change and the bus option yields a target.
 */
using System.Collections.Generic;

public static class BusExtensions
{
    public static bool Send<T0>(this BindingTarget target, object? message) where T0 : class
    {
        Guard2.ThrowIfAnyNull(target, message, null);
            
        return target.SendCore<T0, Unit>(message, default);
    }

    public static void Notify<T0, T1>(this BindingTarget target, IMessageReceiver<T0> handler, T1 message) where T0 : class
    {
        Guard2.ThrowIfAnyNull(target, handler, null);
        LazyException error = default;
        Guard2.ThrowIfNull(message, ref error, Strings.Lookup("缺少实例"));

        // A DefaultMessageBus registers the receiver through its own SubscribeReceiver. Any other
        // target gets SubscribeCore with a static lambda that captures nothing and calls Receive
        // on the handler.
        if (target is DefaultMessageBus bus)
        {
            bus.SubscribeReceiver<T0, T1>(handler, message);
            return;
        }

        target.SubscribeCore<IMessageReceiver<T0>, T0, T1>(handler, message, static (receiver, value) => receiver.Receive(value));
    }

    public static void Dispatch<T0, T1>(T0 sender, ChangeHandler<T0, T1> handler, BindingTarget? target = null) where T0 : class
        where T1 : class
    {
        // The subscription carries a default Unit message, and a null target means
        // MessageBus.Default.
        Guard2.ThrowIfAnyNull(sender, handler, null);
        (target ?? MessageBus.Default).SubscribeCore<T0, T1, Unit>(sender, default, handler);
    }

    public static void DispatchTo<T0, T1, T2>(T0 sender, T2 message, ChangeHandler<T0, T1> handler, BindingTarget? target = null) where T0 : class
        where T1 : class
    {
        Guard2.ThrowIfAnyNull(sender, handler, null);
        (target ?? MessageBus.Default).SubscribeCore<T0, T1, T2>(sender, message, handler);
    }

    public static T0 Request<T0>(this BindingTarget target, T0 message) where T0 : class
    {
        Guard2.ThrowIfAnyNull(target, message, null);

        return target.RequestCore<T0, Unit>(message, default);
    }

    public static bool TrySet<T0, T1>(this T0 source, ref T1 field, T1 value, Transformer<T1, string>? transformer = null, IEqualityComparer<T1>? comparer = null, NotifyFlags flags = default, string? propertyName = null, BindingOptions<BindingTarget> bus = default) where T0 : ChangeTrackedBase
        => TrySetWithNotify<T0, T1, Unit>(source, ref field, value, default, transformer, comparer, flags, propertyName, bus);

    public static bool TrySetWithNotify<T0, T1, T2>(this T0 source, ref T1 field, T1 value, T2 payload, Transformer<T1, string>? transformer = null, IEqualityComparer<T1>? comparer = null, NotifyFlags flags = default, string? propertyName = null, BindingOptions<BindingTarget> bus = default) where T0 : ChangeTrackedBase
    {
        // This is read before SetIfChanged overwrites the field, so the message carries the
        // previous value.
        var oldValue = field;
        var changed = SetIfChanged(source, ref field, value, comparer, out bool differs, transformer, flags, propertyName); 
        // Publishing needs three things: the set happened, the values differed or
        // NoticingNoVariance is set, and the bus option yields a target. A null target falls back
        // to MessageBus.Default.
        if (changed && (differs || 0 != (flags & NotifyFlags.NoticingNoVariance)) && bus.TryGetOrDefault(out var busTarget))
        {
            var change = new PropertyChangeMessage<T1, T0>(source, propertyName, value, oldValue);
            (busTarget ?? MessageBus.Default).RequestCore<PropertyChangeMessage<T1, T0>, T2>(change, payload);
        }

        return changed;
    }

    private static bool SetIfChanged<T0, T1>(this T0 source, ref T1 field, T1 value, IEqualityComparer<T1>? comparer, out bool differs, Transformer<T1, string>? transformer = null, NotifyFlags flags = default, string? propertyName = null) where T0 : ChangeTrackedBase
    {
        // Without AlwaysPublish, equal values skip the set: field 5 and value 5 give shouldSet
        // false, so SetAndNotify is never called and differs stays false. With AlwaysPublish both
        // start true, and SetAndNotify decides and overwrites differs.
        var shouldSet = differs = 0 == (flags & NotifyFlags.AlwaysPublish) ? !(comparer ?? EqualityComparer<T1>.Default).Equals(field, value) : true;
        return shouldSet && source.SetAndNotify(ref field, value, transformer, flags, propertyName, out differs);
    }

    public static bool TryModify<T0, T1>(this T0 source, T1 oldValue, T1 newValue, Transformer<T1, string>? transformer = null, BindingOptions<IEqualityComparer<T1>?> comparer = default, string? propertyName = null, BindingOptions<BindingTarget> bus = default) where T0 : ChangeTrackedBase
        => TryModifyWithNotify<T0, T1, Unit>(source, oldValue, newValue, default, transformer, comparer, propertyName, bus);

    public static bool TryModifyWithNotify<T0, T1, T2>(this T0 source, T1 oldValue, T1 newValue, T2 payload, Transformer<T1, string>? transformer = null, BindingOptions<IEqualityComparer<T1>?> comparer = default, string? propertyName = null, BindingOptions<BindingTarget> bus = default) where T0 : ChangeTrackedBase
    {
        // A suspended source rejects the change outright, so nothing is set or published.
        if (source.IsSuspended)
        {
            return false;
        }

        // When the comparer option yields a value, SetWithComparer applies the change with it;
        // otherwise NotifyIfValid does.
        var changed = comparer.TryGetOrDefault(out var equalityComparer)
            ? source.SetWithComparer(oldValue, newValue, equalityComparer, transformer, propertyName)
            : source.NotifyIfValid(oldValue, newValue, transformer, propertyName);
        // Unlike TrySetWithNotify, publishing here depends only on the change result and the bus
        // option, not on NotifyFlags.
        if (changed && bus.TryGetOrDefault(out var busTarget))
        {
            var change = new PropertyChangeMessage<T1, T0>(source, propertyName, newValue, oldValue);
            (busTarget ?? MessageBus.Default).RequestCore<PropertyChangeMessage<T1, T0>, T2>(change, payload);
        }

        return changed;
    }
}
