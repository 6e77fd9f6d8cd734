/// <summary>
/// Transient states of a control, kept in <see cref="IControlState.UiControlState"/>.
/// </summary>
[Flags]
public enum ControlStateStore
{
    None = 0,
    Loading = 1,
    Connecting = 2,
}
