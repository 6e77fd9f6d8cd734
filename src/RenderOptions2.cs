/// <summary>
/// Layout options whose constructor turns on minimize-to-tray for the window.
/// </summary>
public sealed class RenderOptions2 : LayoutOptions
{
    public RenderOptions2()
    {
        WindowBehavior = new WindowBehaviorSettings
        {
            MinimizeToTray = true,
        };
    }
}
