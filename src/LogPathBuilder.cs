using System;

/// <summary>Builds the names of log files.</summary>
public static class LogPathBuilder
{
    /// <summary>
    /// The file name for a log category: the pattern filled with the category (or the file name / category when there is
    /// no pattern), then the day and the sequence number, then the extension.
    /// </summary>
    public static FsPath Build(Template2 pattern, string category, string fileName, DateTimeOffset timestamp, int sequence, string extension)
    {
        string name = pattern.IsEmpty
            ? (string.IsNullOrEmpty(fileName) ? category : fileName)
            : FsPath.ToRawString(pattern.FormatWith(category, category));
        foreach (char invalid in System.IO.Path.GetInvalidFileNameChars())
            name = name.Replace(invalid, '_');
        string suffix = string.IsNullOrEmpty(extension) ? "" : extension[0] == '.' ? extension : "." + extension;
        return FsPath.FromString(string.Concat(name, "_", timestamp.ToString("yyyyMMdd"), "_", sequence.ToString("000"), suffix));
    }
}
