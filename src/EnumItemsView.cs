/// <summary>
/// The items of an enum combo box: fills its item collection from an <see cref="EnumItemSource{T}"/> and maps indexes to values.
/// </summary>
public sealed class EnumItemsView<T>(EnumItemSource<T> source)
    where T : struct, Enum
{
    private readonly List<TaggedText<T>> items = new List<TaggedText<T>>();

    private int offset;

    /// <summary>Maps each value of the enum to the value the list shows.</summary>
    public Func<T, T> ItemSelector { get; set; }

    public ItemOrientation Orientation { get; set; }

    /// <summary>Fills <paramref name="target"/> with the items, after the items of <paramref name="leading"/> when given.</summary>
    public void FillItems(ItemCollection target, IEnumerable<object> leading)
    {
        items.Clear();
        items.AddRange(source.GetItems(ItemSelector));
        target.Clear();
        foreach (object item in leading ?? Enumerable.Empty<object>())
        {
            target.Add(item);
        }

        offset = target.Count;

        foreach (TaggedText<T> item in items)
        {
            target.Add(item);
        }
    }

    public T GetValue(int index, T fallback) => index - offset >= 0 && index - offset < items.Count ? items[index - offset].Value : fallback;

    public int IndexOf(T value, int fallback)
    {
        int index = items.FindIndex(item => EqualityComparer<T>.Default.Equals(item.Value, value));
        return index >= 0 ? index + offset : fallback;
    }
}
