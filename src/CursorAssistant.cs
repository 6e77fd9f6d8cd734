using System.Windows.Forms;
using Control = System.Windows.Forms.Control;
using Cursor = System.Windows.Forms.Cursor;

/// <summary>Shows the wait cursor over a control while it works.</summary>
public static class CursorAssistant
{
    public static WaitCursor ShowWaitCursor(Control control)
    {
        var wait = new WaitCursor(control, control?.Cursor, control?.UseWaitCursor ?? false);
        if (control != null)
        {
            control.UseWaitCursor = true;
            control.Cursor = Cursors.WaitCursor;
        }
        Cursor.Current = Cursors.WaitCursor;
        return wait;
    }

    /// <summary>The cursor the control had; <see cref="Restore"/> gives it back.</summary>
    public readonly struct WaitCursor(Control control, Cursor cursor, bool useWaitCursor)
    {
        public void Restore()
        {
            if (control != null && !control.IsDisposed)
            {
                control.UseWaitCursor = useWaitCursor;
                control.Cursor = cursor;
            }
            Cursor.Current = Cursors.Default;
        }
    }
}
