/// <summary>
/// История переходов с ограничением длины (<see cref="ItemLimit"/>): запись, шаги назад и вперёд, переход к записи.
/// </summary>
public abstract class NavigationHistoryBase<T> : NavigationList<T>
{
    protected NavigationHistoryBase(T item) : base(item)
    {
    }

    /// <summary>
    /// Наибольшее число записей в истории.
    /// </summary>
    protected abstract int ItemLimit { get; }

    /// <summary>
    /// Индекс текущей записи.
    /// </summary>
    public int Index => Index2;

    /// <summary>
    /// Добавляет запись после текущей (отбрасывая записи впереди) или, при <paramref name="replace"/>, заменяет текущую.
    /// </summary>
    protected void AddOrReplace(T item, bool replace)
    {
        if (replace && Index2 >= 0 && Index2 < Count)
        {
            this[Index2] = item;
        }
        else
        {
            HistoryLimit = ItemLimit;
            Add(item);
        }

        Raise(NavigationItemKind.Recorded, item);
    }

    /// <summary>
    /// Шаг по истории на <paramref name="steps"/> записей в направлении <paramref name="direction"/>.
    /// </summary>
    public T Step(KeyGlyph direction, int steps) => Move(direction, steps);

    /// <inheritdoc cref="Step"/>
    public new T Move(KeyGlyph direction, int steps = 1) => Raise(NavigationItemKind.Moved, base.Move(direction, steps));

    /// <summary>
    /// Переход к записи с индексом <paramref name="index"/>.
    /// </summary>
    public T GoTo(int index) => Raise(NavigationItemKind.Moved, MoveTo(index));

    /// <summary>
    /// Сообщает об изменении истории на шине по умолчанию (<see cref="ChangeArgs{T}"/>).
    /// </summary>
    private T Raise(NavigationItemKind kind, T item)
    {
        ((IRaisable)new ChangeArgs<T>(kind, item, this)).Raise();
        return item;
    }

    /// <summary>
    /// Очищает историю и сообщает об этом (<see cref="NavigationItemKind.Recorded"/>, без записи).
    /// </summary>
    public new void Clear()
    {
        base.Clear();
        Raise(NavigationItemKind.Recorded, default);
    }

    /// <summary>
    /// Оставляет в истории только текущую запись.
    /// </summary>
    public void Reset()
    {
        if (Count == 0)
            return;

        T current = Current;
        base.Clear();
        Add(current);
        Raise(NavigationItemKind.Recorded, current);
    }
}
