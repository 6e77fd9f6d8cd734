/// <summary>
/// Abstract base with a protected constructor that adds nothing to BoundedWindowBase.
/// </summary>
public abstract class BaseProvider : BoundedWindowBase
{
    protected BaseProvider()
    {
    }
}
