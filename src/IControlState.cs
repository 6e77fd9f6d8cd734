using System.Runtime.CompilerServices;

/// <summary>
/// An object that keeps transient <see cref="ControlStateStore"/> flags. Implementers without a field of their own keep them in a table beside the object.
/// </summary>
public interface IControlState
{
    private static readonly ConditionalWeakTable<object, StrongBox<ControlStateStore>> states = new();

    ref ControlStateStore UiControlState => ref states.GetValue(this, static _ => new StrongBox<ControlStateStore>()).Value;
}
