/// <summary>
/// Abstract base with a protected constructor that adds nothing to VisibleUserControlBase.
/// </summary>
public abstract class BaseFactory : VisibleUserControlBase
{
    protected BaseFactory()
    {
    }
}
