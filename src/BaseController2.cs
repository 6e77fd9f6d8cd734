/// <summary>
/// Abstract base with a protected constructor that adds nothing to ControlHost.
/// </summary>
public abstract class BaseController2 : ControlHost
{
    protected BaseController2()
    {
    }
}
