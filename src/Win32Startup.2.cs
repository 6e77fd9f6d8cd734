using Avalonia;

public partial class Win32Startup
{
    /// <summary>Win32 options of the Avalonia platform: software rendering, the one mode that draws everywhere (also under Wine).</summary>
    private static Win32PlatformOptions hwa() => new Win32PlatformOptions
    {
        RenderingMode = new[] { Win32RenderingMode.Software },
    };
}
