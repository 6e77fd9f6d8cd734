public partial class FileEntry
{
    /// <summary>Makes the file ready to be written: creates its folder and, with <see cref="FeatureFlags2.Overwrite"/>, deletes the file already there.</summary>
    public void Prepare(FeatureFlags2 options)
    {
        fullPath.GetParent(true, false).EnsureDirectory();
        if (FlagHelper.HasFlag(options, FeatureFlags2.Overwrite))
        {
            DeleteFile(FsPath.ToRawString(fullPath), FeatureFlags2.Force);
        }
    }
}
