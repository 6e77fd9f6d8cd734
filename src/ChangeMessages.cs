/// <summary>A state that changed, and the object it belongs to.</summary>
public class StateChange<T>(object source, T value)
{
    public object Source { get; } = source;

    public T Value { get; } = value;
}

/// <summary>A value that changed.</summary>
public class ValueChangedArgs<T>(object source, T value) : StateChange<T>(source, value)
{
}

/// <summary>A property of <typeparamref name="TSource"/> that changed, as published on the message bus.</summary>
public class ChangeMessage<TValue, TSource>(TSource source, string propertyName, TValue value, TValue oldValue)
    : ValueChangedArgs<TValue>(source, value)
{
    public string PropertyName { get; } = propertyName;

    public TValue OldValue { get; } = oldValue;
}

/// <summary>The property change message that <see cref="BusExtensions"/> publishes.</summary>
public sealed class PropertyChangeMessage<TValue, TSource>(TSource source, string propertyName, TValue value, TValue oldValue)
    : ChangeMessage<TValue, TSource>(source, propertyName, value, oldValue)
{
}
