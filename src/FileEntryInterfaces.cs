/// <summary>
/// A file-system entry (file or directory) that FsPath and the entry enumerators work with.
/// </summary>
public interface IFileEntry
{
}

/// <summary>
/// An entry that carries the created, modified and accessed times of a file-system entry.
/// </summary>
public interface ITimestampedEntry
{
}

/// <summary>
/// An entry whose file can be opened; IsPresent tells whether the file is there.
/// </summary>
public interface IDirectoryAccess
{
    bool IsPresent => this is Microsoft.Extensions.FileProviders.IFileInfo file && file.Exists;
}

/// <summary>
/// A source that entries are resolved from by key.
/// </summary>
public interface IEntrySource
{
}

/// <summary>
/// A provider of named paths.
/// </summary>
public interface IPathProvider
{
}

/// <summary>
/// An entry that can be a link to another entry or name one (file-system entries, NamedValue).
/// </summary>
public interface ILinkableEntry
{
}
