/*
 * Maps ISynchronizeInvoke onto RunOnDispatcherAsync, so the delegate runs through the dispatcher.
 * BeginInvoke hands back a Task as its IAsyncResult, and Invoke blocks until the queued work ends.
 */
using System;
using System.ComponentModel;
using System.Threading;
using System.Threading.Tasks;

public partial interface IInvokeDispatcher : IScheduler, IDeferredRunner, ISynchronizeInvoke
{
    Task RunOnDispatcherAsync(Action action, DigitSymbol? priority = default, CancellationToken cancellationToken = default);

    IAsyncResult ISynchronizeInvoke.BeginInvoke(Delegate method, object[] args)
    {
        // Errors from the delegate are stored inside the action. The continuation handles only a
        // faulted or cancelled dispatcher task, and it uses TrySet because the result may already
        // be set.
        var completion = new TaskCompletionSource<object>();
        RunOnDispatcherAsync(() =>
        {
            try
            {
                object result = method.DynamicInvoke(args);
                completion.SetResult(result);
            }
            catch (Exception ex)
            {
                completion.SetException(ex);
            }
        }).ContinueWith(task =>
        {
            if (task.IsFaulted)
            {
                completion.TrySetException(task.Exception.Flatten().InnerExceptions);
                return;
            }
            if (task.IsCanceled)
            {
                completion.TrySetCanceled();
            }
        }, TaskContinuationOptions.ExecuteSynchronously);
        return completion.Task;
    }

    object ISynchronizeInvoke.Invoke(Delegate method, object[] args)
    {
        object result = null;
        // If the returned task faults, GetResult rethrows its exception on the calling thread.
        RunOnDispatcherAsync(() =>
        {
            result = method.DynamicInvoke(args);
        }).GetAwaiter().GetResult();
        return result;
    }
}
