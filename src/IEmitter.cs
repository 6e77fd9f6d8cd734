/// <summary>
/// Значение, которое выдаёт представление типа <typeparamref name="T"/>.
/// </summary>
public interface IEmitter<T>
{
}
