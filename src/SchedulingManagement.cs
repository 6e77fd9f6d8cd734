/*
 * Specializes the entry model for files: constructors build a full or rooted FsPath, reads and
 * writes go straight to System.IO.File on the raw path text, and the entry also serves as an
 * IFileInfo. Copying picks by link mode between copying bytes, recursing into the link target, or
 * recreating the link at the destination, then optionally copies metadata from the source or its
 * resolved target. Deletion uses TryClearReadOnly first and can report success after a failure if
 * the file is gone. CreateLink makes symbolic links through File.CreateSymbolicLink, and the other
 * kind only on Windows through FileOperations.CopyEntry.
 */
using System;
using System.IO;
using Microsoft.Extensions.FileProviders;

public partial class FileEntry : FileSystemEntry, IMultiCapable, IKeyed4, IEntryMetadata, IEntryEquality, IKeyed2<FsPath, PlaceholderSpan>, IEmitter<string>, INamedKey, IDefaultable2, IAttributesSource, IRenderable, IOptionalRange, ITimestamped2, IReadinessCheck, IDirectoryAccess, IFileEntry, ITimestampedEntry, IMoment, IStamped, ITimestamped, IDateSource, ILinkableEntry, IFileInfo
{
    /// <summary>
    /// Holds EntryInfo cast to FileInfo, reused without a refresh, which is enough for path-derived
    /// values such as Extension.
    /// </summary>
    private FileInfo cachedFileInfo;
    /// <summary>
    /// The resolved link entry, computed once; a null result is not kept, so resolution is retried
    /// on the next call.
    /// </summary>
    private FileEntry linkTargetEntry;

    static ModifierKind IRenderable.GetEntryFlags()
    {
        return ModifierKind.All;
    }

    static ModifierKind IRenderable.GetDefaultFlags()
    {
        return ModifierKind.All;
    }

    static FileAttributes IAttributesSource.GetDefaultAttributes()
    {
        return FileAttributes.ReadOnly | FileAttributes.Hidden | FileAttributes.System | FileAttributes.Archive | FileAttributes.Normal | FileAttributes.Temporary | FileAttributes.SparseFile | FileAttributes.NotContentIndexed;
    }

    public FileEntry(string path) : base(new FsPath(path, Level3.Full, false))
    {
    }

    public FileEntry(FsPath path) : base(path.ToRooted())
    {
    }

    /// <summary>
    /// Seeds the cached info with the caller's FileInfo so EntryInfo reuses it instead of building
    /// a new one.
    /// </summary>
    public FileEntry(FileInfo info) : base(new FsPath(info.FullName, Level3.Full, false))
    {
        cachedInfo = info;
    }

    /// <summary>
    /// Only the stream's Name is used; the stream itself is not kept.
    /// </summary>
    public FileEntry(FileStream stream) : base(new FsPath(stream.Name, Level3.Full, false))
    {
    }

    private FileInfo CachedFileInfo
    {
        get { return cachedFileInfo ?? (cachedFileInfo = EntryInfo as FileInfo); }
    }

    public FileInfo FileInfo
    {
        get { return CurrentInfo as FileInfo; }
    }

    public FileSize Length
    {
        get
        {
            FileInfo info;
            // One refresh, then Length is read only if the file exists; a missing file reports
            // zero bytes instead of the exception FileInfo.Length would raise.
            return FileSize.FromBytes(CoreUtilities.SetAndReturn(FileInfo, out info).Exists ? info.Length : 0L);
        }
    }

    public override string Extension
    {
        get { return CachedFileInfo.Extension; }
    }

    public override PhysicalDirectory Parent
    {
        get { return base.Parent; }
    }

    protected internal override FileEntry GetFileEntry(bool? exists = null)
    {
        // Returns the stored entry when present, otherwise resolves the link with the given
        // existence hint and stores the result.
        return linkTargetEntry ?? (linkTargetEntry = this.ResolveLinkEntry<FileEntry, FileInfo>(exists));
    }

    Stream IFileInfo.CreateReadStream()
    {
        return Open(FileMode.Open, FileAccess.Read, FileShare.Read, FileOptions.None);
    }

    bool IFileInfo.Exists
    {
        get { return Exists; }
    }

    public static bool FileExists(string path)
    {
        return File.Exists(path);
    }

    public override bool Delete(FeatureFlags2 options = FeatureFlags2.None)
    {
        return DeleteFile(FsPath.ToRawString(fullPath), options);
    }

    public static bool DeleteFile(string path, FeatureFlags2 options = FeatureFlags2.None)
    {
        // An empty path counts as deleted, and so does a missing file when Force is set, without
        // touching the disk.
        if (StringExtensions.IsEmpty(path) || FlagHelper.HasFlag(options, FeatureFlags2.Force) && !File.Exists(path))
        {
            return true;
        }
        bool? cleared = FileSystemEntry.TryClearReadOnly(path, options);
        // False here means the file is read-only and IncludeReadOnly was not given; a null result
        // (no Force) goes ahead without clearing anything.
        if (cleared == false)
        {
            return false;
        }
        try
        {
            File.Delete(path);
        }
        catch (DirectoryNotFoundException)
        {
        }
        catch
        {
            // With VerifyOnFailure, a failed delete returns true if the file no longer exists and
            // false if even that check fails; otherwise the original exception is rethrown.
            if (FlagHelper.HasFlag(options, FeatureFlags2.VerifyOnFailure))
            {
                try
                {
                    return !File.Exists(path);
                }
                catch
                {
                    return false;
                }
            }
            throw;
        }
        return true;
    }

    public FileEntry CopyToDirectory(PhysicalDirectory directory, Gate<FsPath, FsPath> overwrite = default, FeatureFlags features = FeatureFlags.None, Window2 links = Window2.Copy, FeatureFlags2 options = FeatureFlags2.None)
    {
        // Ensures the destination directory exists and appends this file's Name; the overwrite
        // gate is evaluated on (source, target), and RelativeLinks is the only caller option
        // passed through.
        FsPath target = FsPath.JoinStringPart(directory.EnsureCreated(null, FeatureFlags.AllAttributes | FeatureFlags.AllTimestamps, false, FeatureFlags2.None).EntryValue, Name);
        return CopyTo(target, (overwrite.Evaluate(fullPath, target) ? FeatureFlags2.Overwrite : FeatureFlags2.None) | (options & FeatureFlags2.RelativeLinks), features, links);
    }

    public FileEntry CopyTo(FsPath target, FeatureFlags2 options = FeatureFlags2.Force | FeatureFlags2.IncludeReadOnly | FeatureFlags2.CreateParents, FeatureFlags features = FeatureFlags.None, Window2 links = Window2.Copy)
    {
        // Refuses to copy a missing source before creating any directories or files.
        if (!Exists)
        {
            throw FileAccessHelper.CreateFileNotFound(this, false);
        }
        if (FlagHelper.HasAnyFlag(features, FeatureFlags.AccessControl))
        {
            throw new NotSupportedException();
        }
        // Any requested feature at all turns on the metadata copy at the end.
        bool copyMetadata = features != FeatureFlags.None;
        if (FlagHelper.HasFlag(options, FeatureFlags2.CreateParents))
        {
            target.GetParent(true, false).EnsureDirectory();
        }
        FileEntry result = null;
        // Existence was just confirmed, so true is passed to skip another disk check when the
        // target is resolved for the first time.
        string linkTarget = GetLinkTarget(true);
        FileInfo source = FileInfo;
        if (links == Window2.Copy || linkTarget == null)
        {
            File.Copy(FsPath.ToRawString(fullPath), FsPath.ToRawString(target), FlagHelper.HasFlag(options, FeatureFlags2.Overwrite));
            result = FromPathValue(target);
            // When a link's content was copied, metadata is taken from the final link target, and
            // an unresolvable target throws.
            if (links == Window2.Copy && linkTarget != null && copyMetadata)
            {
                source = File.ResolveLinkTarget(FsPath.ToRawString(fullPath), true) as FileInfo ?? throw new AccessException(AccessException.ErrorCode.LinkTargetNotFound, fullPath, "");
            }
        }
        else
        {
            if (links == Window2.Follow)
            {
                // Follow copies the target file with Preserve, so a target that is itself a link
                // is recreated rather than followed again; CreateParents is removed because
                // parents were already handled.
                return new FileEntry(linkTarget).CopyTo(target, FlagHelper.RemoveFlag(options, FeatureFlags2.CreateParents), features, Window2.Preserve);
            }
            FsPath linkPath = new FsPath(linkTarget);
            if (FlagHelper.HasFlag(options, FeatureFlags2.RelativeLinks))
            {
                // Rebases the stored target so a relative link still points at the same file from
                // the new location.
                linkPath = linkPath.RebaseOnto(EntryValue, target, true, null);
            }
            // Only Overwrite is forwarded, so an existing file at the destination is replaced only
            // when the caller asked for it.
            result = CreateLink(target, linkPath, RetryOption.Symbolic, options & FeatureFlags2.Overwrite);
        }
        if (copyMetadata)
        {
            ChangeNotifier.CopyMetadata<EntryInfo, FileEntry>(new EntryInfo(source), result, features, options);
        }
        return result;
    }

    public static FileEntry CreateLink(FsPath linkPath, FsPath targetPath, RetryOption kind = RetryOption.Symbolic, FeatureFlags2 options = FeatureFlags2.None)
    {
        // None creates nothing on disk and only wraps the link path.
        if (kind == RetryOption.None)
        {
            return new FileEntry(linkPath);
        }
        // An existing file is force-deleted only with Overwrite and otherwise causes
        // AlreadyExists; an existing directory always throws.
        if (linkPath.IsExistingFile)
        {
            if (FlagHelper.HasFlag(options, FeatureFlags2.Overwrite))
            {
                DeleteFile(FsPath.ToRawString(linkPath), FeatureFlags2.Force);
            }
            else
            {
                throw new AccessException(AccessException.ErrorCode.AlreadyExists, linkPath, "");
            }
        }
        else if (linkPath.IsExistingDirectory)
        {
            throw new AccessException(AccessException.ErrorCode.IsDirectory, linkPath, "");
        }
        if (kind == RetryOption.Symbolic)
        {
            return FromFileInfo((FileInfo)File.CreateSymbolicLink(FsPath.ToRawString(linkPath), FsPath.ToRawString(targetPath)));
        }
        // Non-symbolic links are only attempted on Windows; on failure the last Win32 error is
        // turned into an exception through its HRESULT and wrapped in an IOException.
        if (PlatformInfo.IsWindows)
        {
            if (!FileOperations.CopyEntry(linkPath, targetPath))
            {
                throw new IOException(FsPath.ToRawString(linkPath), System.Runtime.InteropServices.Marshal.GetExceptionForHR(System.Runtime.InteropServices.Marshal.GetHRForLastWin32Error()));
            }
            return FromPathValue(linkPath);
        }
        throw new AccessException(AccessException.ErrorCode.NotSupported, linkPath, "");
    }

    public override bool Equals(object obj)
    {
        FileEntry other = obj as FileEntry;
        return other != null && FsPath.AreEqual(other.fullPath, fullPath);
    }

    public string ReadAllText(TextEncoding encoding = default, Tier errors = Tier.Throw)
    {
        string text = "";
        try
        {
            // With any tier other than Throw, every exception yields an empty string.
            text = File.ReadAllText(FsPath.ToRawString(fullPath), TextEncoding.ToEncoding(encoding));
        }
        catch when (errors != Tier.Throw)
        {
        }
        return text;
    }

    public string[] ReadAllLines(TextEncoding encoding = default, Tier errors = Tier.Throw)
    {
        string[] lines = Array.Empty<string>();
        // A missing file returns an empty array directly when errors are tolerated; with Throw,
        // File.ReadAllLines raises instead.
        if (errors != Tier.Throw && !File.Exists(FsPath.ToRawString(fullPath)))
        {
            return lines;
        }
        try
        {
            lines = File.ReadAllLines(FsPath.ToRawString(fullPath), TextEncoding.ToEncoding(encoding));
        }
        catch when (errors != Tier.Throw)
        {
        }
        return lines;
    }

    public FileStream Open(FileMode mode, FileAccess access, FileShare share = FileShare.Read, FileOptions options = FileOptions.None)
    {
        if (options != FileOptions.None)
        {
            // FileStreamOptions is only used when extra options are set; otherwise the simpler
            // File.Open overload is used.
            return File.Open(FsPath.ToRawString(fullPath), new FileStreamOptions { Mode = mode, Access = access, Share = share, Options = options });
        }
        return File.Open(FsPath.ToRawString(fullPath), mode, access, share);
    }

    public FileStream OpenRead(FileShare share = FileShare.Read)
    {
        return Open(FileMode.Open, FileAccess.Read, share, FileOptions.None);
    }

    public FileStream OpenWrite(FileShare share = FileShare.None)
    {
        // OpenOrCreate does not truncate, so bytes past the end of new writes stay in an existing
        // file.
        return Open(FileMode.OpenOrCreate, FileAccess.ReadWrite, share, FileOptions.None);
    }

    public void WriteText(string text, bool append = false, TextEncoding encoding = default)
    {
        // Appends only to an existing file; otherwise WriteAllText creates the file or replaces
        // its contents.
        if (append && Exists)
        {
            File.AppendAllText(FsPath.ToRawString(fullPath), text, TextEncoding.ToEncoding(encoding));
            return;
        }
        File.WriteAllText(FsPath.ToRawString(fullPath), text, TextEncoding.ToEncoding(encoding));
    }

    public static FileEntry FromPath(string path)
    {
        return new FileEntry(path);
    }

    public static FileEntry FromLocation(FsPath path)
    {
        return new FileEntry(path);
    }

    /// <summary>
    /// Null input gives null; FromFileInfo and FromFileStream delegate here and are null-tolerant
    /// too, while FromPath and FromPathValue pass their argument straight to a constructor.
    /// </summary>
    public static FileEntry FromFileInfoOrNull(FileInfo info)
    {
        if (info != null)
        {
            return new FileEntry(info);
        }
        return null;
    }

    public static FileEntry FromFileStreamOrNull(FileStream stream)
    {
        if (stream != null)
        {
            return new FileEntry(stream);
        }
        return null;
    }

    public static FileEntry FromPathOrNull(string path)
    {
        if (path != null)
        {
            return new FileEntry(path);
        }
        return null;
    }

    public static FileEntry FromPathValue(FsPath path)
    {
        return new FileEntry(path);
    }

    public static FileEntry FromFileInfo(FileInfo info)
    {
        return FromFileInfoOrNull(info);
    }

    public static FileEntry FromFileStream(FileStream stream)
    {
        return FromFileStreamOrNull(stream);
    }

    public static string ToPathText(FileEntry entry)
    {
        if (entry == null)
        {
            return null;
        }
        return entry.ToString();
    }

    public static FileInfo GetFileInfo(FileEntry entry)
    {
        // Null-tolerant, and returns freshly refreshed info for a non-null entry.
        return entry?.FileInfo;
    }
}

public static class FileOperations
{
    /// <summary>
    /// Passes the raw path strings and 0 to the native call and returns its result; CreateLink
    /// reads the last Win32 error when it is false.
    /// </summary>
    public static bool CopyEntry(FsPath linkPath, FsPath targetPath)
    {
        return FileNative.CreateHardLink(FsPath.ToRawString(linkPath), FsPath.ToRawString(targetPath), 0);
    }
}
