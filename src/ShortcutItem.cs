/// <summary>A keyboard shortcut kept in the user interface settings.</summary>
public class ShortcutItem
{
}
