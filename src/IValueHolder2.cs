/// <summary>
/// Exposes a read-only Value; because T is covariant, holders of derived types convert to holders
/// of the base type.
/// </summary>
public interface IValueHolder2<out T>
{
    T Value { get; }
}
