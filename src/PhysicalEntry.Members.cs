/*
 * Abstract members for an entry on disk: its existence, parent, times, attributes and deletion.
 */
using System;
using System.IO;

public abstract partial class PhysicalEntry
{
    protected abstract EntryStore EntryInfoBase { get; }

    public abstract bool Exists { get; }

    public abstract PhysicalDirectory Parent { get; }

    protected abstract DateTime? CreationTime { get; set; }

    protected abstract DateTime? LastWriteTimeUtc { get; set; }

    protected abstract DateTime? LastAccessTimeUtc { get; set; }

    protected abstract FileAttributes? Attributes { get; set; }

    /// <summary>
    /// Ignores follow and returns Parent unless overridden.
    /// </summary>
    protected internal virtual PhysicalDirectory GetParent(bool? follow = default) => Parent;

    public abstract bool Delete(FeatureFlags2 options = default);

    /// <summary>
    /// ITimestamped2 reads the creation time as the first timestamp and the last UTC write time as
    /// the last.
    /// </summary>
    DateTime? ITimestamped2.FirstTimestamp => CreationTime;

    DateTime? ITimestamped2.LastTimestamp => LastWriteTimeUtc;
}
