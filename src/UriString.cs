using System.IO;

/// <summary>
/// URIs of the program's files.
/// </summary>
public static class UriString
{
    /// <summary>The file URI of a resource path; a relative path is taken from the program's folder.</summary>
    public static Uri FromResourcePath(string path) => new Uri(Path.GetFullPath(path, AppContext.BaseDirectory));
}
