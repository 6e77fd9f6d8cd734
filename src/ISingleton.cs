/// <summary>
/// Marks a type that keeps one shared instance of itself.
/// </summary>
public interface ISingleton<T> where T : ISingleton<T>
{
}
