/// <summary>
/// Exposes a read-only Source; because T is covariant, sources of derived types convert to sources
/// of the base type.
/// </summary>
public interface IValueSource4<out T>
{
    T Source { get; }
}
