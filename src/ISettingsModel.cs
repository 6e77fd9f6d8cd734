/// <summary>A settings model that can be saved.</summary>
public interface ISettingsModel
{
    bool SaveSettings();
}
