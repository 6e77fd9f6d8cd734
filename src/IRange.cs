/// <summary>
/// Последовательность, у которой есть первый элемент.
/// </summary>
public interface IRange<out T>
{
    /// <summary>
    /// Первый элемент (или нижняя граница) последовательности.
    /// </summary>
    T Beginning { get; }
}
