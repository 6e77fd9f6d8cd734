/*
 * Hosts the application shell: the constructor records this instance in `current`, the root panel
 * is built on first request and then reused, and rendering goes through a Windows Forms renderer.
 * Startup information is gathered from the screens, physical memory and the process working set
 * inside a tracked step.
 */
using System.Drawing;
using System.Windows.Forms;

#nullable disable

public abstract partial class AppShellBase : ServiceHost
{
    protected AppShellBase(AppDescriptor descriptor, ThemePresets presets = null) : base(descriptor, presets)
    {
        current = this;
    }

    public override BaseController GetRootPanel()
    {
        BaseController result;
        // The first call creates a BaseController and stores it in `rootPanel`; every later call
        // returns that same object.
        if ((result = rootPanel) == null)
        {
            result = (rootPanel = new BaseController());
        }

        return result;
    }

    protected override RendererBase CreateRenderer()
    {
        return new FormsRenderer(RenderOptions.Default);
    }

    protected sealed override StartupInfo BuildStartupInfo()
    {
        ValueRef step = ServiceHost.BeginStep(Strings.Lookup(""), Strings.Lookup(""), null, null, true, null, null);
        // The step is completed in the finally block, so it ends even when reading screen, memory
        // or process data throws.
        try
        {
            KeyPair keys = AppKeys.Default;
            DisplayInfo display = new DisplayInfo();
            // With no screen list the count falls back to 1; with no primary screen the bounds are
            // Rectangle.Empty, so height and width both become 0.
            int num = Screen.AllScreens?.Length ?? 1;
            display.ScreenCount = num;
            long memory = SystemInfo.PhysicalMemory;
            display.PhysicalMemory = memory;
            Rectangle bounds;
            display.ScreenHeight = CoreUtilities.SetAndReturn(Screen.PrimaryScreen?.Bounds ?? Rectangle.Empty, out bounds).Height;
            display.ScreenWidth = bounds.Width;
            ExecutionHint executionHint = new ExecutionHint(display, FileSize.ToBytes(ProcessInfo.Current.WorkingSet), null);
            DistributionHint distributionHint = new DistributionHint(ProcessStage.None, null, null, null, null, null);
            return new StartupInfo(keys, executionHint, distributionHint, null, null);
        }
        finally
        {
            step.Complete();
        }
    }
}
