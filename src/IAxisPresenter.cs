/// <summary>
/// Data tips are available only when the tips setting is on and touch mode is off.
/// </summary>
public interface IAxisPresenter : IChartHoverHandler
{
    bool IsDataTipsAvailable => AppSettings2.AppSettings.TipsDataTipsEnabled && !AppInstance.IsTouchMode;
}
