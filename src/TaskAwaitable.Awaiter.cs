using System;

public partial struct TaskAwaitable
{
    public partial struct TaskAwaiter
    {
        public bool IsCompleted => awaiter.IsCompleted;

        public void OnCompleted(Action continuation) => awaiter.OnCompleted(continuation);

        public void UnsafeOnCompleted(Action continuation) => awaiter.UnsafeOnCompleted(continuation);
    }
}
