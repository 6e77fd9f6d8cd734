using System.Text.Json.Serialization;

/// <summary>Base of the user's settings (local folder); also holds the log options, kept in their own file.</summary>
public class ServiceKind : CollectionSettingsBase, IRecordModel
{
    /// <summary>The file these settings are kept in.</summary>
    public static FileEntry SettingsFile
        => FileEntry.FromPathValue(FsPath.JoinStringPart(CliApplication.Current.UserDataDirectory.EntryValue, "user.json"));

    private LogOptions logging;

    /// <summary>Log settings.</summary>
    [JsonPropertyName("Logging")]
    public LogOptions Logging
    {
        get => logging ??= new DefaultLogOptions();
        set => logging = value;
    }

    public override bool SaveSettings() => SaveTo(SettingsFile);
}
