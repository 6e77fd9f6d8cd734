using Microsoft.Extensions.Logging;

/// <summary>Logging section: the levels of the console and file logs and the overall minimum.</summary>
public class SectionFourOptions
{
    private static SectionFourOptions current;

    public SectionFourOptions()
    {
        current ??= this;
    }

    /// <summary>The logging section of the running application.</summary>
    public static SectionFourOptions Current
    {
        get => current ??= new SectionFourOptions();
        internal set => current = value;
    }

    /// <summary>Console log.</summary>
    public LevelSet ConsoleLevels = new(LogLevel.Warning, LogLevel.Information, LogLevel.Trace);

    /// <summary>File log.</summary>
    public LevelSet FileLevels = new(LogLevel.Information, LogLevel.Debug, LogLevel.Trace);

    /// <summary>Overall minimum level.</summary>
    public LogLevel OverallMinimumLevel = LogLevel.Information;

    public LevelSet Console => ConsoleLevels;

    public LevelSet File => FileLevels;

    public LogLevel MinimumLevel => OverallMinimumLevel;

    /// <summary>A log's level, and the levels it takes instead when the program runs verbose or in debug mode (None: no change).</summary>
    public readonly struct LevelSet(LogLevel level, LogLevel verboseLevel, LogLevel debugLevel)
    {
        public LogLevel Level => level;

        public LogLevel VerboseLevel => verboseLevel;

        public LogLevel DebugLevel => debugLevel;

        public LogLevel For(bool verbose, bool debug)
            => debug && debugLevel != LogLevel.None ? debugLevel : verbose && verboseLevel != LogLevel.None ? verboseLevel : level;
    }
}
