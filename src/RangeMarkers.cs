/// <summary>
/// Последовательность, в которой можно искать элемент.
/// </summary>
public interface ISearchable<T>
{
}

/// <summary>
/// Последовательность, по которой можно перемещаться.
/// </summary>
public interface IMovable<T>
{
}

/// <summary>
/// Последовательность, которую можно читать.
/// </summary>
public interface IReadable<T>
{
}

/// <summary>
/// Набор элементов одного типа.
/// </summary>
public interface IElementList<T>
{
}

/// <summary>
/// Значение, составленное из частей.
/// </summary>
public interface IComposable
{
}

/// <summary>
/// Значение, которое адресуется указателем заданного типа.
/// </summary>
public interface IAddressable<T>
{
}

/// <summary>
/// Полоса значений (диапазон на оси).
/// </summary>
public interface IRangeBand
{
}
