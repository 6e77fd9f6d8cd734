internal sealed class AppInstance : ViewHost
{
    internal static AppInstance Instance { get; private set; }

    internal static bool IsPopupOpen { get; set; }

    public AppInstance()
    {
        Instance = this;
    }
}
