using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

/// <summary>
/// The change plumbing of the view models built on <see cref="BaseService"/>: setters that tell their changes,
/// batched change notices, defaults, and actions put off while a <see cref="DeferRefresh"/> scope is open.
/// </summary>
public abstract partial class BaseService
{
    private int deferLevel;

    /// <summary>The actions put off while a deferral is open (each once); none when the model defers nothing.</summary>
    protected virtual UniqueQueue<Action> ActionQueue => null;

    /// <summary>Puts the model's values back to their defaults.</summary>
    protected virtual void setDefaultValues()
    {
    }

    /// <summary>Opens a scope in which <see cref="Defer"/> queues actions; they run once, when the last scope closes.</summary>
    public IDisposable DeferRefresh()
    {
        deferLevel++;
        return R3.Disposable.Create(EndDefer);
    }

    private void EndDefer()
    {
        if (--deferLevel > 0 || ActionQueue is not { } queue)
            return;
        while (queue.TryDequeue(out var action))
            action();
    }

    /// <summary>Queues <paramref name="action"/> when a deferral is open; false when it is to run now.</summary>
    protected bool Defer(Action action)
    {
        if (deferLevel == 0 || ActionQueue is not { } queue)
            return false;
        queue.TryEnqueue(action);
        return true;
    }

    protected new bool SetProperty<T>(ref T field, T value, [CallerMemberName] string propertyName = null)
        => base.SetProperty(ref field, value, propertyName);

    /// <summary>Sets a reference held by the model; tells the change when it is another object.</summary>
    protected bool SetPropertyValue<T>(ref T field, T value, [CallerMemberName] string propertyName = null) where T : class
    {
        if (ReferenceEquals(field, value))
            return false;
        field = value;
        OnPropertyChanged(propertyName);
        return true;
    }

    protected bool SetPropertyRef<T>(ref T field, ref T value, [CallerMemberName] string propertyName = null) where T : struct
        => base.SetProperty(ref field, value, propertyName);

    protected void RaisePropertyChanged(string propertyName, NotifyFlags flags) => OnPropertyChanged(propertyName);

    protected void RaisePropertiesChanged(string[] propertyNames)
    {
        foreach (var name in propertyNames)
            OnPropertyChanged(name);
    }
}
