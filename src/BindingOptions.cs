/// <summary>
/// Необязательное значение: либо задано (<see cref="HasValue"/>), либо нет (<c>default</c>).
/// </summary>
public readonly struct BindingOptions<T>
{
    private readonly T value;
    private readonly bool hasValue;

    public BindingOptions(T value)
    {
        this.value = value;
        hasValue = true;
    }

    public bool HasValue => hasValue;

    public T Value => value;

    /// <summary>
    /// Заданное значение (в том числе <c>null</c>).
    /// </summary>
    public static BindingOptions<T> From(T value) => new(value);

    /// <summary>
    /// Значение, заданное только если оно не <c>null</c>.
    /// </summary>
    public static BindingOptions<T> FromNotNull(T value) => value is null ? default : new(value);

    /// <summary>
    /// Значение для вызывающего: заданное или, если оно не задано, <c>default</c> (вызывающий берёт своё значение по
    /// умолчанию, как <see cref="BusExtensions"/> — <see cref="MessageBus.Default"/>). Ложь только для заданного <c>null</c>.
    /// </summary>
    public bool TryGetOrDefault(out T result)
    {
        result = value;
        return !hasValue || value is not null;
    }

    /// <summary>
    /// Возвращает значение, если оно задано.
    /// </summary>
    public bool TryGetValue(out T result)
    {
        result = value;
        return hasValue;
    }
}
