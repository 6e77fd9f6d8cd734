using System;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;

public static class SyncContextHelpers {
    /// <param name="address">The address of the number to increment.</param>
    /// <returns>The incremented value of <paramref name="address"/>.</returns>
    /// <seealso cref="Interlocked.Increment(ref int)"/>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static int IncrementCounter(ref int address) {
        return Interlocked.Increment(ref address);
    }

    /// <summary>
    /// Invokes the specified <paramref name="action"/> callback synchronously in the specified <paramref name="synchronizationContext"/>.
    /// </summary>
    public static void SendToContext(this SynchronizationContext synchronizationContext, Action action) {
        synchronizationContext.Send(static action => ((Action)action).Invoke(), action);
    }

    /// <summary>
    /// Invokes the specified <paramref name="action"/> callback asynchronously in the specified <paramref name="synchronizationContext"/>.
    /// </summary>
    public static Task PostToContext(this SynchronizationContext synchronizationContext, Action action) {
        TaskCompletionSource<object> task = TaskHelpers.CreateCompletionSource<object>();

        synchronizationContext.Post(action => {
            try {
                ((Action)action).Invoke();
                task.TrySetResult(null);
            } catch (Exception ex) {
                task.TrySetException(ex);
            }
        }, action);

        return task.Task;
    }
}
