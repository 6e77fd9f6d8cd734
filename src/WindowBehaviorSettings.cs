/*
 * Holds two tray-related window flags, each with a DB alias that the JSON serializer ignores and
 * that reads and writes the same field. AppSettingsRoot returns the sections kept by
 * PersistentSettings as their concrete types by casting them.
 */
using System.Text.Json.Serialization;

public sealed class WindowBehaviorSettings : CurveState
{
    private bool minimizeToTray;

    private bool closeToTray;

    [JsonPropertyName("")]
    public bool MinimizeToTray
    {
        get { return this.minimizeToTray;}
        set { minimizeToTray = value;}
    }

    [JsonIgnore]
    public bool MinimizeToTrayDB
    {
        get { return this.MinimizeToTray;}
        set { MinimizeToTray = value;}
    }

    [JsonPropertyName("")]
    public bool CloseToTray
    {
        get { return this.closeToTray;}
        set { closeToTray = value;}
    }

    [JsonIgnore]
    public bool CloseToTrayDB
    {
        get { return this.CloseToTray;}
        set { CloseToTray = value;}
    }

    public WindowBehaviorSettings()
    {
    }
}

public class AppSettingsRoot : PersistentSettings
{
    public AppSettingsRoot()
    {
    }

    protected AppSettingsRoot(UiSettings uiSettings, AppSettings3 layoutSettings, RenderingOptions themeSettings)
        : base(uiSettings, layoutSettings, themeSettings)
    {
    }

    public override UiSettings GetUiSettings()
    {
        // Each getter is a direct cast, so a section of another type throws InvalidCastException
        // and a null section returns null.
        return (UiSettings)this.uiSection;
    }

    public override AppSettings3 GetLayoutSettings()
    {
        return (AppSettings3)this.layoutSection;
    }

    public override RenderingOptions GetThemeSettings()
    {
        return (RenderingOptions)this.themeSection;
    }
}
