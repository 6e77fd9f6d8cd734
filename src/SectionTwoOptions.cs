using System.Text.Json;
using System.Text.Json.Serialization;

/// <summary>Settings storage: where the primary settings file lives, its name and how it is read.</summary>
public class SectionTwoOptions
{
    private JsonSerializerOptions serializerOptions;

    /// <summary>Settings files are read strictly (unknown content is an error).</summary>
    public bool ReadStrictly;

    /// <summary>The folder kind of the primary settings file.</summary>
    public StorageLocation PrimaryFolderKind = StorageLocation.User;

    public StorageLocation PrimaryLocation { get => PrimaryFolderKind; set => PrimaryFolderKind = value; }

    public bool UseStrictResults { get => ReadStrictly; set => ReadStrictly = value; }

    public string SettingsFileName { get; set; } = "settings.json";

    public JsonSerializerOptions SerializerOptions => serializerOptions ??= new JsonSerializerOptions
    {
        WriteIndented = true,
        DefaultIgnoreCondition = JsonIgnoreCondition.WhenWritingNull,
        NumberHandling = JsonNumberHandling.AllowReadingFromString,
        TypeInfoResolver = SettingsSerializerContext.Resolver,
    };
}
