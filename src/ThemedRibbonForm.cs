/*
 * Ribbon form that restores and saves its window placement and, when `useCustomFrame` is set,
 * replaces the standard frame by switching border styles on resize and handling non-client window
 * messages itself. The constructor applies the stored settings, and OnLoad applies them again once
 * the components exist before setting `isLoaded`. Only after that do resize, move and monitor
 * changes save the placement. WndProc sends each message to a handler whose return value decides
 * whether BaseWndProc still runs. In design mode the lifecycle overrides skip placement, theme and
 * frame work.
 */
using DevComponents.DotNetBar;
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

#nullable disable

public partial class ThemedRibbonForm : Office2007RibbonForm
{
    public ThemedRibbonForm(WindowPlacementSettings settings)
    {
        placementSettings = settings;
        // In the designer only the settings are stored; placement and the glass setting are left
        // untouched.
        if (DesignEnvironment.IsDesignMode)
            return;
        if (settings != null)
            WindowPlacement.Apply(this, settings, false);
        EnableGlass = false;
    }

    public WindowTheme ThemeStyle => WindowTheme.Office2007;

    protected virtual NotifyIcon TrayIcon => trayIcon;

    protected virtual bool IsTrayEnabled => true;

    protected sealed override void OnLoad(EventArgs e)
    {
        if (!DesignEnvironment.IsDesignMode)
            InitializeComponent();
        SuspendLayout();
        base.OnLoad(e);
        ResumeLayout(true);
        if (DesignEnvironment.IsDesignMode)
            return;
        // Placement is applied a second time, now with true, after the controls exist; then the
        // theme is applied and the current state is kept in `restoreWindowState`.
        if (placementSettings != null)
            WindowPlacement.Apply(this, placementSettings, true);
        ThemePresets.Manager.ApplyTo(this);
        restoreWindowState = WindowState;
        // Set last, so the Resize and Move events raised while loading do not overwrite the stored
        // placement.
        isLoaded = true;
    }

    protected override void OnFormClosing(FormClosingEventArgs e)
    {
        if (DesignEnvironment.IsDesignMode)
            return;
        // Placement is saved before the base raises FormClosing, so it is stored even if a handler
        // cancels the close.
        WindowPlacement.Save(this);
        base.OnFormClosing(e);
    }

    protected override void OnResize(EventArgs e)
    {
        if (DesignEnvironment.IsDesignMode)
        {
            base.OnResize(e);
            return;
        }
        if (useCustomFrame)
        {
            // Fixed3D acts only as a "no change" marker: it remains when the window is minimized
            // or already has the wanted style. Example: maximizing a Sizable window gives None,
            // restoring a None window gives Sizable.
            FormBorderStyle style = FormBorderStyle.Fixed3D;
            FormWindowState state = WindowState;
            if (state == FormWindowState.Maximized && FormBorderStyle != FormBorderStyle.None)
            {
                style = FormBorderStyle.None;
            }
            else if (state == FormWindowState.Normal && FormBorderStyle != FormBorderStyle.Sizable)
            {
                style = FormBorderStyle.Sizable;
            }

            if (style == FormBorderStyle.None || style == FormBorderStyle.Sizable)
            {
                // The state is set to Normal before the border changes and back to Maximized
                // afterwards, so the style is switched on a non-maximized window and the window
                // ends in its earlier state.
                SuspendLayout();
                WindowState = FormWindowState.Normal;
                FormBorderStyle = style;
                // With a positive `cornerSize` the top-left corner size is used in the normal
                // state and set to 0 when maximized.
                if (cornerSize > 0)
                {
                    if (state == FormWindowState.Normal)
                    {
                        TopLeftCornerSize = cornerSize;
                    }
                    else if (state == FormWindowState.Maximized)
                    {
                        TopLeftCornerSize = 0;
                    }
                }

                if (state == FormWindowState.Maximized)
                {
                    WindowState = FormWindowState.Maximized;
                }

                ResumeLayout();
            }
        }

        base.OnResize(e);
        if (isLoaded)
        {
            WindowPlacement.Save(this);
        }
    }

    protected override void OnMove(EventArgs e)
    {
        base.OnMove(e);
        if (DesignEnvironment.IsDesignMode)
            return;
        if (isLoaded)
        {
            WindowPlacement.Save(this);
        }
    }

    protected override Rectangle GetClientRectangle(Rectangle rect)
    {
        // With the custom frame the whole given rectangle counts as client area.
        if (!useCustomFrame)
        {
            return base.GetClientRectangle(rect);
        }

        return rect;
    }

    private void UpdateMonitorBounds()
    {
        // Runs on each WM_WINDOWPOSCHANGED but acts only when the monitor handle changes.
        // `lastMonitor` is updated before the frame check, so a monitor change while not maximized
        // is recorded and not handled later.
        nint monitor = NativeMethods2.MonitorFromWindow(Handle, 2);
        if (monitor == lastMonitor)
        {
            return;
        }

        lastMonitor = monitor;
        if (!useCustomFrame || base.WindowState != FormWindowState.Maximized || base.FormBorderStyle != FormBorderStyle.None)
        {
            return;
        }

        // A borderless maximized window is resized to the new screen's working area without
        // changing z-order or activating it.
        Rectangle workingArea = Screen.FromHandle(Handle).WorkingArea;
        NativeMethods2.SetWindowPos(Handle, IntPtr.Zero, workingArea.X, workingArea.Y, workingArea.Width, workingArea.Height, SetWindowPosFlags.NoZOrder | SetWindowPosFlags.NoActivate | SetWindowPosFlags.NoOwnerZOrder);
        if (isLoaded)
        {
            WindowPlacement.Save(this);
        }
    }

    protected override void WndProc(ref Message m)
    {
        // True means the message still reaches BaseWndProc after the switch; messages not listed
        // always pass through.
        bool flag = true;
        switch ((WindowsMessageFlag)m.Msg)
        {
            case WindowsMessageFlag.WM_MOUSEACTIVATE:
                flag = WindowsMessageMouseActivate(ref m);
                break;
            case WindowsMessageFlag.WM_SETTEXT:
                flag = base.WindowsMessageSetText(ref m);
                break;
            case WindowsMessageFlag.WM_SETICON:
                flag = WindowsMessageSetIcon(ref m);
                break;
            case WindowsMessageFlag.WM_NCCALCSIZE:
                // The base computes the non-client size first; with the custom frame its result is
                // then replaced by 0, and BaseWndProc is skipped.
                base.WndProc(ref m);
                if (useCustomFrame)
                {
                    m.Result = new IntPtr(0);
                }

                flag = false;
                break;
            case WindowsMessageFlag.WM_WINDOWPOSCHANGED:
                UpdateMonitorBounds();
                flag = WindowsMessageWindowsPosChanged(ref m);
                break;
            case WindowsMessageFlag.WM_NCHITTEST:
                flag = WindowsMessageNCHitTest(ref m);
                break;
            case WindowsMessageFlag.WM_NCPAINT:
                flag = WindowsMessageNCPaint(ref m);
                break;
            case WindowsMessageFlag.WM_NCACTIVATE:
                flag = WindowsMessageNCActivate(ref m);
                break;
            case WindowsMessageFlag.WM_NCMOUSEMOVE:
                flag = base.WindowsMessageNCMouseMove(ref m);
                break;
            case WindowsMessageFlag.WM_NCLBUTTONDOWN:
                flag = WindowsMessageNCLButtonDown(ref m);
                break;
            case WindowsMessageFlag.WM_NCLBUTTONUP:
                flag = WindowsMessageNCLButtonUp(ref m);
                break;
            case WindowsMessageFlag.WM_NCLBUTTONDBLCLK:
                flag = WindowsMessageNCDblClk(ref m);
                break;
            case WindowsMessageFlag.WM_INITMENUPOPUP:
                // Consumed, so these messages never reach BaseWndProc.
                flag = false;
                break;
            case WindowsMessageFlag.WM_UAHDRAWMENU:
            case WindowsMessageFlag.WM_NCUAHDRAWCAPTION:
                flag = false;
                break;
            case WindowsMessageFlag.WM_NCMOUSELEAVE:
                flag = WindowsMessageNCMouseLeave(ref m);
                break;
            case WindowsMessageFlag.WM_GETMINMAXINFO:
                // For borderless windows only, the maximize limits are rewritten so maximizing
                // fills the working area. MaxPosition is relative to the monitor: bounds at
                // (1920,0) with working area (1920,0,1920,1040) give position (0,0) and size
                // 1920x1040. The message then still goes to BaseWndProc.
                if (base.FormBorderStyle == FormBorderStyle.None)
                {
                    MinMaxInfo info = Marshal.PtrToStructure<MinMaxInfo>(m.LParam);
                    Screen screen = Screen.FromHandle(Handle);
                    info.MaxPosition.X = screen.WorkingArea.Left - screen.Bounds.Left;
                    info.MaxPosition.Y = screen.WorkingArea.Top - screen.Bounds.Top;
                    info.MaxSize.X = screen.WorkingArea.Width;
                    info.MaxSize.Y = screen.WorkingArea.Height;
                    Marshal.StructureToPtr(info, m.LParam, fDeleteOld: true);
                }

                break;
        }

        if (flag)
        {
            BaseWndProc(ref m);
        }
    }
}
