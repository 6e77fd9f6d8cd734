using System;
using System.IO;
using ZLogger;
using ZLogger.Providers;

/// <summary>
/// Where and how one log is written to files: the folder and file name for a category, rolling size, retention,
/// whether it starts afresh, and the ZLogger formatter and buffering. <see cref="ApplyTo"/> hands it to ZLogger's rolling file log.
/// </summary>
public class ZLoggerTarget : ZLoggerOptions
{
    /// <summary>Size at which a new file begins; zero for ZLogger's default.</summary>
    public FileSize RollingSize { get; set; }

    public Retention RetentionPolicy { get; set; } = Retention.Unlimited();

    /// <summary>The log starts afresh: an existing file of the same name is replaced.</summary>
    public bool Truncate { get; set; }

    public bool FileShared { get; set; }

    /// <summary>The folder of a category's files.</summary>
    public Func<string, FsPath> DirectorySelector { get; set; }

    /// <summary>The file of a category (category, file name, time, sequence number); relative names go into the folder.</summary>
    public Func<string, string, DateTimeOffset, int, FsPath> FilePathSelector { get; set; }

    /// <summary>Sets ZLogger's rolling file options for <paramref name="category"/> from this target.</summary>
    public void ApplyTo(ZLoggerRollingFileOptions options, string category)
    {
        options.TimeProvider = TimeProvider;
        options.FullMode = FullMode;
        options.IncludeScopes = IncludeScopes;
        options.FileShared = FileShared;
        options.UseFormatter(CreateFormatter);
        if (RollingSize.Bytes > 0)
            options.RollingSizeKB = (int)Math.Max(1, Math.Min(int.MaxValue, RollingSize.Bytes / 1024));

        string folder = DirectorySelector is { } selectFolder ? FsPath.ToRawString(selectFolder(category)) : Directory.GetCurrentDirectory();
        Directory.CreateDirectory(folder);
        RemoveExpired(folder, category);
        bool first = true;
        options.FilePathSelector = (timestamp, sequence) =>
        {
            string file = FilePathSelector is { } selectFile ? FsPath.ToRawString(selectFile(category, category, timestamp, sequence)) : category + ".log";
            string path = Path.Combine(folder, file);
            if (first && Truncate && File.Exists(path))
                File.Delete(path);
            first = false;
            return path;
        };
    }

    /// <summary>Deletes this category's log files (named "category_...") that are older than the retention period.</summary>
    private void RemoveExpired(string folder, string category)
    {
        if (RetentionPolicy.IsUnlimited)
            return;
        DateTime cutoff = RetentionPolicy.CutoffUtc(DateTime.UtcNow);
        foreach (string file in Directory.EnumerateFiles(folder, category + "_*"))
        {
            try
            {
                if (File.GetLastWriteTimeUtc(file) < cutoff)
                    File.Delete(file);
            }
            catch (IOException)
            {
            }
            catch (UnauthorizedAccessException)
            {
            }
        }
    }
}
