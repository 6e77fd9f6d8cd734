/// <summary>
/// Курсор по последовательности: текущий элемент и признак его наличия.
/// </summary>
public interface ICursor<out T>
{
    T Current { get; }

    bool HasCurrent { get; }
}
