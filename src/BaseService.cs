public abstract partial class BaseService : AppComponent
{
    /// <summary>
    /// Protected, so only subclasses of this abstract component construct it.
    /// </summary>
    protected BaseService()
    {
    }
}
