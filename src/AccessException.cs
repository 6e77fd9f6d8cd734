/// <summary>
/// A file-system entry could not be read, written, moved or linked as asked.
/// </summary>
public sealed class AccessException : ValuedException<FsPath, AccessException.ErrorCode>
{
    public AccessException(ErrorCode code, FsPath path, string message)
        : base(BindingOptions<FsPath>.FromNotNull(path), code, StringExtensions.JoinWithSeparator(code.ToString(), message, ": ", false), null)
    {
        Code = code;
        Path = path;
    }

    public ErrorCode Code { get; }

    public FsPath Path { get; }

    /// <summary>The Win32 error the failed call left, when there was one.</summary>
    public int Win32ErrorCode { get; set; }

    public enum ErrorCode
    {
        None = 0,
        AlreadyExists,
        ExternalOverwrite,
        InvalidDataIdentifier,
        InvalidName,
        InvalidOperation,
        IsDirectory,
        LinkTargetNotFound,
        NotADirectory,
        NotAFile,
        NotSupported,
        ReadOnly,
        ReparsePointFailed,
        RootReached,
        StructureNotSupported,
    }
}
