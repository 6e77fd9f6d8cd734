/// <summary>
/// Marks the exceptions that carry an enum code of their own.
/// </summary>
public interface IEnumHolder
{
}
