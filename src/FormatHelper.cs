using System.Text;
using ZLogger;
using ZLogger.Formatters;

/// <summary>
/// The log formats of <see cref="FileLogOptions"/>: the file type of a format, the properties a JSON line carries
/// and the prefix of a plain-text line (the flags choose time, level and category; ZLogger's bits beyond them are kept).
/// </summary>
public static class FormatHelper
{
    public static FileType GetExtension(Marker format) => format == Marker.Json ? FileType.json : FileType.log;

    public static IncludeProperties ToIncludeProperties(AccessFlags3 flags)
        => (IncludeProperties)((int)flags & (int)IncludeProperties.All);

    public static void Configure(PlainTextZLoggerFormatter formatter, AccessFlags3 flags, string prefix, string separator)
    {
        IncludeProperties parts = ToIncludeProperties(flags);
        formatter.SetPrefixFormatter($"{0}", (in MessageTemplate template, in LogInfo info) => template.Format(Prefix(info, parts, prefix, separator)));
    }

    private static string Prefix(in LogInfo info, IncludeProperties parts, string prefix, string separator)
    {
        var text = new StringBuilder(prefix);
        if ((parts & IncludeProperties.Timestamp) != 0)
            text.Append(info.Timestamp.Local.ToString("yyyy-MM-dd HH:mm:ss.fff")).Append(separator);
        if ((parts & IncludeProperties.LogLevel) != 0)
            text.Append(info.LogLevel).Append(separator);
        if ((parts & IncludeProperties.CategoryName) != 0)
            text.Append(info.Category.Name).Append(separator);
        return text.ToString();
    }
}
