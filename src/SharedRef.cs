/// <summary>
/// A reference to an object that several views share (ImageView's bitmap).
/// </summary>
public sealed class SharedRef<T> where T : class
{
    public SharedRef(T value)
    {
        Value = value;
    }

    public T Value { get; }
}
