/// <summary>
/// Abstract base with a protected constructor that adds nothing to BoundedTemplatedControl.
/// </summary>
public abstract class BaseAdapter : BoundedTemplatedControl
{
    protected BaseAdapter()
    {
    }
}
