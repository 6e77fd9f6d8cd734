/*
 * Pairs an activity with one time range it occupies, offering value equality over both parts, a
 * record-style text form and deconstruction into the two parts.
 */
using System.Text;
using System.Text.Json.Serialization;

internal readonly struct ActivityOccurrence(Activity activity, DateTimeRange occurrence) : IEquatable<ActivityOccurrence>
{
    [JsonPropertyName("")]
    public Activity Activity { get => activityValue; init => activityValue = value; }

    [JsonPropertyName("")]
    public DateTimeRange Occurrence { get => occurrenceValue; init => occurrenceValue = value; }

    /// <summary>
    /// PrintMembers always returns true, so a space always comes before the closing brace.
    /// </summary>
    public override string ToString()
    {
        StringBuilder builder = new();
        builder.Append(Strings.Lookup(""));
        builder.Append(Strings.Lookup(""));
        if (PrintMembers(builder))
            builder.Append(' ');
        builder.Append('}');
        return builder.ToString();
    }

    private bool PrintMembers(StringBuilder builder)
    {
        builder.Append(Strings.Lookup(""));
        builder.Append(Activity);
        builder.Append(Strings.Lookup(""));
        builder.Append(Occurrence.ToString());
        return true;
    }

    public static bool AreNotEqual(ActivityOccurrence left, ActivityOccurrence right) => !AreEqual(left, right);

    public static bool AreEqual(ActivityOccurrence left, ActivityOccurrence right) => left.Equals(right);

    /// <summary>
    /// Hashes both parts with the same default comparers that Equals uses, so equal occurrences
    /// always share a hash.
    /// </summary>
    public override int GetHashCode() => EqualityComparer<Activity>.Default.GetHashCode(activityValue) * -1521134295 +
                                         EqualityComparer<DateTimeRange>.Default.GetHashCode(occurrenceValue);

    /// <summary>
    /// Returns false for null and for any object that is not an ActivityOccurrence.
    /// </summary>
    public override bool Equals(object p) => p is ActivityOccurrence && Equals((ActivityOccurrence) p);

    public bool Equals(ActivityOccurrence other) => EqualityComparer<Activity>.Default.Equals(activityValue, other.activityValue) &&
                                                    EqualityComparer<DateTimeRange>.Default.Equals(occurrenceValue, other.occurrenceValue);

    /// <summary>
    /// Supports positional patterns such as var (activity, range) = occurrence.
    /// </summary>
    public void Deconstruct(out Activity activity, out DateTimeRange occurrence)
    {
        activity = Activity;
        occurrence = Occurrence;
    }

    /// <summary>
    /// Set from the primary constructor parameters; the init accessors can replace them in an
    /// object initialiser.
    /// </summary>
    private readonly Activity activityValue = activity;

    private readonly DateTimeRange occurrenceValue = occurrence;
}
