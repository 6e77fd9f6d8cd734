using System;
using System.Collections.Frozen;
using System.Collections.ObjectModel;

/// <summary>
/// Неизменяемая таблица поиска по ключу на основе <see cref="FrozenDictionary{TKey, TValue}"/>.
/// </summary>
public sealed class LookupTable<TKey, TValue> : ReadOnlyDictionary<TKey, TValue> where TKey : notnull
{
    private readonly FrozenDictionary<TKey, TValue> table;

    private LookupTable(FrozenDictionary<TKey, TValue> table) : base(table)
    {
        this.table = table;
    }

    public static LookupTable<TKey, TValue> From(FrozenDictionary<TKey, TValue> table) => new(table);

    /// <summary>
    /// Поиск по ключу другого вида (например, <see cref="ReadOnlySpan{T}"/> вместо строки).
    /// </summary>
    public FrozenDictionary<TKey, TValue>.AlternateLookup<TAlternate> GetAlternateLookup<TAlternate>() where TAlternate : notnull, allows ref struct
        => table.GetAlternateLookup<TAlternate>();
}
