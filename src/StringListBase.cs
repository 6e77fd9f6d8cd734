/// <summary>
/// Основа неизменяемого списка строковых значений.
/// </summary>
public abstract class StringListBase<T> : ReadOnlyItems<T>
{
    protected StringListBase(T[] items) : base(items ?? [])
    {
    }
}
