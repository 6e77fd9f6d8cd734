using System.Drawing;
using System.Runtime.InteropServices;

/// <summary>The MINMAXINFO a window gets with WM_GETMINMAXINFO: its maximised size and position and its tracking limits.</summary>
[StructLayout(LayoutKind.Sequential)]
public struct MinMaxInfo
{
    public Point Reserved;
    public Point MaxSize;
    public Point MaxPosition;
    public Point MinTrackSize;
    public Point MaxTrackSize;
}
