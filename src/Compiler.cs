/*
 * Pairs one diary entry and activity with a collection of date-time ranges, and enumerates the set
 * as one item per range, each repeating the shared key and owner.
 */
using System.Collections;
using System.Collections.Generic;
using System.Text.Json.Serialization;

internal readonly record struct PageSet(
    [property: JsonPropertyName("")] DiaryEntry Key,
    [property: JsonPropertyName("")] Activity Owner,
    [property: JsonPropertyName("")] IReadOnlyCollection<DateTimeRange> Pages) : IEnumerable<PageItem>, IDefaultable2
{
    /// <summary>
    /// For an owner titled "Run" and a key named "AM", this gives "Run (AM)".
    /// </summary>
    public string Label => string.Concat(Owner.Title, " (", Key.Name, ")");

    public IEnumerator<PageItem> GetEnumerator()
    {
        // Items are built lazily in the collection's own order, so an empty Pages yields nothing.
        foreach (DateTimeRange page in Pages)
            yield return new PageItem(Key, Owner, page);
    }

    /// <summary>
    /// The non-generic enumerator uses the generic one.
    /// </summary>
    IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
}

internal readonly record struct PageItem(
    [property: JsonPropertyName("")] DiaryEntry Key,
    [property: JsonPropertyName("")] Activity Owner,
    [property: JsonPropertyName("")] DateTimeRange Page);
