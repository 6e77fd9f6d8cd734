/// <summary>Something that saves itself.</summary>
public interface ISavable
{
    bool SaveSettings();
}
