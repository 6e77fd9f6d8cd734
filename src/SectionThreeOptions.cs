/// <summary>Third section of <see cref="AppConfig"/>: file handling.</summary>
public class SectionThreeOptions
{
    /// <summary>The file kept when a settings folder is cleared.</summary>
    public string KeepFileName { get; set; } = "settings.json";
}
