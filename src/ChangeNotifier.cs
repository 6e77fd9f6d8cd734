using System;
using System.IO;

/// <summary>
/// Carries the metadata of one file-system entry (attributes and times) over to another, and reads the case mode of name patterns.
/// </summary>
public static class ChangeNotifier
{
    /// <summary>Sets on <paramref name="target"/> the attributes and times of <paramref name="info"/> that <paramref name="metadata"/> selects.</summary>
    public static void ApplyMetadata(EntryInfo info, FileSystemEntry target, FeatureFlags metadata, FeatureFlags2 options = default)
    {
        FileSystemInfo system = target.CurrentInfo;
        var attributeMask = (FileAttributes)(uint)((ulong)metadata & 0xFFFFFFFFu) & ~FileAttributes.Directory;
        if (attributeMask != 0)
            system.Attributes = (system.Attributes & ~attributeMask) | (info.Attributes & attributeMask);
        ModifierKind times = FileAccessHelper.GetHighAttributes(metadata);
        if ((times & ModifierKind.Created) != 0)
            system.CreationTimeUtc = info.Metadata.CreatedUtc;
        if ((times & ModifierKind.Modified) != 0)
            system.LastWriteTimeUtc = info.Metadata.WrittenUtc;
        if ((times & ModifierKind.Accessed) != 0)
            system.LastAccessTimeUtc = info.Metadata.AccessedUtcValue;
        system.Refresh();
    }

    /// <summary>Sets on <paramref name="target"/> the metadata of the store entry it was made after.</summary>
    public static void ApplyMetadata(EntryStore entry, PhysicalDirectory target, FeatureFlags metadata, FeatureFlags2 options = default)
    {
        if (entry is FileSystemEntry source && entry.IsPresent)
            ApplyMetadata(new EntryInfo(source.CurrentInfo), target, metadata, options);
    }

    /// <summary>Copies the metadata that <paramref name="features"/> selects from <paramref name="info"/> to <paramref name="target"/>.</summary>
    public static void CopyMetadata<TInfo, TEntry>(TInfo info, TEntry target, FeatureFlags features, FeatureFlags2 options = default) where TEntry : FileSystemEntry
    {
        if (info is EntryInfo entryInfo)
            ApplyMetadata(entryInfo, target, features, options);
        else if (info is EntryStore store && target is PhysicalDirectory directory)
            ApplyMetadata(store, directory, features, options);
    }

    /// <summary>The case mode a pattern's flags give: none when they leave it to the file system, High when case-sensitive, Normal when not.</summary>
    public static Priority6? GetCaseMode(Pattern flags) =>
        (flags & Pattern.CaseSpecified) == 0 ? null : FileAccessHelper.GetCaseSensitivity(flags) ? Priority6.High : Priority6.Normal;

    /// <summary>The string comparison a pattern's flags ask for.</summary>
    public static StringComparison GetComparison(Pattern flags) =>
        FileAccessHelper.GetCaseSensitivity(flags) ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase;
}
