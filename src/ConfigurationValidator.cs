/// <summary>Base of settings of the machine, kept in their own file.</summary>
public class ConfigurationValidator : CollectionSettingsBase, IRecordModel
{
    /// <summary>The file these settings are kept in.</summary>
    public static FileEntry SettingsFile
        => FileEntry.FromPathValue(FsPath.JoinStringPart(CliApplication.Current.LocalDataDirectory.EntryValue, "machine.json"));

    public override bool SaveSettings() => SaveTo(SettingsFile);
}
