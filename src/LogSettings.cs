using System;
using Microsoft.Extensions.Logging;

/// <summary>The program's configured log level.</summary>
public static class LogSettings
{
    /// <summary>The level set (0 = Trace … 6 = None, -1 = off); none while unset.</summary>
    public static int? Level { get; private set; }

    public static bool IsConfigured => Level.HasValue;

    /// <summary>Sets the level; when <paramref name="apply"/> is set it becomes the minimum level of the logs. False for a level out of range.</summary>
    public static bool SetLevel(int level, bool apply, Action<Exception> onError)
    {
        if (level < -1 || level > (int)LogLevel.None)
        {
            onError?.Invoke(new ArgumentOutOfRangeException(nameof(level), level, null));
            return false;
        }
        Level = level;
        if (apply)
            SectionFourOptions.Current.OverallMinimumLevel = level < 0 ? LogLevel.None : (LogLevel)level;
        return true;
    }
}
