/*
 * Maps the time interfaces onto the stored UTC times of entries, timestamp structs and entry
 * infos, and resolves a link to the entry it points to. Single stamps and moments read and write
 * the modified or written time, and the optional setters ignore null.
 */
using System;

public abstract partial class EntryBase<TSource, TEntry, TDirectory, TFile>
{
    public TDirectory Source => GetParent() as TDirectory;
}

public abstract partial class FileSystemEntry
{
    protected internal virtual FileSystemEntry GetFileEntry(bool? exists = null)
    {
        // A null target means no link. A relative target is made full against the link's parent
        // folder, and the new entry's kind follows this entry's kind, not the target's.
        string target = GetLinkTarget(exists);
        if (target == null)
            return this;
        FsPath path = FsPath.FromString(System.IO.Path.GetFullPath(target, fullPath.ParentPath.RawPath));
        return this is IDirectory ? new PhysicalDirectory(path) : new FileEntry(path);
    }

    DateTime IStamped.Stamp { get => ModifiedUtc; set => ModifiedUtc = value; }

    DateTime IMoment.Moment { get => ModifiedUtc; set => ModifiedUtc = value; }

    /// <summary>
    /// Setting null leaves the access time as it is.
    /// </summary>
    DateTime? IRenderable.Accessed { get => AccessedUtc; set { if (value.HasValue) AccessedUtc = value.Value; } }
}

public partial struct FileTimestamps
{
    DateTime? ITimestamped2.FirstTimestamp => CreatedUtc;

    DateTime? ITimestamped2.LastTimestamp => WrittenUtc;

    DateTime? IOptionalRange.OptionalStart { get => CreatedUtc; set { if (value.HasValue) CreatedUtc = value.Value; } }

    DateTime? IOptionalRange.OptionalEnd { get => WrittenUtc; set { if (value.HasValue) WrittenUtc = value.Value; } }

    DateTime IStamped.Stamp { get => WrittenUtc; set => WrittenUtc = value; }

    DateTime IMoment.Moment { get => WrittenUtc; set => WrittenUtc = value; }
}

public partial struct EntryInfo
{
    DateTime? ITimestamped2.FirstTimestamp => Metadata.CreatedUtc;

    DateTime? ITimestamped2.LastTimestamp => Metadata.WrittenUtc;

    /// <summary>
    /// Metadata is replaced whole through a with copy, so the setter changes one time and keeps the
    /// rest.
    /// </summary>
    DateTime? IOptionalRange.OptionalStart { get => Metadata.CreatedUtc; set { if (value.HasValue) Metadata = Metadata with { CreatedUtc = value.Value }; } }

    DateTime? IOptionalRange.OptionalEnd { get => Metadata.WrittenUtc; set { if (value.HasValue) Metadata = Metadata with { WrittenUtc = value.Value }; } }

    DateTime IStamped.Stamp { get => Metadata.WrittenUtc; set => Metadata = Metadata with { WrittenUtc = value }; }

    DateTime IMoment.Moment { get => Metadata.WrittenUtc; set => Metadata = Metadata with { WrittenUtc = value }; }
}
