/*
 * Copies one control's tooltip content and every tooltip attached setting listed here onto a
 * second control.
 */
using Avalonia.Controls;

public static class ToolTipCopier
{
    /// <summary>
    /// 复制工具提示。
    /// </summary>
    /// <param name="target">参考值。</param>
    /// <param name="screenControl">重设值。</param>
    public static void CopyToolTip(Control target, Control screenControl)
    {
        // A null control on either side ends the call without any change.
        if (target is null || screenControl is null)
        {
            return;
        }
        var value = ToolTip.GetTip(target);
        // When the source has no tip, nothing is copied, so the destination keeps its own tooltip
        // settings.
        if (value is null)
        {
            return;
        }

        ToolTip.SetBetweenShowDelay(screenControl, ToolTip.GetBetweenShowDelay(target));
        ToolTip.SetHorizontalOffset(screenControl, ToolTip.GetHorizontalOffset(target));
        ToolTip.SetVerticalOffset(screenControl, ToolTip.GetVerticalOffset(target));
        ToolTip.SetShowDelay(screenControl, ToolTip.GetShowDelay(target));
        ToolTip.SetShowOnDisabled(screenControl, ToolTip.GetShowOnDisabled(target));
        ToolTip.SetPlacement(screenControl, ToolTip.GetPlacement(target));
        ToolTip.SetServiceEnabled(screenControl, ToolTip.GetServiceEnabled(target));
        ToolTip.SetIsOpen(screenControl, ToolTip.GetIsOpen(target));
        ToolTip.SetCustomPopupPlacementCallback(screenControl, ToolTip.GetCustomPopupPlacementCallback(target));
        // The tip content is set last, after the timing, offset, placement and open-state settings
        // it relies on are in place.
        ToolTip.SetTip(screenControl, value);
    }
}
