/// <summary>
/// Значение, сравнимое с другим значением типа <typeparamref name="T"/>.
/// </summary>
public interface IComparableValue<T> where T : allows ref struct
{
}

/// <summary>
/// Значение, равенство которого определяется значением типа <typeparamref name="T"/>.
/// </summary>
public interface IEquatableValue<T> where T : allows ref struct
{
}

/// <summary>
/// Значение, сравниваемое на равенство с <typeparamref name="T"/>.
/// </summary>
public interface IEquatableTo<T>
{
}

public interface IComparable2<T>
{
}

public interface IEquatable2<T>
{
}

/// <summary>
/// Значение, сравнимое по ключу.
/// </summary>
public interface IComparableKey<T>
{
}

/// <summary>
/// Значение, создаваемое из кортежа <typeparamref name="TTuple"/>.
/// </summary>
public interface IFromTuple<TTuple, TSelf>
{
}

/// <summary>
/// Доступ к двум элементам значения.
/// </summary>
public interface IPairAccessor<TSelf, T>
{
}

/// <summary>
/// Доступ к составляющим значения.
/// </summary>
public interface IComponentAccess<TSelf, T>
{
}

/// <summary>
/// Значение, которое можно кэшировать.
/// </summary>
public interface ICacheable
{
}

/// <summary>
/// Значение, несущее метаданные.
/// </summary>
public interface IMetadataHolder
{
}

/// <summary>
/// Источник, работающий асинхронно.
/// </summary>
public interface IAsyncSource
{
}
