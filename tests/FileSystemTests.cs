/*
 * Tests the file-system helpers against real temporary directories and plain path values. The two
 * tests that touch the disk each make their own temporary directory and delete it with its
 * contents in a finally block, so a failing assertion leaves nothing behind. The remaining tests
 * only compare values and need no disk.
 */
using System.IO;
using System.Linq;
using Xunit;

public class FileSystemTests
{
    [Fact]
    public void GlobFindsTheMatchingFilesOfADirectory()
    {
        string root = Directory.CreateTempSubdirectory().FullName;
        try
        {
            File.WriteAllText(Path.Combine(root, "backup1.db"), "");
            File.WriteAllText(Path.Combine(root, "Backup2.DB"), "");
            File.WriteAllText(Path.Combine(root, "notes.txt"), "");
            var directory = new PhysicalDirectory(FsPath.FromString(root));

            // The null second argument leaves the case rule to the search itself; "Backup2.DB"
            // matching "*.db" shows the match ignores case here.
            var found = directory.SearchFiles(new NameRef(Pattern.Glob, GlobPattern.FromString("*.db")), null)
                .Select(file => Path.GetFileName(FsPath.ToRawString(file.FullPath))).OrderBy(name => name, System.StringComparer.Ordinal).ToArray();

            // Ordinal order puts 'B' (66) before 'b' (98), so the upper-case name comes first.
            Assert.Equal(new[] { "Backup2.DB", "backup1.db" }, found);
        }
        finally
        {
            Directory.Delete(root, true);
        }
    }

    [Fact]
    public void CaseFlagsDecideTheComparison()
    {
        Assert.True(FileAccessHelper.GetCaseSensitivity(Pattern.CaseSpecified | Pattern.CaseSensitive));
        // With CaseSpecified set, the flags decide over the default: true is passed but the result
        // is false because CaseSensitive is absent.
        Assert.False(FileAccessHelper.GetCaseSensitivity(Pattern.CaseSpecified, true));
        // Without CaseSpecified the passed default of true is returned.
        Assert.True(FileAccessHelper.GetCaseSensitivity(Pattern.Glob, true));
    }

    [Fact]
    public void JoinedPathComparesEqualAndRelative()
    {
        FsPath data = FsPath.FromString(@"C:\Users\me\data");
        FsPath file = FsPath.JoinStringPart(data, "data.db");

        Assert.True(file.Equals(@"C:\Users\me\data\data.db"));
        Assert.True(file.Equals(FsPath.FromString(@"c:\users\ME\data\data.db")));
        // The path relative to its own parent is just the file name, and related reports that one
        // lies under the other.
        Assert.Equal(@"data.db", FsPath.ToRawString(file.RelativePathFrom(data, out bool related)));
        Assert.True(related);
    }

    // An entry's times as copied between files: each reads back the timestamp of its own kind.
    [Fact]
    public void EntryInfoReadsEachTimestampOfItsKind()
    {
        var created = new System.DateTime(2020, 1, 1);
        var written = new System.DateTime(2021, 2, 2);
        var accessed = new System.DateTime(2022, 3, 3);
        var info = new EntryInfo(new FileTimestamps(created, written, accessed));
        Assert.Equal((created, written, accessed), (info.CreationTime, info.LastWriteTime, info.LastAccessTime));
    }

    // Path parts compare by place, not only by kind and length, and an empty path text can be hashed as a key.
    [Fact]
    public void SegmentsAtOtherPlacesDifferAndEmptyTextHashes()
    {
        var users = new FsPath.PathSegment(TextFlags.Name, 1, 3, 7);
        Assert.True(users.Equals(new FsPath.PathSegment(TextFlags.Name, 1, 3, 7)));
        Assert.False(users.Equals(new FsPath.PathSegment(TextFlags.Name, 2, 9, 13)));
        // An empty span has to hash to 0 rather than throw.
        Assert.Equal(0, FsPath.OrdinalPathComparer.GetHashCode(System.ReadOnlySpan<char>.Empty));
    }

    // A hard link that cannot be made (its target is missing) is reported, not returned as made.
    [Fact]
    public void HardLinkThatCannotBeMadeThrows()
    {
        string root = Directory.CreateTempSubdirectory().FullName;
        try
        {
            Assert.Throws<IOException>(() => FileEntry.CreateLink(FsPath.FromString(Path.Combine(root, "link.txt")), FsPath.FromString(Path.Combine(root, "missing.txt")), RetryOption.Option2));
            // A failed link must leave no file at the link path.
            Assert.False(File.Exists(Path.Combine(root, "link.txt")));
        }
        finally
        {
            Directory.Delete(root, true);
        }
    }
}
