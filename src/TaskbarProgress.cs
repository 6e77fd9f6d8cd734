using System;
using System.Runtime.InteropServices;

/// <summary>
/// Индикатор прогресса на панели задач и мигание окна.
/// </summary>
public static class TaskbarProgress
{
    /// <summary>
    /// Устанавливает значение прогресса (1–1000).
    /// </summary>
    public static void SetProgressValue(nint windowHandle, int value)
    {
        if (!PlatformInfo.IsTaskbarAvailable) return;
        try { TaskbarList.Instance.SetProgressValue(windowHandle, (ulong)MathUtil.Clamp(value, 1, 1000), 1000uL); }
        catch { }
    }

    /// <summary>
    /// Убирает индикатор прогресса.
    /// </summary>
    public static void ClearProgress(nint windowHandle)
    {
        if (!PlatformInfo.IsTaskbarAvailable) return;
        try { TaskbarList.Instance.SetProgressState(windowHandle, TaskbarProgressState.None); }
        catch { }
    }

    /// <summary>
    /// Устанавливает состояние индикатора прогресса.
    /// </summary>
    public static void SetProgressState(nint windowHandle, TaskbarProgressState state)
    {
        if (!PlatformInfo.IsTaskbarAvailable) return;
        try { TaskbarList.Instance.SetProgressState(windowHandle, state); }
        catch { }
    }

    /// <summary>
    /// Применяет параметры окна, при необходимости сначала мигнув им.
    /// </summary>
    public static void ApplyWindowFlags(nint windowHandle, ref TaskbarWindowInfo info, bool flash = true)
    {
        if (PlatformInfo.IsFlashSupported && flash is not false) FlashWindow(windowHandle);
        NativeMethods.SetWindowInfo(windowHandle, ref info);
    }

    /// <summary>
    /// Заставляет окно мигать.
    /// </summary>
    public static void FlashWindow(nint windowHandle)
    {
        var info = new FlashInfoStruct();
        var size = Marshal.SizeOf<FlashInfoStruct>(info);
        info.Flags = FlashInfoFlags.All; info.Count = FlashInfoCount.Default;
        var buffer = Marshal.AllocHGlobal(size); Marshal.StructureToPtr(info, buffer, false);
        var data = new MessageData(); data.Kind = MessageKind.Flash; data.Size = size; data.Data = buffer;
        NativeMethods2.Send(windowHandle, ref data);
        Marshal.FreeHGlobal(buffer);
    }
}
