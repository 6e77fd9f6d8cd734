using System.Text.Json.Serialization;

#pragma warning disable CA1200

public class MeasureSet {
    public MeasureSet(SlotKind2 primary, Measure2 secondary, Measure2 tertiary, Measure2 quaternary) {
        Primary = primary;
        Secondary = secondary;
        Tertiary = tertiary;
        Quaternary = quaternary;
    }

    [JsonPropertyName("")]
    public SlotKind2 Primary { get; init; }

    [JsonPropertyName("")]
    public Measure2 Secondary { get; init; }

    [JsonPropertyName("")]
    public Measure2 Tertiary { get; init; }

    [JsonPropertyName("")]
    public Measure2 Quaternary { get; init; }
}
