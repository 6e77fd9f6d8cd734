/*
 * Describes a directory on disk by its path, with a cached file-system info, and presents it to
 * the entry interfaces it implements.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

public partial class PhysicalDirectory : IEntryDerived<CatalogSource, FileSystemEntry, PhysicalDirectory, FileEntry>, IIdentified2<PhysicalDirectory>,
    IEnumerable<FileEntry>, IEnumerable<FileSystemEntry>, ITreeNode<FileSystemEntry>
{
    private static readonly EnumerationOptions recursiveOptions;
    private static readonly EnumerationOptions topLevelOptions;
    private static Func<string> currentDirectoryProvider;
    private static Func<string?>? baseDirectoryProvider;
    private static FsPath? tempPath;
    private static PhysicalDirectory? tempDirectory;

    private PhysicalDirectory? parent;
    private bool isSymbolicLink;
    private bool isSymbolicLinkChecked;

    /// <summary>A directory at the path; a checked path is made rooted first.</summary>
    public PhysicalDirectory(FsPath path, bool check = false) : base(check ? path.ToRooted() : path)
    {
    }

    /// <summary>
    /// The path comes from the info's full name, and the info itself is kept as the cached info.
    /// </summary>
    public PhysicalDirectory(DirectoryInfo info, bool check) : this(FsPath.FromString(info.FullName), check)
    {
        cachedInfo = info;
    }

    private FileSystemInfo CachedSystemInfo
    {
        get => cachedInfo;
        set => cachedInfo = value;
    }

    /// <summary>
    /// Computed through GetParent on each read.
    /// </summary>
    public PhysicalDirectory? ParentDirectory => GetParent();

    /// <summary>
    /// For EntryStore, presence means Exists and the context is the parent directory.
    /// </summary>
    bool EntryStore.IsPresent => Exists;

    EntryStore EntryStore.Context => ParentDirectory;

    /// <summary>
    /// Always appends the raw full path and reports success.
    /// </summary>
    public bool CanAppend(StringBuilder builder)
    {
        builder.Append(FullPath.RawPath);
        return true;
    }
}
