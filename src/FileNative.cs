using System;
using System.IO;
using System.Runtime.InteropServices;
using Microsoft.Win32.SafeHandles;

/// <summary>
/// kernel32 file calls that System.IO does not offer.
/// </summary>
public static class FileNative
{
    [DllImport("kernel32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
    public static extern SafeFileHandle CreateFile(string fileName, NativeFileAccess access, FileShare share, nint securityAttributes,
        FileMode creationDisposition, NativeFileFlags flags, nint templateFile);

    [DllImport("kernel32.dll", SetLastError = true)]
    [return: MarshalAs(UnmanagedType.Bool)]
    public static extern bool DeviceIoControl(SafeFileHandle device, uint ioControlCode, nint inBuffer, uint inBufferSize,
        nint outBuffer, uint outBufferSize, out uint bytesReturned, nint overlapped);

    [DllImport("kernel32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
    [return: MarshalAs(UnmanagedType.Bool)]
    public static extern bool CreateHardLink(string fileName, string existingFileName, nint securityAttributes);

    /// <summary>
    /// Clears the last Win32 error, so that a later check reads only what follows.
    /// </summary>
    public static void Reset() => Marshal.SetLastPInvokeError(0);
}
