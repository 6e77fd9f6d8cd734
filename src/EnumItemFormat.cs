/// <summary>
/// How the items of an enum list name their values: by the display name of the value's Border attribute
/// (the one with the key <see cref="Filter"/> when it is set), or by the value's own name when the primary text has no alignment.
/// </summary>
public sealed class EnumItemFormat<T>(BorderAttribute.Alignment primary, BorderAttribute.Alignment secondary, string filter)
    where T : struct, Enum
{
    public BorderAttribute.Alignment Primary { get; } = primary;

    public BorderAttribute.Alignment Secondary { get; } = secondary;

    public string Filter { get; } = filter;

    public string Format(T value)
    {
        if (Primary == BorderAttribute.Alignment.None)
        {
            return value.ToString();
        }

        return string.IsNullOrEmpty(Filter) ? EnumAttributes.GetDisplayName(value) : EnumAttributes.GetKeyedDisplayName(value, Filter);
    }
}
