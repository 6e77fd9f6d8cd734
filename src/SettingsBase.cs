/// <summary>Base of settings objects of a view.</summary>
public abstract class SettingsBase
{
}
