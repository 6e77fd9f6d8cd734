/// <summary>
/// Declares one member: a parameterless Refresh that returns nothing.
/// </summary>
public interface IRefreshable
{
    void Refresh();
}
