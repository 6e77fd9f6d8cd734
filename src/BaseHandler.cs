/// <summary>
/// Abstract base with a protected constructor that adds nothing to BoundedUserControl.
/// </summary>
public abstract class BaseHandler : BoundedUserControl
{
    protected BaseHandler()
    {
    }
}
