using Microsoft.Extensions.Logging;

/// <summary>Formats log lines written outside the log providers (to the console).</summary>
public sealed class LogFormatter
{
    public static LogFormatter Default { get; } = new LogFormatter();

    public string Format(LogLevel level, string message) => string.Concat("[", level.ToString(), "] ", message);
}
