using System.IO;

/// <summary>
/// Открывает дескриптор тома, на котором лежит каталог.
/// </summary>
public static class FileHandleFactory
{
    /// <summary>
    /// Возвращает обёртку дескриптора или <c>null</c>, если его не удалось открыть.
    /// </summary>
    public static FileHandleWrapper OpenFileHandle(PhysicalDirectory directory)
    {
        if (!directory.Exists || !FsPath.IsDriveRooted(directory.FullPath.RawPath)) return null;
        using var handle = FileNative.CreateFile(Strings.Lookup("") + directory.FullPath.AsSpan.Slice(0, 2).ToString(), NativeFileAccess.None, FileShare.ReadWrite, 0, FileMode.Open, NativeFileFlags.BackupSemantics, 0);
        return handle.IsInvalid ? null : new FileHandleWrapper(handle);
    }
}
