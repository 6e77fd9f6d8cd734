using System.Collections.Generic;
using System.IO;
using System.Linq;

/// <summary>
/// The physical file system as the source of file and directory entries.
/// </summary>
public sealed class CatalogSource : IEntryBase<CatalogSource, FileSystemEntry, PhysicalDirectory, FileEntry>
{
    public static readonly CatalogSource Instance = new();

    private CatalogSource()
    {
    }

    /// <summary>The files of the directory whose names match the name pattern (all when none is given).</summary>
    public IEnumerable<FileEntry> EnumerateFiles(FsPath directory, NameRef name, ExpandRequest<FileEntry> request)
    {
        IEnumerable<FileEntry> files = Directory.EnumerateFiles(FsPath.ToRawString(directory), name.Name.NormalizedPattern, GetOptions(name, request?.Recursive == true))
            .Select(path => new FileEntry(path));
        return request?.Filter is { } filter ? files.Where(filter) : files;
    }

    /// <summary>The subdirectories of the directory whose names match the name pattern (all when none is given).</summary>
    public IEnumerable<PhysicalDirectory> EnumerateDirectories(FsPath directory, NameRef name, ExpandRequest<PhysicalDirectory> request)
    {
        IEnumerable<PhysicalDirectory> directories = Directory.EnumerateDirectories(FsPath.ToRawString(directory), name.Name.NormalizedPattern, GetOptions(name, request?.Recursive == true))
            .Select(path => new PhysicalDirectory(path));
        return request?.Filter is { } filter ? directories.Where(filter) : directories;
    }

    private static EnumerationOptions GetOptions(NameRef name, bool recursive) => new()
    {
        RecurseSubdirectories = recursive,
        IgnoreInaccessible = true,
        MatchCasing = FileAccessHelper.GetCaseSensitivity(name.Flags) ? MatchCasing.CaseSensitive : MatchCasing.CaseInsensitive,
    };
}
