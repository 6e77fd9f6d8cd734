using System.Collections.Generic;

/// <summary>
/// Словарь в обе стороны: по ключу к значению (<see cref="Forward"/>) и по значению к ключу (<see cref="Reverse"/>).
/// </summary>
public abstract class BidirectionalMap<TKey, TValue, TForward, TReverse>
    where TForward : IDictionary<TKey, TValue>
    where TReverse : IDictionary<TValue, TKey>
{
    protected BidirectionalMap(TForward forward, TReverse reverse)
    {
        Forward = forward;
        Reverse = reverse;
    }

    public TForward Forward { get; }

    public TReverse Reverse { get; }
}

/// <summary>
/// Двусторонний словарь, построенный из пар «значение — ключ» (ключом становится второй элемент пары).
/// </summary>
public sealed class ReverseDictionary<TKey, TValue> : BidirectionalMap<TKey, TValue, Dictionary<TKey, TValue>, Dictionary<TValue, TKey>>
{
    public ReverseDictionary(IEnumerable<KeyValuePair<TValue, TKey>> pairs, IEqualityComparer<TKey> keyComparer = null,
        IEqualityComparer<TValue> valueComparer = null)
        : base(new Dictionary<TKey, TValue>(keyComparer), new Dictionary<TValue, TKey>(valueComparer))
    {
        foreach (KeyValuePair<TValue, TKey> pair in pairs)
        {
            Forward[pair.Value] = pair.Key;
            Reverse[pair.Key] = pair.Value;
        }
    }
}
