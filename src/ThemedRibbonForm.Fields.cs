using System.Windows.Forms;

public partial class ThemedRibbonForm
{
    private readonly WindowPlacementSettings placementSettings;

    /// <summary>The notification area icon; the form that has one sets it.</summary>
    protected NotifyIcon trayIcon;

    private FormWindowState restoreWindowState;

    private bool isLoaded;

    /// <summary>The window draws its own frame (borderless when maximised).</summary>
    protected bool useCustomFrame;

    /// <summary>Size of the rounded corners of the custom frame.</summary>
    protected int cornerSize;

    private nint lastMonitor;

    /// <summary>Builds the window's content; called when the window loads.</summary>
    protected virtual void InitializeComponent()
    {
    }
}
