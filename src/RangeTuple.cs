/// <summary>
/// Пара границ диапазона в порядке их задания.
/// </summary>
public readonly struct RangeTuple<T>
{
    public RangeTuple(T first, T second)
    {
        First = first;
        Second = second;
    }

    public T First { get; }

    public T Second { get; }
}
