/// <summary>
/// An object that lives on a top-level surface of type <typeparamref name="T"/> (window or bitmap).
/// </summary>
public interface ITopLevelHost<out T> : IControlState
{
}
