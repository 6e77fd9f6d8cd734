using System;
using System.Collections.Generic;

/// <summary>
/// Таблица из троек (ключ, пара, данные): двусторонняя связь ключа с парой и словарь данных по ключу.
/// Словари создаются фабриками наследника.
/// </summary>
public abstract class BaseMap<TKey, TValue, TData, TDataMap, TForward, TReverse>
    where TDataMap : IDictionary<TKey, TData>
    where TForward : IDictionary<TKey, TValue>
    where TReverse : IDictionary<TValue, TKey>
{
    protected BaseMap(
        Func<IEnumerable<KeyValuePair<TKey, TData>>, IEqualityComparer<TKey>, TDataMap> dataFactory,
        Func<IEnumerable<KeyValuePair<TKey, TValue>>, IEqualityComparer<TKey>, IEqualityComparer<TValue>, BidirectionalMap<TValue, TKey, TReverse, TForward>> mapFactory,
        IEnumerable<(TKey, TValue, TData)> entries, IEqualityComparer<TKey> keyComparer = null, IEqualityComparer<TValue> valueComparer = null)
    {
        var data = new List<KeyValuePair<TKey, TData>>();
        var pairs = new List<KeyValuePair<TKey, TValue>>();

        foreach ((TKey key, TValue value, TData item) in entries)
        {
            data.Add(new(key, item));
            pairs.Add(new(key, value));
        }

        Data = dataFactory(data, keyComparer);
        Map = mapFactory(pairs, keyComparer, valueComparer);
    }

    /// <summary>
    /// Данные по ключу.
    /// </summary>
    public TDataMap Data { get; }

    /// <summary>
    /// Связь пары с ключом в обе стороны.
    /// </summary>
    public BidirectionalMap<TValue, TKey, TReverse, TForward> Map { get; }
}
