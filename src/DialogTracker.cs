using System.Windows.Forms;

/// <summary>
/// Remembers where the user left a dialog: its bounds and state, under the dialog's type name in the user's settings
/// (saved with them, as the main window's placement is).
/// </summary>
public sealed class DialogTracker
{
    public void Track(Form dialog)
    {
        if (dialog == null || dialog.IsDisposed || dialog.WindowState == FormWindowState.Minimized)
            return;
        var placement = new WindowPlacementSettings(dialog.GetType().Name)
        {
            Bounds = dialog.WindowState == FormWindowState.Normal ? dialog.Bounds : dialog.RestoreBounds,
            State = dialog.WindowState
        };
        placement.Store();
    }
}
