using System;

/// <summary>Folders the program starts from.</summary>
public static class DefaultPaths
{
    /// <summary>The folder the program is installed in.</summary>
    public static PhysicalDirectory ApplicationBase => new PhysicalDirectory(AppContext.BaseDirectory, false);
}
