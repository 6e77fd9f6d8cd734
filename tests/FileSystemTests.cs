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

            var found = directory.SearchFiles(new NameRef(Pattern.Glob, GlobPattern.FromString("*.db")), null)
                .Select(file => Path.GetFileName(FsPath.ToRawString(file.FullPath))).OrderBy(name => name, System.StringComparer.Ordinal).ToArray();

            // The glob matched "Backup2.DB" regardless of case; ordinal sorting puts uppercase B
            // before lowercase b.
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
        // CaseSpecified without CaseSensitive means insensitive even when the default asks for
        // sensitive.
        Assert.False(FileAccessHelper.GetCaseSensitivity(Pattern.CaseSpecified, true));
        // Without CaseSpecified the default passed in decides.
        Assert.True(FileAccessHelper.GetCaseSensitivity(Pattern.Glob, true));
    }

    [Fact]
    public void JoinedPathComparesEqualAndRelative()
    {
        FsPath data = FsPath.FromString(@"C:\Users\me\data");
        FsPath file = FsPath.JoinStringPart(data, "data.db");

        Assert.True(file.Equals(@"C:\Users\me\data\data.db"));
        // Paths compare equal regardless of letter case.
        Assert.True(file.Equals(FsPath.FromString(@"c:\users\ME\data\data.db")));
        // A file directly under the base directory comes back as just its name.
        Assert.Equal(@"data.db", FsPath.ToRawString(file.RelativePathFrom(data, out bool related)));
        Assert.True(related);
    }
}
