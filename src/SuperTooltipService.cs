using System.ComponentModel;
using DevComponents.DotNetBar;

/// <summary>Gives controls and items a super tooltip through one shared tooltip component.</summary>
public static class SuperTooltipService
{
    private static SuperTooltip shared;

    public static void SetSuperTooltip(IComponent component, SuperTooltipInfo info)
    {
        if (shared == null)
        {
            shared = new SuperTooltip();
            shared.BeforeTooltipDisplay += GlobalSettings.OnBeforeTooltipDisplay;
        }
        shared.SetSuperTooltip(component, info);
    }
}
