using System;
using System.Runtime.InteropServices;

/// <summary>Native checks of the taskbar features.</summary>
public static class NativeMethods
{
    /// <summary>The taskbar's progress interface (ITaskbarList3) can be created on this system.</summary>
    public static bool IsAvailable()
    {
        try
        {
            return TaskbarList.Instance is not null;
        }
        catch (Exception e) when (e is COMException or InvalidCastException)
        {
            return false;
        }
    }
}
