/// <summary>
/// Значение, идентифицируемое ключом типа <typeparamref name="T"/>.
/// </summary>
public interface IKeyed<T>
{
}
