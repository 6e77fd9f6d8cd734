/*
 * Dictionary variants that can supply a value for a key that is missing. DefaultValueDictionary
 * and its string-keyed subclasses store a factory result when a missing key is read through their
 * indexer. DictionaryWrapper instead wraps an inner IDictionary built with the resolved comparer,
 * forwards most calls to it, and fills missing keys on read. Writes through its indexer or either
 * Add overload are allowed only when the wrapper was made mutable. ConcurrentLookupDictionary
 * applies the same pattern to a ConcurrentDictionary.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;

public sealed class StandardDictionary<T1, T2>(
    Func<T1, T2> creator,
    IEqualityComparer<T1>? comparer = null,
    bool mutable = false)
    : DictionaryWrapper<T1, T2, Dictionary<T1, T2>>(x => new Dictionary<T1, T2>(x), creator, comparer, mutable);

public class StringKeyDictionary<T>(bool ignoreCase = false)
    : Dictionary<string, T>(ignoreCase ? StringComparer.OrdinalIgnoreCase : StringComparer.Ordinal);

public class DefaultValueDictionary<T1, T2> : Dictionary<T1, T2>
{
    private readonly Func<T1, T2> factory;

    public DefaultValueDictionary(IEqualityComparer<T1> comparer, Func<T1, T2>? creator = null) : base(comparer)
    {
        // With no creator, a missing key is stored with default(T2), for example null for
        // reference types or 0 for int.
        factory = creator ?? (static _ => default!);
    }

    public Func<T1, T2> Factory => factory;

    /// <summary>
    /// This hides the base indexer, so the read-and-store behaviour applies only when the
    /// dictionary is accessed through this type, not as a Dictionary or IDictionary. Writes still
    /// go through the base indexer.
    /// </summary>
    public new T2 this[T1 key]
    {
        get
        {
            if (TryGetValue(key, out var value))
            {
                return value;
            }

            // The factory result is stored before it is returned, so a later read of the same key
            // finds it and does not call the factory again.
            return base[key] = Factory(key);
        }
    }
}

public class OrdinalDictionary<T> : StringComparisonDictionary<T>
{
    public OrdinalDictionary() : base(StringComparison.Ordinal, null)
    {
    }

    public OrdinalDictionary(Func<string, T> creator) : base(StringComparison.Ordinal, creator)
    {
    }
}

/// <summary>
/// The StringComparison value is turned into the matching StringComparer, which sets how string
/// keys are compared.
/// </summary>
public class StringComparisonDictionary<T>(
    StringComparison comparer = StringComparison.Ordinal,
    Func<string, T>? creator = null)
    : DefaultValueDictionary<string, T>(StringComparer.FromComparison(comparer), creator)
{
    private readonly StringComparison comparer = comparer;
}

/// <summary>
/// Each missing key gets its own new T instance, so two different keys never share one object.
/// </summary>
public class OrdinalFactoryDictionary<T>() :
    OrdinalDictionary<T>(static _ => new T())
    where T : class, new();

public class OrdinalIgnoreCaseDictionary<T>(Func<string, T> creator) :
    StringComparisonDictionary<T>(StringComparison.OrdinalIgnoreCase, creator);

public class OrdinalIgnoreCaseFactoryDictionary<T>() :
    OrdinalIgnoreCaseDictionary<T>(static _ => new T())
    where T : class, new();

public abstract class DictionaryWrapper<T1, T2, T3> : IDictionary<T1, T2>, IReadOnlyDictionary<T1, T2>
    where T3 : class, IDictionary<T1, T2>
{
    protected readonly Func<T1, T2> Factory;
    protected readonly IEqualityComparer<T1> Comparer;
    protected readonly T3 Inner;
    protected readonly bool Writable;

    /// <summary>
    /// The equality comparer is resolved first, falling back to EqualityComparer&lt;T1&gt;.Default,
    /// and then passed to creator1, so the inner dictionary compares keys the same way Comparer
    /// does. A null creator2 throws ArgumentNullException.
    /// </summary>
    protected DictionaryWrapper(Func<IEqualityComparer<T1>, T3> creator1,
        Func<T1, T2> creator2,
        IEqualityComparer<T1>? comparer = null,
        bool mutable = false)
    {
        ArgumentNullException.ThrowIfNull(creator2);
        Factory = creator2;
        Comparer = comparer ?? EqualityComparer<T1>.Default;
        Inner = creator1(Comparer);
        Writable = mutable;
    }

    IEnumerator<KeyValuePair<T1, T2>> IEnumerable<KeyValuePair<T1, T2>>.GetEnumerator()
        => Inner.GetEnumerator();

    System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        => Inner.GetEnumerator();

    public int Count => Inner.Count;

    public bool ContainsKey(T1 key) => Inner.ContainsKey(key);

    public bool TryGetValue(T1 key, out T2 value) => Inner.TryGetValue(key, out value!);

    /// <summary>
    /// Reads pass Inner, the key and Factory to CollectionExtensions2.GetOrAdd. Writes throw
    /// InvalidOperationException unless Writable is set. Only this setter and the two Add overloads
    /// check Writable; Remove and Clear always forward to Inner.
    /// </summary>
    public virtual T2 this[T1 key]
    {
        get => CollectionExtensions2.GetOrAdd<T1, T2>(Inner, key, Factory);
        set
        {
            if (Writable)
            {
                Inner[key] = value;
                return;
            }

            throw new InvalidOperationException();
        }
    }

    public ICollection<T1> Keys => Inner.Keys;

    public ICollection<T2> Values => Inner.Values;

    IEnumerable<T1> IReadOnlyDictionary<T1, T2>.Keys => Inner.Keys;

    IEnumerable<T2> IReadOnlyDictionary<T1, T2>.Values => Inner.Values;

    public bool Contains(KeyValuePair<T1, T2> item) => Inner.Contains(item);

    public void CopyTo(KeyValuePair<T1, T2>[] array, int arrayIndex) => Inner.CopyTo(array, arrayIndex);

    public void Clear() => Inner.Clear();

    public void Add(T1 key, T2 value)
    {
        if (Writable)
        {
            Inner.Add(key, value);
            return;
        }

        throw new InvalidOperationException();
    }

    public bool Remove(T1 key) => Inner.Remove(key);

    public void Add(KeyValuePair<T1, T2> item)
    {
        if (Writable)
        {
            Inner.Add(item);
            return;
        }

        throw new InvalidOperationException();
    }

    public bool Remove(KeyValuePair<T1, T2> item) => Inner.Remove(item);

    public bool IsReadOnly => !Writable;
}

public sealed class ConcurrentLookupDictionary<T1, T2>(
    Func<T1, T2> creator,
    IEqualityComparer<T1>? comparer = null,
    bool mutable = false)
    : DictionaryWrapper<T1, T2, ConcurrentDictionary<T1, T2>>(
        x => new(x),
        creator,
        comparer,
        mutable)
{
    public override T2 this[T1 key]
    {
        // ConcurrentDictionary.GetOrAdd can run Factory more than once for one key when callers
        // race, but only one of the results is stored and returned. The setter goes through the
        // base setter, so the Writable check still applies.
        get => Inner.GetOrAdd(key, Factory);
        set => base[key] = value;
    }
}
