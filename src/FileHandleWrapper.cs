using Microsoft.Win32.SafeHandles;

/// <summary>
/// Holds an open file or volume handle.
/// </summary>
public sealed class FileHandleWrapper
{
    public FileHandleWrapper(SafeFileHandle handle) => Handle = handle;

    public SafeFileHandle Handle { get; }
}
