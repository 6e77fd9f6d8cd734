using DevComponents.DotNetBar;

public static partial class GlobalSettings
{
    /// <summary>Lets a super tooltip show only while tooltips are active and when it has something to say.</summary>
    public static void ComposeTooltip(object sender, SuperTooltipEventArgs e)
    {
        if (e == null)
            return;
        SuperTooltipInfo info = e.TooltipInfo;
        if (!IsActive || info == null || string.IsNullOrEmpty(info.HeaderText) && string.IsNullOrEmpty(info.BodyText))
            e.Cancel = true;
    }

    public static void OnBeforeTooltipDisplay(object sender, SuperTooltipEventArgs e) => ComposeTooltip(sender, e);

    public static void HandleBeforeTooltipDisplay(object sender, SuperTooltipEventArgs e) => ComposeTooltip(sender, e);
}
