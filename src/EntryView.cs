using System.Collections;

/// <summary>
/// A read-only view of the values of a group of series.
/// </summary>
readonly struct EntryView(in int index, in DateTime createdAt, ValueSeries[] series) : IReadOnlyList<PageValue>
{
    private readonly int position = index;
    internal readonly ValueSeries[] items = series;
    private readonly DateTime created = createdAt;
    /// <summary>
    /// The time that this group was added in.
    /// </summary>
    public DateTime CreatedAt => created;
    /// <summary>
    /// The number of series in this group.
    /// </summary>
    public int Count => items?.Length ?? 0;
    /// <summary>
    /// The value of the series on the specific index.
    /// </summary>
    public PageValue this[int i] => items[i].PageValueAt(position);
    private PageValue ToValue(ValueSeries item) => item.PageValueAt(position);
    /// <summary>
    /// Enumerates the values of the series in this group.
    /// </summary>
    public IEnumerator<PageValue> GetEnumerator() => (items ?? Array.Empty<ValueSeries>()).Select(ToValue).GetEnumerator();
    IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
}
