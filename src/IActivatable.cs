/// <summary>
/// Exposes one read-only flag telling whether the implementer is active.
/// </summary>
public interface IActivatable
{
    bool IsActive2 { get; }
}
