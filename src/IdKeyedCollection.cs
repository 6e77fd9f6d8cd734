/*
 * Keeps entities in a dictionary keyed by their integer Id and tracks the highest Id ever added.
 * Subclasses supply Id assignment and row deletion. Insert assigns an Id before adding the item,
 * and RemoveItem deletes the row before dropping the entry. Both raise Changed only while
 * suppressNotifications is true.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text.Json.Serialization;

/// <summary>
/// Словарь объектов, индексированных по их идентификаторам.
/// </summary>
public abstract class IdKeyedCollection<T0> : Dictionary<int, T0> where T0 : class, IHasId {
    protected bool suppressNotifications = false;

    protected abstract int AssignId(T0 item);

    protected abstract void DeleteRow(int key);

    internal T0 FirstOtherThan(int id) {
        // Returns the first entry whose key differs from id; First throws if no such entry exists.
        return CollectionExtensions2.WhereKey<int, T0>(this, key => key != id).First();
    }

    /// <summary>
    /// Starts at -1 and only grows, because removals never lower it.
    /// </summary>
    private int maxId = -1;
    internal int MaxId {
        get {
            return maxId;
        }
        private set {
            maxId = value;
        }
    }


    internal void AddItem(T0 item) {
        // Add throws on a duplicate Id, so MaxId changes only after a successful add; for example,
        // MaxId 4 and an item with Id 7 give 7.
        Add(item.Id, item);
        MaxId = ComparisonHelpers.Max(MaxId, item.Id);
    }

    internal int Insert(T0 item) {
        int id = item.Id = AssignId(item);
        AddItem(item);
        if (suppressNotifications) {
            Changed?.Invoke(this);
        }
        return id;
    }


    internal void RemoveItem(int id) {
        DeleteRow(id);
        Remove(id);
        if (suppressNotifications) {
            Changed?.Invoke(this);
        }
    }

    internal void RemoveSilently(int id) {
        // Clears the flag so RemoveItem raises no Changed, then sets it to true whatever its
        // earlier value was.
        suppressNotifications = false;
        RemoveItem(id);
        suppressNotifications = true;
    }

    [IndexerName("ItemOrDefault")]
    internal new T0? this[int id] {
        get {
            // Returns null for a missing id, where the base indexer would throw.
            return base.TryGetValue(id, out T0? value) ? value : null;
        }
        set {
            throw new NotSupportedException();
        }
    }

    internal IEnumerable<T0> GetItems(int[] ids) {
        // Ids with no entry become null and are filtered out, so the result can be shorter than
        // ids.
        return CoreUtilities.WhereNotNull<T0>(ids.Select(id => base.TryGetValue(id, out var item) ? item : null));
    }

    internal event ObjectHandler? Changed;
}

/// <summary>
/// Сущность с целочисленным идентификатором, сравниваемая по идентификатору.
/// </summary>
public interface IEntity2<T0> : IHasId, IEquatable<T0> where T0 : class, IEntity2<T0> {
    /// <summary>
    /// Orders entities by Id and ranks a null item as -1.
    /// </summary>
    static readonly IFullComparer<T0> DefaultComparerValue = new KeySelectorFullComparer<T0, int>(item => item?.Id ?? -1);
    static virtual IFullComparer<T0> DefaultComparer => DefaultComparerValue;

    /// <summary>
    /// Compares Ids only; a null other gives false, because an int never equals a null int?.
    /// </summary>
    bool IEquatable<T0>.Equals(T0? other) {
        return
           Id == other?.Id;
    }
}

public interface IHasId : IIdentified, IKeyed<int>, IValueSource3<int> {
    [JsonPropertyName("")]
    public new int Id { get; set; }

    [SpecialName]
    int IValueSource3<int>.Value {
        get { return Id; }
    }
}
