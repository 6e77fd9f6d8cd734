using Avalonia;

public partial class Win32Startup
{
    /// <summary>
    /// Win32 platform options of the program's Avalonia app: software rendering, which draws on every Windows and under Wine,
    /// and no DPI awareness of its own, as the WinForms windows that host its views run DPI-unaware (MainApp's HighDpiMode).
    /// </summary>
    private static Win32PlatformOptions CreatePlatformOptions() => new Win32PlatformOptions
    {
        RenderingMode = new[] { Win32RenderingMode.Software },
        DpiAwareness = Win32DpiAwareness.Unaware,
    };
}
