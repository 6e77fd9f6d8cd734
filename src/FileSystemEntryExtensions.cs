using System.IO;

/// <summary>
/// Resolves the directory that holds an entry and the entry a link points to.
/// </summary>
public static class FileSystemEntryExtensions
{
    /// <summary>The directory that holds the entry (of the link's target when <paramref name="follow"/> is true); null at a root.</summary>
    public static TDirectory ResolveParent<TDirectory, TInfo>(this FileSystemEntry entry, bool? follow = null)
        where TDirectory : FileSystemEntry where TInfo : FileSystemInfo
    {
        FileSystemInfo info = entry.CurrentInfo;
        if (follow == true && info.LinkTarget != null && info.ResolveLinkTarget(true) is TInfo target)
            info = target;
        string parent = Path.GetDirectoryName(Path.TrimEndingDirectorySeparator(info.FullName));
        return parent == null ? null : (TDirectory)(FileSystemEntry)new PhysicalDirectory(FsPath.FromString(parent));
    }

    /// <summary>The entry at the final target of the link; the entry itself when it is no link or does not exist.</summary>
    public static TEntry ResolveLinkEntry<TEntry, TInfo>(this TEntry entry, bool? exists = null)
        where TEntry : FileSystemEntry where TInfo : FileSystemInfo
    {
        FileSystemInfo info = entry.CurrentInfo;
        if (!(exists ?? info.Exists) || info.LinkTarget == null || info.ResolveLinkTarget(true) is not TInfo target)
            return entry;
        return (TEntry)(target is DirectoryInfo ? (FileSystemEntry)new PhysicalDirectory(FsPath.FromString(target.FullName)) : new FileEntry(target.FullName));
    }
}
