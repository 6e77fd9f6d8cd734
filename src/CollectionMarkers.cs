/// <summary>
/// Коллекция, в которую можно добавлять элементы.
/// </summary>
public interface IAppendable<T>
{
}

/// <summary>
/// Курсор, который можно вернуть в начало.
/// </summary>
public interface IResettable<T>
{
}

/// <summary>
/// Значение, которое перечисляет элементы своим перечислителем.
/// </summary>
public interface IEnumeratorSource<T>
{
}

/// <summary>
/// Узел цепочки, у которого есть третий (следующий за парой) элемент.
/// </summary>
public interface IHasThird<T>
{
}

/// <summary>
/// Связанный узел: следующий узел цепочки — его значение (по нему цепочка перебирается).
/// </summary>
public interface ILinkNodeOps<T> : IValueHolder2<T>
{
    T Next { get; }

    T IValueHolder2<T>.Value => Next;
}

/// <summary>
/// Узел, который можно присоединить к цепочке.
/// </summary>
public interface IChainable<T>
{
}

/// <summary>
/// Узел, который можно отсоединить от цепочки.
/// </summary>
public interface IDetachable<T>
{
}

/// <summary>
/// Связанный узел цепочки (<see cref="LinkedNode{T0}"/>).
/// </summary>
public interface ILinkedNode<T>
{
}
