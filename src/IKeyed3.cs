/// <summary>
/// Значение, которое задаётся ключом и вторым элементом.
/// </summary>
public interface IKeyed3<T1, T2>
    where T1 : allows ref struct
    where T2 : allows ref struct
{
}
