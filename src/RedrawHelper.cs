using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Control = System.Windows.Forms.Control;

/// <summary>Stops and restarts the drawing of a control (WM_SETREDRAW) while it is changed in many steps.</summary>
public static class RedrawHelper
{
    private const int WM_SETREDRAW = 0x000B;

    [DllImport("user32.dll")]
    private static extern nint SendMessage(nint hWnd, int msg, nint wParam, nint lParam);

    /// <summary>Stops drawing <paramref name="control"/>; also its layout when <paramref name="suspendLayout"/> is set.</summary>
    public static void Suspend(Control control, bool suspendLayout)
    {
        if (control == null || control.IsDisposed)
            return;
        if (suspendLayout)
            control.SuspendLayout();
        if (control.IsHandleCreated)
            SendMessage(control.Handle, WM_SETREDRAW, 0, 0);
    }

    /// <summary>Draws <paramref name="control"/> again: resumes its layout when asked, invalidates it (with its children when asked) and repaints it at once when asked.</summary>
    public static void Resume(Control control, bool invalidate, bool invalidateChildren, bool resumeLayout)
    {
        if (control == null || control.IsDisposed)
            return;
        if (control.IsHandleCreated)
            SendMessage(control.Handle, WM_SETREDRAW, 1, 0);
        if (resumeLayout)
            control.ResumeLayout(true);
        if (invalidate || invalidateChildren)
            control.Invalidate(invalidateChildren);
        if (invalidate)
            control.Update();
    }

    public static void SetRedraw(Control control, bool redraw)
    {
        if (redraw)
            Resume(control, false, false, false);
        else
            Suspend(control, false);
    }

    public static void ResumeRedraw(Control control, bool invalidate, bool invalidateChildren, bool resumeLayout)
        => Resume(control, invalidate, invalidateChildren, resumeLayout);
}
