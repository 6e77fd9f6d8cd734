using System;
using System.Drawing;

public abstract partial class AppBase : IHasServiceHost
{
    private static AppBase instance;

    private SettingsProvider settingsProvider;

    /// <summary>
    /// Null when the icon cannot be extracted, so users of appIcon must allow for that.
    /// </summary>
    private Icon appIcon = LoadAppIcon();

    private string userDataFolder;

    private string pluginFolder;

    private bool enableTelemetry;

    private string logFolder;

    private int? highDpiMode;

    private ShutdownHandler shutdownHandler;

    private AppTheme theme;

    private static Icon LoadAppIcon()
    {
        try
        {
            // ProcessPath may be null, so the Windows Forms executable path serves as the
            // fallback.
            return Icon.ExtractAssociatedIcon(Environment.ProcessPath ?? System.Windows.Forms.Application.ExecutablePath);
        }
        catch (Exception)
        {
            return null;
        }
    }
}
