/// <summary>
/// The host of the program's views, and the state the views check: initialised, shown and ready, listening
/// to keys of the whole window, zoom kept in step.
/// </summary>
public class ViewHost
{
    /// <summary>The views are initialised (the host is registered).</summary>
    public static bool IsInitialized { get; internal set; }

    /// <summary>The main window is shown and takes input.</summary>
    public static bool IsReady { get; internal set; }

    /// <summary>The main window handles keys and the mouse wheel for the whole window.</summary>
    public static bool IsGlobalListening { get; set; } = true;

    /// <summary>A zoom change is applied to the other views too.</summary>
    public static bool AutoApplyZoom { get; set; } = true;

    /// <summary>The screen takes touch input (Windows reports touch points on it).</summary>
    public static bool IsTouchMode => GetSystemMetrics(95) > 0;

    [System.Runtime.InteropServices.DllImport("user32.dll")]
    private static extern int GetSystemMetrics(int index);

    /// <summary>Large tables ask before they are filled.</summary>
    public static bool amnx { get; set; } = true;
}
