using System;
using System.Text.Json.Serialization;

/// <summary>
/// Simple serialisation container for parameters pertaining to the management of a particular notification entry.
/// </summary>
public class ReminderItem : ICacheOptions
{
    private readonly DateTime created;
    private DateTimeRange owner;
    private TimeSpan interval;
    private ItemKind settings;
    private ProcessPhase options;

    internal ReminderItem(DateTimeRange owner, TimeSpan interval, ItemKind settings, ProcessPhase options)
    {
        Owner = owner;
        Interval = interval;
        Settings = settings;
        Options = options;
        created = DateTime.UtcNow;
    }

    /// <summary>
    /// UTC timestamp upon the construction of this object.
    /// </summary>
    internal DateTime Created => created;

    [JsonPropertyName("")]
    public DateTimeRange Owner { get => owner; set => owner = value; }

    [JsonPropertyName("")]
    public TimeSpan Interval { get => interval; set => interval = value; }

    DateTimeRange ICacheOptions.Expiry { get => Owner; set => Owner = value; }

    TimeSpan ICacheOptions.Timeout { get => Interval; set => Interval = value; }

    internal ItemKind Settings { get => settings; set => settings = value; }

    internal ProcessPhase Options { get => options; set => options = value; }

    internal string Label { get; }
    internal string Description { get; }
}
