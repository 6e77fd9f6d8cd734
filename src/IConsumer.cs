/// <summary>
/// Takes items of T one at a time; being contravariant, a consumer of a base type can serve derived
/// types.
/// </summary>
public interface IConsumer<in T>
{
    void Consume(T item);
}
