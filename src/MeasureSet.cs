/*
 * Groups a primary color-space kind with three Measure2 units into a JSON-serializable object
 * whose properties can be set only at construction or initialization. The constructor assigns each
 * argument unchanged, and nothing here checks for null.
 */
using System.Text.Json.Serialization;

#pragma warning disable CA1200

public class MeasureSet {
    public MeasureSet(ColorSpaceKind primary, Measure2 secondary, Measure2 tertiary, Measure2 quaternary) {
        Primary = primary;
        Secondary = secondary;
        Tertiary = tertiary;
        Quaternary = quaternary;
    }

    [JsonPropertyName("")]
    public ColorSpaceKind Primary { get; init; }

    [JsonPropertyName("")]
    public Measure2 Secondary { get; init; }

    [JsonPropertyName("")]
    public Measure2 Tertiary { get; init; }

    [JsonPropertyName("")]
    public Measure2 Quaternary { get; init; }
}
