/// <summary>Marks a type that keeps a changed flag.</summary>
public interface IChangeFlag
{
}

/// <summary>Marks a type whose state can be switched on and off.</summary>
public interface IToggleable
{
}

/// <summary>An object whose change notifications can be suspended.</summary>
public interface ISuspendableNotifier
{
    bool IsSuspended { get; }
}

/// <summary>Marks a source of change notifications.</summary>
public interface INotifyChangeSource
{
}

/// <summary>Marks a type that can be bound to a value of <typeparamref name="T"/>.</summary>
public interface IValueBinding<T>
{
}

/// <summary>Marks a type that gives access to a value of <typeparamref name="T"/>.</summary>
public interface IValueAccess<T>
{
}

/// <summary>Marks a type that handles values in a context.</summary>
public interface IContextHandler
{
}

/// <summary>What input a handler takes.</summary>
public interface IInputPolicy
{
    bool AllowNullInput { get; }
}

/// <summary>Validates a value, giving a <typeparamref name="TResult"/>.</summary>
public interface IValidator<in T, out TResult>
{
    TResult Validate(T value);
}

/// <summary>Marks a type that can be validated.</summary>
public interface IValidatable3
{
}
