/// <summary>
/// The reparse tag of a file-system entry (IO_REPARSE_TAG_*): what kind of link it is.
/// </summary>
public enum LinkInfo : uint
{
    None = 0,
    MountPoint = 0xA0000003,
    SymbolicLink = 0xA000000C,
    LxSymbolicLink = 0xA000001D,
}
