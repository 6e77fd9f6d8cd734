/*
 * Declares user32 entry points for reparenting, focusing, moving, sizing and ordering windows,
 * changing window and class values, and getting device contexts and monitors. Each is a direct
 * P/Invoke with no logic of its own.
 */
using System;
using System.Runtime.InteropServices;

/// <summary>Win32 calls the program makes on windows: parenting, focus, placement and painting.</summary>
public static partial class NativeMethods2
{
    /// <summary>
    /// SetLastError lets callers read the Win32 error through Marshal.GetLastWin32Error after a
    /// failed call.
    /// </summary>
    [DllImport("user32.dll", SetLastError = true)]
    public static extern nint SetParent(nint child, nint newParent);

    /// <summary>
    /// Bound to the wide-character SetWindowLongPtrW; HandleRef keeps the owning object alive for
    /// the length of the call.
    /// </summary>
    [DllImport("user32.dll", EntryPoint = "SetWindowLongPtrW", SetLastError = true)]
    public static extern nint SetWindowLongPtr(HandleRef window, int index, nint value);

    [DllImport("user32.dll")]
    public static extern nint SetFocus(nint window);

    [DllImport("user32.dll", SetLastError = true)]
    [return: MarshalAs(UnmanagedType.Bool)]
    public static extern bool MoveWindow(nint window, int x, int y, int width, int height, [MarshalAs(UnmanagedType.Bool)] bool repaint);

    [DllImport("user32.dll", EntryPoint = "SetClassLongPtrW", SetLastError = true)]
    public static extern nint SetClassLongPtr(nint window, int index, nint value);

    [DllImport("user32.dll")]
    public static extern nint GetDC(nint window);

    /// <summary>
    /// Each device context got from GetDC is given back here.
    /// </summary>
    [DllImport("user32.dll")]
    public static extern int ReleaseDC(nint window, nint deviceContext);

    [DllImport("user32.dll")]
    public static extern nint MonitorFromWindow(nint window, uint flags);

    [DllImport("user32.dll", SetLastError = true)]
    [return: MarshalAs(UnmanagedType.Bool)]
    public static extern bool SetWindowPos(nint window, nint insertAfter, int x, int y, int width, int height, SetWindowPosFlags flags);
}
