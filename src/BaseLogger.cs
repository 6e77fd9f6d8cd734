using System;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;

/// <summary>
/// A logger that writes through the logger the application has set up, or drops the entry while there is none.
/// </summary>
public abstract class BaseLogger : ILogger
{
    private ILogger logger;

    /// <summary>The logger entries go to; set once logging is configured.</summary>
    public ILogger Logger
    {
        get => logger ?? NullLogger.Instance;
        protected set => logger = value;
    }

    public virtual bool IsEnabled(LogLevel logLevel) => Logger.IsEnabled(logLevel);

    public virtual void Log<TState>(LogLevel logLevel, EventId eventId, TState state, Exception exception, Func<TState, Exception, string> formatter)
        => Logger.Log(logLevel, eventId, state, exception, formatter);

    public virtual IDisposable BeginScope<TState>(TState state) where TState : notnull => Logger.BeginScope(state);
}
