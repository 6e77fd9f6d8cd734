public sealed partial class ShellContext
{
    public ShellContext(AppDescriptor descriptor)
    {
        Descriptor = descriptor;
        _catalog = ProductCatalog.ProductDefinitions;
        s_instance = this;
    }

    /// <summary>The application this shell belongs to.</summary>
    public AppDescriptor Descriptor { get; }
}
