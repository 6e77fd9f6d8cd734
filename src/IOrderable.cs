/// <summary>
/// Значение, упорядочиваемое по <typeparamref name="T"/>.
/// </summary>
public interface IOrderable<T>
{
}
