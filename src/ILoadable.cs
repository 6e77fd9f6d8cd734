using System.Text.Json;

/// <summary>
/// Record read back from its stored (JSON) text.
/// </summary>
public abstract class ILoadable
{
    public bool IsDefault { get; set; }

    public abstract bool HasValidSubject { get; }

    /// <summary>
    /// Reads a <typeparamref name="T"/> from <paramref name="text"/>; with <paramref name="validate"/>, a record without a valid subject gives <see langword="null"/>.
    /// </summary>
    public static T Load<T>(string text, bool validate) where T : ILoadable
    {
        T item = JsonSerializer.Deserialize<T>(text);
        if (item == null || (validate && !item.HasValidSubject))
        {
            return null;
        }
        return item;
    }
}
