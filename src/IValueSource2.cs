/// <summary>
/// Read-only source of a T; being covariant, it can stand in for a source of a base type.
/// </summary>
public interface IValueSource2<out T>
{
    T Value { get; }
}
