/// <summary>Base of settings that roam with the user, kept in their own file.</summary>
public class ConfigBase : CollectionSettingsBase, IRecordModel
{
    /// <summary>The file these settings are kept in.</summary>
    public static FileEntry SettingsFile
        => FileEntry.FromPathValue(FsPath.JoinStringPart(CliApplication.Current.ApplicationDataDirectory.EntryValue, "roaming.json"));

    public override bool SaveSettings() => SaveTo(SettingsFile);
}
