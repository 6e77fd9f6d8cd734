public sealed partial class ShellContext : ShellBase
{
    private ProductCatalog _catalog;

    private static ShellContext s_instance;

    public override ProductCatalog GetNavigator() => _catalog;

    /// <summary>
    /// Override with an empty body, so navigation arguments, context and tier are accepted without
    /// any action.
    /// </summary>
    protected override void OnNavigate(NavArgs args, NavContext context, Tier2 tier)
    {
    }

    /// <summary>
    /// Returns the static field s_instance as it stands.
    /// </summary>
    public static ShellContext Instance => s_instance;
}
