using System;
using System.ComponentModel;
using System.Diagnostics;

/// <summary>Tells whether the code runs inside a forms designer rather than in the program.</summary>
public static class DesignEnvironment
{
    private static bool? isDesignMode;

    public static bool IsDesignMode => isDesignMode ??= LicenseManager.UsageMode == LicenseUsageMode.Designtime || IsDesignerProcess();

    /// <summary>Same as <see cref="IsDesignMode"/>: controls skip building their content in a designer.</summary>
    public static bool IsInDesigner => IsDesignMode;

    private static bool IsDesignerProcess()
    {
        try
        {
            string name = Process.GetCurrentProcess().ProcessName;
            return name.Equals("devenv", StringComparison.OrdinalIgnoreCase) || name.StartsWith("DesignToolsServer", StringComparison.OrdinalIgnoreCase);
        }
        catch (Exception)
        {
            return false;
        }
    }
}
