/*
 * Wraps a filesystem path in a chain of entry types whose equality is decided by comparing paths
 * with FsPath.AreEqual. PathReference holds the path and derives name, extension and parent
 * location from its text alone, without touching the disk. FileSystemEntry adds a lazily created
 * FileInfo or DirectoryInfo that it reuses for its lifetime. Getters for existence, timestamps and
 * attributes refresh that object first so every read reflects the disk, while setters write
 * through it directly. Link detection stores the resolved link target once per instance and keeps
 * a combined link/existence state for five seconds. FileTimestamps is a plain value of three UTC
 * times compared field by field.
 */
using System;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text.Json.Serialization;

public partial class PathReference : IKeyed4, IEntryMetadata, IEntryEquality, IKeyed2<FsPath, PlaceholderSpan>, IEmitter<string>, INamedKey, IDefaultable2, IEquatable<string>, IEquatable<FsPath>
{
    /// <summary>
    /// The only state of a PathReference; every equality and conversion helper in this hierarchy
    /// compares or returns it, so it is set once by the constructor and never reassigned.
    /// </summary>
    protected readonly FsPath fullPath;

    public PathReference(FsPath path)
    {
        fullPath = path;
    }

    public FsPath EntryValue
    {
        get { return fullPath; }
    }

    /// <summary>
    /// Computed from the path text only; FileSystemEntry overrides this with ParentPath.
    /// </summary>
    public virtual FsPath Location
    {
        get { return fullPath.GetParent(false, false); }
    }

    public virtual string Name
    {
        // Takes the last segment of the raw path text; FileSystemEntry overrides this to read the
        // name from its FileSystemInfo instead.
        get { return FsPath.GetLastSegment(fullPath.RawPath).ToString(); }
    }

    public string NameWithoutExtension
    {
        // The coalesce guarantees callers a non-null string even when the framework call returns
        // null.
        get { return Path.GetFileNameWithoutExtension(fullPath.RawPath) ?? ""; }
    }

    public string PathText
    {
        get { return fullPath.RawPath; }
    }

    public virtual string Extension
    {
        get { return Path.GetExtension(fullPath.RawPath) ?? ""; }
    }

    public virtual string ExtensionWithoutDot
    {
        // Passes 1 to DropLeft to remove the leading dot that Path.GetExtension includes, so
        // ".txt" becomes "txt".
        get { return StringExtensions.DropLeft(Extension, 1); }
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public override bool Equals(object obj)
    {
        // Accepts any IKeyed4 and compares its Key with this path, so a PathReference can compare
        // equal to other key-bearing types that hold the same path.
        IKeyed4 other = obj as IKeyed4;
        return other != null && FsPath.AreEqual(other.Key, fullPath);
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static bool AreEqualPaths(PathReference left, PathReference right)
    {
        // Neither argument is null-checked, so both must be non-null; the same precondition holds
        // for the other static helpers in this class.
        return FsPath.AreEqual(left.fullPath, right.fullPath);
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static bool ArePathsDifferent(PathReference left, PathReference right)
    {
        return FsPath.AreNotEqual(left.fullPath, right.fullPath);
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static string ToPathText(PathReference reference)
    {
        return reference.ToString();
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static FsPath GetEntryPath(PathReference reference)
    {
        return reference.fullPath;
    }
}

public abstract partial class EntryBase<TSource, TEntry, TDirectory, TFile> : PhysicalEntry, IEntryConstraint<TSource, TEntry, TDirectory, TFile>, IMultiCapable, IKeyed4, IEntryMetadata, IEntryEquality, IKeyed2<FsPath, PlaceholderSpan>, IEmitter<string>, INamedKey, IDefaultable2, IAttributesSource, IRenderable, IOptionalRange, ITimestamped2, IReadinessCheck, IValueSource4<TDirectory>
    where TSource : class, IEntryBase<TSource, TEntry, TDirectory, TFile>
    where TEntry : class, IEntryConstraint<TSource, TEntry, TDirectory, TFile>
    where TDirectory : class, TEntry, IEntryDerived<TSource, TEntry, TDirectory, TFile>, IIdentified2<TDirectory>
    where TFile : class, TEntry, IEntryFinal<TSource, TEntry, TDirectory, TFile>
{
    protected EntryBase(FsPath path) : base(path)
    {
    }

    protected override EntryStore EntryInfoBase
    {
        // The explicit cast throws InvalidCastException if Source is not an EntryStore.
        get { return (EntryStore)Source; }
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public override bool Equals(object obj)
    {
        // Unlike the base Equals, this only matches instances of the same generic EntryBase
        // instantiation before comparing paths.
        EntryBase<TSource, TEntry, TDirectory, TFile> other = obj as EntryBase<TSource, TEntry, TDirectory, TFile>;
        return other != null && FsPath.AreEqual(other.fullPath, fullPath);
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static bool AreEqualEntries(EntryBase<TSource, TEntry, TDirectory, TFile> left, EntryBase<TSource, TEntry, TDirectory, TFile> right)
    {
        return FsPath.AreEqual(left.fullPath, right.fullPath);
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static bool AreEntriesDifferent(EntryBase<TSource, TEntry, TDirectory, TFile> left, EntryBase<TSource, TEntry, TDirectory, TFile> right)
    {
        return FsPath.AreNotEqual(left.fullPath, right.fullPath);
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static string ToEntryText(EntryBase<TSource, TEntry, TDirectory, TFile> entry)
    {
        return entry.ToString();
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static FsPath GetEntryValue(EntryBase<TSource, TEntry, TDirectory, TFile> entry)
    {
        return entry.fullPath;
    }
}

public abstract partial class FileSystemEntry : EntryBase<CatalogSource, FileSystemEntry, PhysicalDirectory, FileEntry>, IMultiCapable, IKeyed4, IEntryMetadata, IEntryEquality, IKeyed2<FsPath, PlaceholderSpan>, IEmitter<string>, INamedKey, IDefaultable2, IAttributesSource, IRenderable, IOptionalRange, ITimestamped2, IReadinessCheck, IFileEntry, ITimestampedEntry, IMoment, IStamped, ITimestamped, IDateSource, ILinkableEntry
{
    /// <summary>
    /// Created on the first EntryInfo read, or seeded by a derived constructor, and reused
    /// afterwards; protected so FileEntry can pre-fill it.
    /// </summary>
    protected FileSystemInfo cachedInfo;
    /// <summary>
    /// Because a null result is also stored here, the null check in Parent misses for entries with
    /// no parent and the lookup runs again on each read.
    /// </summary>
    private PhysicalDirectory cachedParent;
    private string linkTarget;
    /// <summary>
    /// Kept separately from linkTarget because null is a valid resolved result meaning "no link
    /// target", and it must still count as resolved.
    /// </summary>
    private bool linkTargetResolved;
    private readonly MemoizedFunction<FileSystemEntry, (bool, bool)> linkState;

    protected FileSystemEntry(FsPath path) : base(path)
    {
        // Caches a pair for five seconds: the IsUsable result, captured into isLink, and whether
        // something exists, checked on the resolved link file when isLink is true and on this
        // entry otherwise.
        linkState = new MemoizedFunction<FileSystemEntry, (bool, bool)>(entry =>
        {
            bool isLink;
            return (CoreUtilities.SetAndReturn(entry.IsUsable, out isLink), isLink ? entry.GetFileEntry(true).Exists : entry.Exists);
        }, TimeSpan.FromSeconds(5));
    }

    public FileSystemInfo EntryInfo
    {
        get
        {
            FileSystemInfo info = cachedInfo;
            if (info == null)
            {
                // The choice between DirectoryInfo and FileInfo is made once and depends only on
                // whether this instance implements IDirectory.
                if (this is IDirectory)
                {
                    info = new DirectoryInfo(FsPath.ToRawString(fullPath));
                }
                else
                {
                    info = new FileInfo(FsPath.ToRawString(fullPath));
                }
                cachedInfo = info;
            }
            return info;
        }
    }

    public FileSystemInfo CurrentInfo
    {
        get
        {
            // Refresh runs before the cached object is returned, so Exists, times and attributes
            // are re-read from disk; EntryInfo has already filled cachedInfo at this point.
            EntryInfo.Refresh();
            return cachedInfo;
        }
    }

    public override bool Exists
    {
        // Each read refreshes from disk, so repeated calls are repeated filesystem queries.
        get { return CurrentInfo.Exists; }
    }

    public override PhysicalDirectory Parent
    {
        get
        {
            if (cachedParent != null)
            {
                return cachedParent;
            }
            FileSystemInfo info = EntryInfo;
            PhysicalDirectory result;
            // A file's parent comes from its DirectoryName text; a directory's comes from
            // DirectoryInfo.Parent, which is null for a root, and that case yields null.
            if (info is FileInfo file)
            {
                result = new PhysicalDirectory(file.DirectoryName);
            }
            else if (info is DirectoryInfo directory && directory.Parent != null)
            {
                result = new PhysicalDirectory(directory.Parent, false);
            }
            else
            {
                result = null;
            }
            cachedParent = result;
            return result;
        }
    }

    public override FsPath Location
    {
        get { return fullPath.ParentPath; }
    }

    public override string Name
    {
        get { return EntryInfo.Name; }
    }

    public virtual bool IsUsable
    {
        get
        {
            // Off Windows an entry counts as usable exactly when a link target resolves, using the
            // stored result after the first call.
            if (!PlatformInfo.IsWindows)
            {
                return CachedLinkTarget != null;
            }
            // IsReparsePoint refreshes the info first, so the following EntryInfo.Exists sees
            // current state, and GetLinkTarget is only reached, with existence known to be true,
            // for reparse points that exist.
            return IsReparsePoint && EntryInfo.Exists && GetLinkTarget(true) != null;
        }
    }

    protected string CachedLinkTarget
    {
        get
        {
            // The first call stores its result even when it is null, and later calls return that
            // stored value, so a link changed on disk afterwards is not re-read by this instance.
            if (!linkTargetResolved)
            {
                linkTargetResolved = true;
                return linkTarget = ResolveLinkTarget();
            }
            return linkTarget;
        }
    }

    /// <summary>
    /// The exists hint only matters on the first call; after that the stored target is returned
    /// whatever is passed.
    /// </summary>
    protected string GetLinkTarget(bool? exists = null)
    {
        if (!linkTargetResolved)
        {
            linkTargetResolved = true;
            return linkTarget = ResolveLinkTarget(exists);
        }
        return linkTarget;
    }

    protected virtual string ResolveLinkTarget(bool? exists = null)
    {
        // A null hint falls back to Exists, which refreshes from disk; when nothing exists the
        // target is null without asking the framework.
        if (!(exists ?? Exists))
        {
            return null;
        }
        return EntryInfo.LinkTarget;
    }

    public bool CanFollowLink
    {
        // Reads the second element of the memoized pair, so the answer can be up to five seconds
        // old.
        get { return linkState.Get(this).Item2; }
    }

    protected override DateTime? CreationTime
    {
        get { return CreationTimeUtc; }
        set
        {
            // Assigning null is ignored and leaves the time on disk unchanged; the same rule
            // applies to the other nullable wrappers below.
            if (value.HasValue)
            {
                CreationTimeUtc = value.Value;
            }
        }
    }

    [JsonPropertyName("")]
    public DateTime CreationTimeUtc
    {
        // The getter refreshes before reading, while the setter writes the new time to the file
        // through the cached info without a refresh.
        get { return CurrentInfo.CreationTimeUtc; }
        set { EntryInfo.CreationTimeUtc = value; }
    }

    public DateTime LastWriteTime
    {
        // Unlike the other timestamp properties, this one returns local time.
        get { return CurrentInfo.LastWriteTime; }
    }

    protected override DateTime? LastWriteTimeUtc
    {
        get { return ModifiedUtc; }
        set
        {
            if (value.HasValue)
            {
                ModifiedUtc = value.Value;
            }
        }
    }

    [JsonPropertyName("")]
    public DateTime ModifiedUtc
    {
        get { return CurrentInfo.LastWriteTimeUtc; }
        set { EntryInfo.LastWriteTimeUtc = value; }
    }

    protected override DateTime? LastAccessTimeUtc
    {
        get { return AccessedUtc; }
        set
        {
            if (value.HasValue)
            {
                AccessedUtc = value.Value;
            }
        }
    }

    [JsonPropertyName("")]
    public DateTime AccessedUtc
    {
        get { return CurrentInfo.LastAccessTimeUtc; }
        set { EntryInfo.LastAccessTimeUtc = value; }
    }

    protected override FileAttributes? Attributes
    {
        get { return EntryAttributes; }
        set
        {
            if (value.HasValue)
            {
                EntryAttributes = value.Value;
            }
        }
    }

    [JsonPropertyName("")]
    public FileAttributes EntryAttributes
    {
        get { return CurrentInfo.Attributes; }
        set { EntryInfo.Attributes = value; }
    }

    /// <summary>
    /// Returns null when Force is absent, without looking at the file; false when the file is
    /// read-only but IncludeReadOnly is absent; true otherwise, after clearing the read-only bit if
    /// it was set.
    /// </summary>
    public static bool? TryClearReadOnly(string path, FeatureFlags2 options)
    {
        if ((options & FeatureFlags2.Force) == 0)
        {
            return null;
        }
        FileAttributes attributes = File.GetAttributes(path);
        bool readOnly = (attributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly;
        if (readOnly && (options & FeatureFlags2.IncludeReadOnly) == 0)
        {
            return false;
        }
        if (readOnly)
        {
            // XOR only runs when the bit is known to be set, so it always turns it off; for
            // example ReadOnly|Archive becomes Archive.
            File.SetAttributes(path, attributes ^ FileAttributes.ReadOnly);
        }
        return true;
    }

    public bool IsReparsePoint
    {
        // Reads the refreshed attributes, so each call is a disk query.
        get { return (EntryAttributes & FileAttributes.ReparsePoint) == FileAttributes.ReparsePoint; }
    }

    public override bool Equals(object obj)
    {
        FileSystemEntry other = obj as FileSystemEntry;
        return other != null && FsPath.AreEqual(other.fullPath, fullPath);
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static bool AreEqual(FileSystemEntry left, FileSystemEntry right)
    {
        // Two nulls are equal, one null is not, and otherwise the paths are compared.
        return left == null && right == null || left != null && right != null && FsPath.AreEqual(left.fullPath, right.fullPath);
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static bool AreNotEqual(FileSystemEntry left, FileSystemEntry right)
    {
        // Exactly the negation of AreEqual for every combination of null and non-null arguments.
        return (left != null || right != null) && (left == null || right == null || !FsPath.AreEqual(left.fullPath, right.fullPath));
    }

    public static string ToText(FileSystemEntry entry)
    {
        return entry.ToString();
    }

    public static FsPath GetPath(FileSystemEntry entry)
    {
        return entry.fullPath;
    }
}

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public partial struct FileTimestamps : ITimestampedEntry, IRenderable, IOptionalRange, ITimestamped2, IMoment, IStamped, ITimestamped, IDateSource
{
    /// <summary>
    /// Three UTC DateTime fields laid out in declaration order with byte packing.
    /// </summary>
    private DateTime createdUtc;
    private DateTime writtenUtc;
    private DateTime accessedUtc;

    public static ModifierKind GetSupportedFlags()
    {
        return ModifierKind.All;
    }

    public static ModifierKind GetDefaultFlags()
    {
        return ModifierKind.All;
    }

    /// <summary>
    /// Snapshots the three UTC times from the given info object at construction; later changes on
    /// disk are not seen.
    /// </summary>
    public FileTimestamps(FileSystemInfo info) : this(info.CreationTimeUtc, info.LastWriteTimeUtc, info.LastAccessTimeUtc)
    {
    }

    /// <summary>
    /// Uses the same instant for creation, write and access.
    /// </summary>
    public FileTimestamps(DateTime time) : this(time, time, time)
    {
    }

    public FileTimestamps(DateTime created, DateTime written, DateTime accessed)
    {
        CreatedUtc = created;
        WrittenUtc = written;
        AccessedUtcValue = accessed;
    }

    [JsonPropertyName("")]
    public DateTime CreatedUtc
    {
        get { return createdUtc; }
        set { createdUtc = value; }
    }

    [JsonPropertyName("")]
    public DateTime WrittenUtc
    {
        get { return writtenUtc; }
        set { writtenUtc = value; }
    }

    [JsonPropertyName("")]
    public DateTime AccessedUtcValue
    {
        get { return accessedUtc; }
        set { accessedUtc = value; }
    }

    public override bool Equals(object obj)
    {
        if (obj is FileTimestamps other)
        {
            return Equals(other);
        }
        return false;
    }

    public bool Equals(FileTimestamps other)
    {
        // DateTime equality compares ticks only, so values with the same ticks but different Kind
        // compare equal.
        return CreatedUtc == other.CreatedUtc && WrittenUtc == other.WrittenUtc && AccessedUtcValue == other.AccessedUtcValue;
    }

    public override int GetHashCode()
    {
        // Hashes the same three values that Equals compares, keeping equal instances hash-equal.
        return HashCode.Combine(CreatedUtc, WrittenUtc, AccessedUtcValue);
    }

    public static bool AreEqualTimestamps(FileTimestamps left, FileTimestamps right)
    {
        return left.Equals(right);
    }

    public static bool AreNotEqualTimestamps(FileTimestamps left, FileTimestamps right)
    {
        return !left.Equals(right);
    }

    public static FileTimestamps FromDateTime(DateTime time)
    {
        return new FileTimestamps(time);
    }

    public static FileTimestamps FromTuple((DateTime, DateTime, DateTime) times)
    {
        return new FileTimestamps(times.Item1, times.Item2, times.Item3);
    }

    public static FileTimestamps FromDateTimeOffset(DateTimeOffset time)
    {
        // Converts to UTC first, so 10:00 at +02:00 is stored as 08:00 UTC in all three fields.
        return new FileTimestamps(time.UtcDateTime);
    }

    public static FileTimestamps FromOffsetTuple((DateTimeOffset, DateTimeOffset, DateTimeOffset) times)
    {
        return new FileTimestamps(times.Item1.UtcDateTime, times.Item2.UtcDateTime, times.Item3.UtcDateTime);
    }
}
