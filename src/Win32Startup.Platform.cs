using Avalonia;

public partial class Win32Startup
{
    /// <summary>Win32 platform options of the program's Avalonia app: software rendering, which draws on every Windows and under Wine.</summary>
    private static Win32PlatformOptions hwa() => new Win32PlatformOptions
    {
        RenderingMode = new[] { Win32RenderingMode.Software },
    };
}
