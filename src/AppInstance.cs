internal sealed class AppInstance : ViewHost
{
    internal static AppInstance Instance { get; private set; }

    internal static bool IsPopupOpen { get; set; }

    /// <summary>How many views the main window has made (numbers their names).</summary>
    internal static int ViewCounter { get; set; }

    public AppInstance()
    {
        Instance = this;
    }
}
