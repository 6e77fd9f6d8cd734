/// <summary>
/// What a task dialog returned: the button the user chose and the value that came with it.
/// </summary>
public readonly struct TaskResult<T>
{
    public TaskResult(T value, MessageResult result)
    {
        Value = value;
        Result = result;
    }

    public TaskResult(MessageResult result, T value)
    {
        Value = value;
        Result = result;
    }

    public T Value { get; }

    public MessageResult Result { get; }
}
