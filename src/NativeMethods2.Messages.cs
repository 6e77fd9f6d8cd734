using System.Runtime.InteropServices;

public static partial class NativeMethods2
{
    private const int WM_COPYDATA = 0x004A;

    [DllImport("user32.dll")]
    [return: MarshalAs(UnmanagedType.Bool)]
    public static extern bool GetClientRect(nint window, ref IntRectangle rect);

    [DllImport("user32.dll")]
    public static extern int FillRect(nint deviceContext, ref IntRectangle rect, nint brush);

    [DllImport("user32.dll")]
    [return: MarshalAs(UnmanagedType.Bool)]
    private static extern bool FlashWindowEx(nint info);

    [DllImport("user32.dll")]
    private static extern nint SendMessage(nint window, int message, nint wParam, ref MessageData data);

    /// <summary>
    /// Hands <paramref name="data"/> to the window: a flash request (its data a FLASHWINFO) flashes the window,
    /// any other data is sent to it as WM_COPYDATA.
    /// </summary>
    public static void Send(nint window, ref MessageData data)
    {
        if (data.Kind == MessageKind.Flash && data.Data != 0)
        {
            FlashInfoStruct info = Marshal.PtrToStructure<FlashInfoStruct>(data.Data);
            info.Window = window;
            info.Size = (uint)Marshal.SizeOf<FlashInfoStruct>();
            Marshal.StructureToPtr(info, data.Data, false);
            FlashWindowEx(data.Data);
            return;
        }
        SendMessage(window, WM_COPYDATA, 0, ref data);
    }
}
