public partial class PersistentSettings
{
    /// <summary>The user, roaming and machine sections under the names the derived settings read them by.</summary>
    protected ServiceKind uiSection => userSettings;

    protected ConfigBase layoutSection => roamingSettings;

    protected ConfigurationValidator themeSection => machineSettings;

    public virtual ServiceKind GetUiSettings() => userSettings;

    public virtual ConfigBase GetLayoutSettings() => roamingSettings;

    public virtual ConfigurationValidator GetThemeSettings() => machineSettings;

    /// <summary>Puts the settings of the flagged locations (user, roaming, machine) back to their defaults and saves them.</summary>
    private static void ResetSettings<TPrimary, TUser, TRoaming, TMachine>(StorageLocation flags)
        where TPrimary : PersistentSettings, IRecordModel, new()
        where TUser : ServiceKind, IRecordModel, new()
        where TRoaming : ConfigBase, IRecordModel, new()
        where TMachine : ConfigurationValidator, IRecordModel, new()
    {
        pendingFlags = StorageLocation.None;
        if (current == null)
            return;
        if (FlagHelper.HasFlag(flags, StorageLocation.User))
            (current.userSettings = new TUser()).SaveSettings();
        if (FlagHelper.HasFlag(flags, StorageLocation.Roaming))
            (current.roamingSettings = new TRoaming()).SaveSettings();
        if (FlagHelper.HasFlag(flags, StorageLocation.Machine))
            (current.machineSettings = new TMachine()).SaveSettings();
    }
}
