using System.IO;

/// <summary>
/// Paths of the files the program keeps beside it (graphics, texts, guides).
/// </summary>
internal static class PathBuilder
{
    /// <summary>The file <paramref name="relative"/> ('/'-separated) under the program's resource folder.</summary>
    internal static FsPath ResourcePath(AppSettings2.AppFolders folders, string relative)
        => FsPath.JoinStringPart(folders.ResourcesFolder.EntryValue, relative);

    internal static string Combine(string folder, string relative) => Path.Combine(folder, relative);
}
