using System.Collections.ObjectModel;

/// <summary>
/// Неизменяемый список из заданных элементов.
/// </summary>
public class ReadOnlyItems<T> : ReadOnlyCollection<T>
{
    public ReadOnlyItems(params T[] items) : base(items)
    {
    }
}

/// <summary>
/// Неизменяемый список из одного элемента.
/// </summary>
public sealed class SingleList<T> : ReadOnlyItems<T>
{
    public SingleList(T item) : base(item)
    {
    }
}
