using System;
using System.Runtime.InteropServices;

/// <summary>The Windows taskbar's progress display of a window (ITaskbarList3).</summary>
public sealed class TaskbarList
{
    private static TaskbarList instance;
    private readonly ITaskbarList3 taskbar;

    private TaskbarList()
    {
        taskbar = (ITaskbarList3)new TaskbarInstance();
        taskbar.HrInit();
    }

    public static TaskbarList Instance => instance ??= new TaskbarList();

    public void SetProgressValue(nint window, ulong completed, ulong total) => taskbar.SetProgressValue(window, completed, total);

    public void SetProgressState(nint window, TaskbarProgressState state) => taskbar.SetProgressState(window, (int)state);

    [ComImport]
    [Guid("56FDF344-FD6D-11d0-958A-006097C9A090")]
    [ClassInterface(ClassInterfaceType.None)]
    private class TaskbarInstance
    {
    }

    [ComImport]
    [Guid("ea1afb91-9e28-4b86-90e9-9e9f8a5eefaf")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    private interface ITaskbarList3
    {
        void HrInit();
        void AddTab(nint window);
        void DeleteTab(nint window);
        void ActivateTab(nint window);
        void SetActiveAlt(nint window);
        void MarkFullscreenWindow(nint window, [MarshalAs(UnmanagedType.Bool)] bool fullscreen);
        void SetProgressValue(nint window, ulong completed, ulong total);
        void SetProgressState(nint window, int state);
    }
}
