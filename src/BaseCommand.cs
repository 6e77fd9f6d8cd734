/// <summary>
/// Abstract base with a protected constructor that adds nothing to AppBaseControl.
/// </summary>
public abstract class BaseCommand : AppBaseControl
{
    protected BaseCommand()
    {
    }
}
