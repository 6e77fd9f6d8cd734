using System.Reflection;

/// <summary>Facts about the running program taken from its assembly.</summary>
public static class RuntimeInfo
{
    public static string ProductName
        => AssemblyHost.Assembly.GetCustomAttribute<AssemblyProductAttribute>()?.Product ?? AssemblyHost.Assembly.GetName().Name;
}
