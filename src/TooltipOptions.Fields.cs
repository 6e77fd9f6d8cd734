public partial class TooltipOptions
{
    private bool tooltipsEnabled;

    private bool tooltipsPinnable;

    private int tooltipsDelay;

    private bool showIcons;

    private bool showHints;

    private GlobalSettings.TooltipStyle defaultStyle;
}
