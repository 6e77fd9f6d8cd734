/*
 * Awaitable wrapper around a Task. GetAwaiter creates a TaskAwaiter over the task's standard
 * awaiter, and GetResult forwards to it, so awaiting rethrows any exception the task ended with.
 */
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

public partial struct TaskAwaitable
{
    private readonly Task task;

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public TaskAwaitable(Task task)
    {
        this.task = task;
    }

    public partial struct TaskAwaiter : ICriticalNotifyCompletion
    {
        private readonly System.Runtime.CompilerServices.TaskAwaiter awaiter;

        public TaskAwaiter(Task task)
        {
            awaiter = task.GetAwaiter();
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void GetResult() => awaiter.GetResult();
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public TaskAwaiter GetAwaiter() => new(task);
}
