using System;
using System.Runtime.InteropServices;

/// <summary>
/// What FlashWindowEx flashes (FLASHW_*).
/// </summary>
[Flags]
public enum FlashInfoFlags : uint
{
    Stop = 0,
    Caption = 1,
    Tray = 2,
    All = Caption | Tray,
    Timer = 4,
    TimerNoForeground = 12,
}

/// <summary>
/// How many times a window flashes.
/// </summary>
public enum FlashInfoCount : uint
{
    Default = 3,
}

/// <summary>
/// FLASHWINFO.
/// </summary>
[StructLayout(LayoutKind.Sequential)]
public struct FlashInfoStruct
{
    public uint Size;
    public nint Window;
    public FlashInfoFlags Flags;
    public FlashInfoCount Count;
    public uint Timeout;
}

/// <summary>
/// A message with data sent to a window (COPYDATASTRUCT).
/// </summary>
[StructLayout(LayoutKind.Sequential)]
public struct MessageData
{
    public MessageKind Kind;
    public int Size;
    public nint Data;
}
