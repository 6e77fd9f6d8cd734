/// <summary>
/// Tooltip options whose constructor enables tooltips by default.
/// </summary>
public sealed class StartupState : TooltipOptions
{
    public StartupState()
    {
        TooltipsEnabled = true;
    }
}
