/// <summary>A request to start the application: its arguments and start settings.</summary>
public sealed class StartRequest
{
    public StartRequest(string[] arguments, AppSettings settings)
    {
        Arguments = arguments;
        Settings = settings;
    }

    public string[] Arguments { get; }

    public AppSettings Settings { get; }
}
