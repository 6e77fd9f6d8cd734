/*
 * An immutable value for one parsed timeline record: a name, a date, a type, an optional note and
 * optional raw image bytes. ToItem turns it into a DiaryEntry and registers that entry with
 * DiaryEntry.Tracker. When image bytes are present, ToItem also attaches a 54 by 54 thumbnail
 * decoded from them. IsValid, ToString, equality and Deconstruct work over the five stored fields.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Text;
using System.Text.Json.Serialization;

public struct TimelineEntry : INamedKey, IDefaultable2, ICacheable, IEquatable<TimelineEntry>
{
    private readonly string name;
    private readonly DateTime date;
    private readonly AppointmentType type;
    private readonly string? note;
    private readonly byte[]? thumbnail;

    public TimelineEntry(string name, DateTime date, AppointmentType type, string? note = null, byte[]? thumbnail = null)
    {
        Name = name;
        Date = date;
        Type = type;
        Note = note;
        Thumbnail = thumbnail;
    }

    [JsonPropertyName("")]
    public string Name
    {
        get => name;
        init => name = value;
    }

    string INamedKey.Key3 => Name;

    [JsonPropertyName("")]
    public DateTime Date
    {
        get => date;
        init => date = value;
    }

    [JsonPropertyName("")]
    public AppointmentType Type
    {
        get => type;
        init => type = value;
    }

    [JsonPropertyName("")]
    public string? Note
    {
        get => note;
        init => note = value;
    }

    [JsonPropertyName("")]
    public byte[]? Thumbnail
    {
        get => thumbnail;
        init => thumbnail = value;
    }

    /// <summary>
    /// False for a default instance, since its Date is DateTime.MinValue and its Name is null.
    /// </summary>
    public bool IsValid => Date > DateTime.MinValue && StringExtensions.HasContent(Name);

    public DiaryEntry ToItem(int position)
    {
        DiaryEntry entry = new DiaryEntry(Date, Type, Name, Note, -1, position, false);
        // The entry is tracked before any thumbnail work, so it stays registered even when image
        // decoding fails.
        DiaryEntry.Tracker.Track(entry);
        if (ArrayHelpers.HasItems(Thumbnail))
        {
            // The bytes are decoded with Bitmap and resized to 54 by 54 using high-quality bicubic
            // interpolation.
            MemoryStream memoryStream = new MemoryStream(Thumbnail);
            try
            {
                entry.Thumbnail = ImageOperations.ResizeToBitmap(new Bitmap(memoryStream), 54, 54, GraphicsSettings.FromInterpolationMode(InterpolationMode.HighQualityBicubic), default(ImageOptions), Mode2.Thumbnail);
                return entry;
            }
            catch
            {
                // Bytes that are not a readable image leave the entry without a thumbnail, and the
                // entry is still returned instead of an exception being thrown.
                return entry;
            }
            finally
            {
                // The stream is disposed on both the success path and the failure path.
                if (memoryStream != null)
                {
                    memoryStream.Dispose();
                }
            }
        }

        return entry;
    }

    public override string ToString()
    {
        StringBuilder stringBuilder = new StringBuilder();
        stringBuilder.Append("InterestModel");
        stringBuilder.Append(" { ");
        if (AppendMembers(stringBuilder))
            stringBuilder.Append(' ');

        stringBuilder.Append('}');
        return stringBuilder.ToString();
    }

    /// <summary>
    /// Labels appear in the output as written. Thumbnail is appended as an object, so the text
    /// shows the array's type name rather than its bytes, and shows nothing when it is null.
    /// </summary>
    private bool AppendMembers(StringBuilder builder)
    {
        builder.Append("Name = ");
        builder.Append(Name);
        builder.Append(", ");
        builder.Append("CreateTime = ");
        builder.Append(Date);
        builder.Append(", ");
        builder.Append("BillingType = ");
        builder.Append(Type);
        builder.Append(", ");
        builder.Append("Path = ");
        builder.Append(Note);
        builder.Append(", ");
        builder.Append("ImageBytes = ");
        builder.Append(Thumbnail);
        builder.Append(", ");
        builder.Append("HasIcon = ");
        builder.Append(IsValid);
        return true;
    }

    public static bool IsNotEqual(TimelineEntry left, TimelineEntry right) { return !IsEqual(left, right); }

    public static bool IsEqual(TimelineEntry left, TimelineEntry right) { return left.Equals(right); }

    public override int GetHashCode() { return ((((EqualityComparer<string>.Default.GetHashCode(name) * -1521134295) + EqualityComparer<DateTime>.Default.GetHashCode(date)) * -1521134295 + EqualityComparer<AppointmentType>.Default.GetHashCode(type)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(note)) * -1521134295 + EqualityComparer<byte[]>.Default.GetHashCode(thumbnail); }

    public override bool Equals(object? obj) { return obj is TimelineEntry && Equals((TimelineEntry)obj); }

    /// <summary>
    /// Thumbnail arrays are compared by reference, so two entries holding identical bytes in
    /// separate arrays are not equal; strings compare by value. GetHashCode follows the same rule.
    /// </summary>
    public bool Equals(TimelineEntry other) { return EqualityComparer<string>.Default.Equals(name, other.name) && EqualityComparer<DateTime>.Default.Equals(date, other.date) && EqualityComparer<AppointmentType>.Default.Equals(type, other.type) && EqualityComparer<string>.Default.Equals(note, other.note) && EqualityComparer<byte[]>.Default.Equals(thumbnail, other.thumbnail); }

    public void Deconstruct(out string name, out DateTime date, out AppointmentType type, out string? note, out byte[]? thumbnail)
    {
        name = Name;
        date = Date;
        type = Type;
        note = Note;
        thumbnail = Thumbnail;
    }
}
