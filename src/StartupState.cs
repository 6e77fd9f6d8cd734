public sealed class StartupState : TooltipOptions
{
    public StartupState()
    {
        Enabled = true;
    }
}
