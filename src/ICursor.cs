/// <summary>
/// Курсор по последовательности: текущий элемент и признак его наличия. Значение курсора — его текущий элемент.
/// </summary>
public interface ICursor<out T> : IValueHolder2<T>
{
    T Current { get; }

    bool HasCurrent { get; }

    T IValueHolder2<T>.Value => Current;
}
