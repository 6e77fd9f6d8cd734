/// <summary>Where the logs are written.</summary>
public static class LogPaths
{
    /// <summary>The log folder; set when the application's log folder is set.</summary>
    public static FsPath LogDirectory { get; set; }
}
