/// <summary>
/// Settings with layout (user), tooltip (roaming) and service (machine) parts.
/// </summary>
public abstract partial class SettingsProviderBase : PersistentSettings
{
    /// <summary>The user part.</summary>
    protected ServiceKind UserPart => UserSettings;

    /// <summary>The roaming part.</summary>
    protected ConfigBase RoamingPart => RoamingSettings;

    /// <summary>The machine part.</summary>
    protected ConfigurationValidator MachinePart => MachineSettings;

    public abstract LayoutOptionsBase CreateLayoutOptions();

    public abstract TooltipOptionsBase CreateTooltipOptions();

    public abstract ServiceOptionsBase CreateServiceOptions();
}
