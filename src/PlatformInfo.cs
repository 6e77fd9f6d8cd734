using System;
using System.Runtime.InteropServices;

/// <summary>Facts about the platform and process the program runs on.</summary>
public static class PlatformInfo
{
    [DllImport("kernel32.dll")]
    private static extern IntPtr GetConsoleWindow();

    public static bool IsWindows => OperatingSystem.IsWindows();

    public static bool IsMacOS => OperatingSystem.IsMacOS();

    /// <summary>The Windows taskbar (progress, overlay) is there: Windows 7 or later.</summary>
    public static bool IsTaskbarAvailable => OperatingSystem.IsWindowsVersionAtLeast(6, 1);

    /// <summary>Windows can flash a window's taskbar button.</summary>
    public static bool IsFlashSupported => OperatingSystem.IsWindowsVersionAtLeast(5, 1);

    /// <summary>The process has a console window.</summary>
    public static bool IsConsoleAttached
    {
        get
        {
            try
            {
                return IsWindows ? GetConsoleWindow() != IntPtr.Zero : !Console.IsOutputRedirected;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }

    /// <summary>The arguments the process was started with (without the program itself).</summary>
    public static string[] CommandLineArguments
    {
        get
        {
            string[] all = Environment.GetCommandLineArgs();
            return all.Length > 1 ? all[1..] : Array.Empty<string>();
        }
    }

    public static string ProcessPath => Environment.ProcessPath ?? "";

    /// <summary>The key the program's settings are found under (environment variables are prefixed with it).</summary>
    public static string AppKey => RuntimeInfo.ProductName;
}
