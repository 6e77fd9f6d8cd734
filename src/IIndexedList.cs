/// <summary>
/// Значение, которое служит ключом из частей <typeparamref name="TSpan"/> (см. <see cref="IKeyed2{TKey, TSpan}"/>).
/// </summary>
public interface ISegmentedKey<TKey, TSpan>
{
}

/// <summary>
/// Значение, состоящее из индексируемых частей <typeparamref name="TSpan"/>.
/// </summary>
public interface IIndexedList<TSelf, TSpan> : ISegmentedKey<TSelf, TSpan>
{
}
