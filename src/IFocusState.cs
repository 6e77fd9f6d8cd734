/// <summary>
/// A window or dialog that can tell whether it has the focus (is showing).
/// </summary>
public interface IFocusState
{
    bool IsFocused { get; }
}
