public abstract class BaseService : AppComponent
{
    protected BaseService()
    {
    }
}
