/// <summary>
/// Значение из двух составляющих одного типа (ширина и высота, X и Y).
/// </summary>
public interface IPair<T>
{
}

/// <summary>
/// Значение, у которого есть протяжённость (размер).
/// </summary>
public interface IExtentSource<T>
{
}

/// <summary>
/// Значение, у которого есть смещение (начало).
/// </summary>
public interface IOffsetSource<T>
{
}

/// <summary>
/// Значение, ограниченное прямоугольником.
/// </summary>
public interface IBoundedSource<T>
{
}

/// <summary>
/// Значение, которое сообщает свои границы.
/// </summary>
public interface IBoundsProvider
{
}
