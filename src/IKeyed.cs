/// <summary>
/// Значение, идентифицируемое ключом типа <typeparamref name="T"/>.
/// </summary>
public interface IKeyed<T>
{
}

/// <summary>
/// Элемент файловой системы, ключ которого — его полный путь.
/// </summary>
public interface IKeyed4 : IKeyed2<FsPath, PlaceholderSpan>
{
}
