/// <summary>
/// A window, control or task dialog that the program shows to the user and can toggle.
/// </summary>
public interface IDialogItem
{
}
