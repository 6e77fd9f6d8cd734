/*
 * Interfaces that layer date properties with default implementations, which are reachable only
 * through interface-typed references. ITimestamped.Timestamp reads Stamp when the object also
 * implements IStamped and otherwise falls back to Date. Its setter writes Stamp and ignores the
 * value on other types. IStamped and IMoment add nullable accessors whose getters never return
 * null and whose setters treat null as no change.
 */
using System.Text.Json.Serialization;

public interface ITimestamped : IDateSource
{
    DateTime Timestamp
    {
        get => this is IStamped stamped ? stamped.Stamp : Date;
        set { if (this is IStamped stamped) stamped.Stamp = value; }
    }

    DateTime GetTimestamp() => Timestamp;
}

public interface IOptionalRange : ITimestamped2
{
    [JsonPropertyName("")]
    DateTime? OptionalStart { get; set; }

    [JsonPropertyName("")]
    DateTime? OptionalEnd { get; set; }

    DateTime? GetOptionalStart() => OptionalStart;

    DateTime? GetOptionalEnd() => OptionalEnd;
}

public interface IStamped : IOptionalRange, ITimestamped
{
    [JsonPropertyName("")]
    DateTime Stamp { get; set; }

    DateTime GetStamp() => Stamp;

    void SetStamp(DateTime value) => Stamp = value;

    DateTime? GetNullableStamp() => Stamp;

    void SetNullableStamp(DateTime? value)
    {
        if (value.HasValue)
        {
            Stamp = value.Value;
        }
    }
}

public interface IMoment : IStamped, IOptionalRange
{
    [JsonPropertyName("")]
    DateTime Moment { get; set; }

    DateTime? GetNullableMoment() => Moment;

    void SetNullableMoment(DateTime? value)
    {
        if (value.HasValue)
        {
            Moment = value.Value;
        }
    }
}

public interface IFixedStamp : IDateSource, IReadOnlyDateSource
{
    DateTime FixedStamp { get; }

    DateTime GetFixedStamp() => FixedStamp;
}
