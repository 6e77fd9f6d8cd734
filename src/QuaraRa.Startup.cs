/*
 * Provides logging options and applies them to file logging targets. `LogOptions` holds the
 * minimum levels and file options, and `DefaultLogOptions` takes its console and file levels from
 * `SectionFourOptions.Current`. `FileLogOptions.ApplyTo` copies rolling, retention, truncation,
 * clock, formatter and path selection onto a target, with a special case when the primary target
 * has a log file override. `GetShared` builds and caches two targets, one for categories that
 * start with a looked-up prefix and one for all others.
 */
using System;
using System.Text.Json.Serialization;
using Microsoft.Extensions.Logging;
using ZLogger;
using ZLogger.Formatters;

public class LogOptions : SerializerSettingsBase
{
    [MarkerAttribute]
    [JsonPropertyName("")]
    public FileLogOptions FileOptions { get; set; }

    [MarkerAttribute]
    [JsonPropertyName("")]
    public LogLevel MinimumLevel { get; set; } = LogLevel.None;

    [MarkerAttribute]
    [JsonPropertyName("")]
    public LogLevel ConsoleMinimumLevel { get; set; } = LogLevel.Critical;

    [MarkerAttribute]
    [JsonPropertyName("")]
    public LogLevel FileMinimumLevel { get; set; } = LogLevel.Information;

    [JsonPropertyName("")]
    public bool Enabled { get; set; }
}

public class DefaultLogOptions : LogOptions
{
    public DefaultLogOptions()
    {
        MinimumLevel = LogLevel.None;
        ConsoleMinimumLevel = SectionFourOptions.Current.Console.Level;
        FileMinimumLevel = SectionFourOptions.Current.File.Level;
    }
}

public class FileLogOptions : SerializerSettingsBase
{
    private static FileLogOptions defaultOptions;
    private static ZLoggerTarget primaryTarget;
    private static ZLoggerTarget sharedTarget;

    public static FileLogOptions Default
    {
        get { return defaultOptions ?? (defaultOptions = new FileLogOptions()); }
    }

    [JsonPropertyName("")]
    public Template2 FileNamePattern { get; set; } = Template2.FromString(Strings.Lookup(""));

    [JsonPropertyName("")]
    public bool Append { get; set; } = true;

    [JsonPropertyName("")]
    public FileSize RollingInterval { get; set; } = FileSize.FromBytes(0L);

    [JsonPropertyName("")]
    public Retention RetentionPolicy { get; set; } = Retention.For(Lane2.Week);

    [JsonPropertyName("")]
    public Marker Format { get; set; }

    /// <summary>
    /// Any format other than Json or PlainText is treated as PlainText.
    /// </summary>
    [JsonIgnore]
    private Marker EffectiveFormat
    {
        get
        {
            Marker format = Format;
            if (format != Marker.Json && format != Marker.PlainText)
                format = Marker.PlainText;
            return format;
        }
    }

    [JsonPropertyName("")]
    public AccessFlags3 IncludeFlags { get; set; } = AccessFlags3.All;

    [JsonPropertyName("")]
    public string Prefix { get; set; } = Strings.Lookup("");

    [JsonPropertyName("")]
    public bool UseUtcTimestamp { get; set; }

    [JsonPropertyName("")]
    public string ColumnSeparator { get; set; } = "\t";

    [JsonPropertyName("")]
    public string Separator { get; set; } = "\t";

    /// <summary>
    /// The override applies only when `primary` is true and an override path is set. In that case
    /// rolling is disabled, retention becomes unlimited and the file is always truncated, and the
    /// format depends on whether the override path ends with a looked-up segment.
    /// </summary>
    public void ApplyTo(ZLoggerTarget target, bool shared = true, BackgroundBufferFullMode fullMode = BackgroundBufferFullMode.Grow, bool primary = false)
    {
        bool useOverride = primary && StringExtensions.HasValue(CliApplication.Current.LogFileOverride);
        target.RollingSize = useOverride ? FileSize.FromUnits(0) : RollingInterval;
        target.RetentionPolicy = useOverride ? Retention.Unlimited() : RetentionPolicy;
        // Without the override, this truncates exactly when `Append` is false.
        target.Truncate = useOverride || !Append;
        target.TimeProvider = UseUtcTimestamp ? UtcTimeProvider.Instance : System.TimeProvider.System;
        SetFormatter(target, useOverride
            ? (PathNames.EndsWithSegment(CliApplication.Current.LogFileOverride, Strings.Lookup(""), null) ? Marker.Json : Marker.PlainText)
            : EffectiveFormat);
        // Both selectors read `CliApplication.Current` each time they are called, so later changes
        // to the override or the log folder take effect.
        target.DirectorySelector = category =>
        {
            FsPath overridePath = FsPath.FromString(CliApplication.Current.LogFileOverride);
            // The current directory is used only when all three conditions hold; otherwise logs go
            // to `LogFolderPath`.
            if (overridePath.IsNamed && StringExtensions.StartsWithOrdinal(category, Strings.Lookup("")) && !overridePath.IsRelativeFlagged)
                return PhysicalDirectory.CurrentPath;
            return CliApplication.Current.LogFolderPath.EntryValue;
        };
        target.FilePathSelector = (category, fileName, timestamp, sequence) =>
        {
            // This checks the override and the category directly, not the `primary` argument.
            if (StringExtensions.HasValue(CliApplication.Current.LogFileOverride) && StringExtensions.StartsWithOrdinal(category, Strings.Lookup("")))
                return FsPath.FromString(CliApplication.Current.LogFileOverride);
            // The extension follows `EffectiveFormat`, even when `ApplyTo` chose a different
            // formatter for the override.
            return LogPathBuilder.Build(FileNamePattern, category, fileName, timestamp, sequence, PathNames.FormatKey(FormatHelper.GetExtension(EffectiveFormat), ""));
        };
        target.FileShared = shared;
        target.FullMode = fullMode;
    }

    /// <summary>
    /// The JSON formatter receives the UTC setting and included properties, and every other format
    /// gets the plain-text formatter.
    /// </summary>
    private void SetFormatter(ZLoggerTarget target, Marker format)
    {
        if (format == Marker.Json)
        {
            target.UseJsonFormatter(formatter =>
            {
                formatter.UseUtcTimestamp = UseUtcTimestamp;
                formatter.IncludeProperties = FormatHelper.ToIncludeProperties(IncludeFlags);
            });
            return;
        }
        target.UsePlainTextFormatter(formatter => FormatHelper.Configure(formatter, IncludeFlags, Prefix, Separator));
    }

    public static ZLoggerTarget GetShared(string category)
    {
        bool primary = StringExtensions.StartsWithOrdinal(category, Strings.Lookup(""));
        // The ref local points at the cache slot, so assigning `target` below stores the new
        // instance in the matching static field.
        ref ZLoggerTarget target = ref sharedTarget;
        if (primary)
            target = ref primaryTarget;
        if (target != null)
            return target;

        // Primary categories use the user settings' file options when present, and both cases fall
        // back to `Default`.
        FileLogOptions options = primary ? CliApplication.Current.Services.UserSettings.Logging?.FileOptions : Default;
        if (options == null)
            options = Default;
        target = new ZLoggerTarget();
        options.ApplyTo(target, true, BackgroundBufferFullMode.Grow, primary);
        return target;
    }
}
