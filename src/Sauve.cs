/*
 * Helpers for running work through a dispatcher. A synchronizer runs Invoke and Schedule inline, a
 * ref struct takes a Mutex in its constructor and frees it in Release, and a base class's Invoke
 * runs an action inline unless the current dispatcher requires marshalling.
 */
#nullable enable

using System;
using System.Text.Json.Serialization;
using System.Threading;
using System.Threading.Tasks;

/// <summary>
/// Represents a synchronizer that runs every action immediately on the calling thread.
/// </summary>
public sealed class ImmediateSynchronizer : IInvokeDispatcher
{
    private static readonly ImmediateSynchronizer instance = new();

    public static IInvokeDispatcher Instance => instance;

    public bool InvokeRequired => false;

    public void Invoke(Action action, DigitSymbol? priority = default, CancellationToken cancellationToken = default) => action();

    public void Schedule(Action action, DigitSymbol? priority = default) => action();

    /// <summary>
    /// This does not run inline: the action is queued to the thread pool through Task.Run.
    /// </summary>
    public Task RunOnDispatcherAsync(Action action, DigitSymbol? priority = default, CancellationToken cancellationToken = default) => Task.Run(action, cancellationToken);
}

public ref struct MutexLock
{
    private readonly Mutex mutex;

    public MutexLock(Mutex mutex, TimeSpan timeout = default)
    {
        this.mutex = mutex;
        // A positive timeout bounds the wait, while zero or a negative value waits without limit.
        if (!(timeout.Ticks > 0L ? mutex.WaitOne(timeout) : mutex.WaitOne()))
        {
            throw new TimeoutException(timeout, null, null, null);
        }
    }

    public void Release()
    {
        // Mutex ownership is per thread, so Release must run on the thread that acquired it.
        mutex.ReleaseMutex();
    }
}

public abstract class DispatcherBase : IDeferredRunner
{
    public static IInvokeDispatcher DefaultDispatcher { get; set; }

    [JsonIgnore]
    protected virtual IInvokeDispatcher CurrentDispatcher => DefaultDispatcher;

    public void Invoke(Action action, DigitSymbol? priority = default, CancellationToken cancellationToken = default)
    {
        IInvokeDispatcher dispatcher = CurrentDispatcher;
        // A null dispatcher, or one that does not require invoking, runs the action synchronously
        // here.
        if (dispatcher is null || !dispatcher.InvokeRequired)
        {
            action();
            return;
        }

        dispatcher.Invoke(action, priority, cancellationToken);
    }
}
