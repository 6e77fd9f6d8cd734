/// <summary>The application's shell: the catalogue it navigates and what it does on navigation.</summary>
public abstract class ShellBase
{
    public abstract ProductCatalog GetNavigator();

    protected abstract void OnNavigate(NavArgs args, NavContext context, Tier2 tier);
}
