/// <summary>
/// An element the user can see and work with.
/// </summary>
public interface IInteractive : IControlState
{
    bool IsEnabled => true;

    bool IsVisible => true;

    bool IsShown => IsVisible;

    bool IsInteractive => IsEnabled && IsShown;

    bool CanInteract => IsInteractive;

    bool IsInteracting => false;
}
