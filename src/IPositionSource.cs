/// <summary>
/// Значение с положением по двум осям.
/// </summary>
public interface IPositionSource<out T>
{
    T X { get; }

    T Y { get; }
}
