internal sealed class AppInstance : ViewHost
{
    internal static AppInstance Instance { get; private set; }

    public AppInstance()
    {
        Instance = this;
    }
}
