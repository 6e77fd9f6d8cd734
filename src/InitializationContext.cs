using System.CommandLine.Invocation;

/// <summary>What an application is initialised with: its start settings, its loaded settings and the parsed command line.</summary>
public class InitializationContext
{
    public InitializationContext(AppSettings startSettings, PersistentSettings settings, InvocationContext context)
    {
        StartSettings = startSettings;
        Settings = settings;
        Context = context;
    }

    protected InitializationContext(InitializationContext config) : this(config.StartSettings, config.Settings, config.Context)
    {
    }

    public AppSettings StartSettings { get; }

    public PersistentSettings Settings { get; }

    public InvocationContext Context { get; }
}
