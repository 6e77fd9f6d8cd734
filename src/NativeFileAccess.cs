using System;

/// <summary>
/// Access rights for CreateFile (GENERIC_*).
/// </summary>
[Flags]
public enum NativeFileAccess : uint
{
    None = 0,
    GenericWrite = 0x40000000,
    GenericRead = 0x80000000,
}

/// <summary>
/// Flags for CreateFile (FILE_FLAG_*).
/// </summary>
[Flags]
public enum NativeFileFlags : uint
{
    None = 0,
    OpenReparsePoint = 0x00200000,
    BackupSemantics = 0x02000000,
}

/// <summary>
/// Win32 errors of the reparse point calls (ERROR_*_REPARSE_*); None for any other error.
/// </summary>
public enum ReparseError
{
    None = 0,
    NotAReparsePoint = 4390,
    ReparseAttributeConflict = 4391,
    InvalidReparseData = 4392,
    ReparseTagInvalid = 4393,
    ReparseTagMismatch = 4394,
    ReparsePointEncountered = 4395,
}
