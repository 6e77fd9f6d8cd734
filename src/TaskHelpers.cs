using System.Runtime.CompilerServices;
using System.Threading.Tasks;

public static class TaskHelpers {
    /// <param name="task">The <seealso cref="Task"/>.</param>
    /// <returns>An awaitable wrapper of <paramref name="task"/>, an instance of <seealso cref="TaskAwaitable"/>.</returns>
    public static TaskAwaitable WrapTask(this Task task) {
        return new(task);
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static Task<T> ToTask<T>(T value) {
        return Task.FromResult(value);
    }

    public static T WaitForResult<T>(Task<T> task) {
        return task.GetAwaiter().GetResult();
    }

    /// <summary>
    /// Creates a completion source whose continuations run asynchronously.
    /// </summary>
    public static TaskCompletionSource<T> CreateCompletionSource<T>() {
        return new TaskCompletionSource<T>(TaskCreationOptions.RunContinuationsAsynchronously);
    }
}
