/*
 * Declares small contracts: setup, name and key checks with an out-parameter resolve, producers
 * and value sources covariant in T, removable sequences, and range add or remove returning an int.
 */
using System.Collections;
using System.Collections.Generic;

public interface IInitializable
{
    void Initialize();
}

public interface IValidator2
{
    bool IsValidName(string name);
    bool IsValidKey(string key);
    bool TryResolve(string key, Filter2 filter, out NamedValue value, bool strict);
}

public interface IProducer<out T>
{
    T Execute();
}

public interface IRemovableSequence<T> : IEnumerable<T>, IEnumerable
{
    bool Remove(T item, bool all);
}

public interface IValueHandler : IInputPolicy, IContextHandler
{
    bool CanHandle<T>(T value);
}

public interface IRangeList<T>
{
    int AddRange(IEnumerable<T> items);
    /// <summary>
    /// The all = false default binds from the caller's static type, so a call made through a class
    /// may use that class's own default instead.
    /// </summary>
    int RemoveRange(IEnumerable<T> items, bool all = false);
}

public interface IEventFilter : IAsyncSource
{
    bool Matches(Binding2 binding, object sender, object args);
}

public interface IValueSource3<out T>
{
    T Value { get; }
}
