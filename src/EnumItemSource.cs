/// <summary>
/// The values of an enum that a list offers, with their texts.
/// </summary>
public sealed class EnumItemSource<T>(EnumItemFormat<T> format, T[] excluded)
    where T : struct, Enum
{
    public static EnumItemSource<T> Default { get; } =
        new EnumItemSource<T>(new EnumItemFormat<T>(BorderAttribute.Alignment.Start, BorderAttribute.Alignment.End, null), Array.Empty<T>());

    /// <summary>How densely the list is laid out.</summary>
    public Selection Density { get; set; }

    public IEnumerable<TaggedText<T>> GetItems(Func<T, T> selector)
    {
        var seen = new HashSet<T>();
        foreach (T value in Enum.GetValues<T>())
        {
            T shown = selector != null ? selector(value) : value;
            if (Array.IndexOf(excluded, shown) < 0 && seen.Add(shown))
            {
                yield return new TaggedText<T>(shown, format.Format(shown));
            }
        }
    }
}
