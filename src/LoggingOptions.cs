/// <summary>How the program logs: where its files go and what may change the log level.</summary>
public static class LoggingOptions
{
    /// <summary>How problems found in the command line are reported: not at all (None), or also on the console (Single).</summary>
    public static SelectionMode Mode { get; set; } = SelectionMode.None;

    /// <summary>Logging may be switched on.</summary>
    public static bool IsEnabled { get; set; } = true;

    /// <summary>A level given at start may replace a level that is already configured.</summary>
    public static bool AllowOverride { get; set; } = true;

    /// <summary>Settings and logs are always kept beside the program.</summary>
    public static bool AlwaysLocal { get; set; }

    /// <summary>Settings and logs are kept beside the program when it runs interactively.</summary>
    public static bool LocalWhenInteractive { get; set; }

    public static LogStartSettings Settings { get; } = new LogStartSettings();

    public sealed class LogStartSettings
    {
        /// <summary>No logging unless a level is configured.</summary>
        public bool Quiet { get; set; } = true;
    }
}
