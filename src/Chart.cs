/*
 * Chart points that pair an X value with a PageValue and keep the inherited Coordinate in step:
 * setting Value recomputes Coordinate through the subclass's ComputeCoordinate.
 */
using LiveChartsCore.Kernel;
using System;
using System.Text.Json.Serialization;

public abstract class ChartPoint2<T>(T x, PageValue data)
    : ChartEntity(data)
    where T : IEquatable<T>, IComparable<T>
{
    private T _value = x;

    [JsonPropertyName("X")]
    public T Value
    {
        get => _value; set => SetWithCallback(ref _value, value, static (T _, ChartPoint2<T> point) =>
        {
            point.Coordinate = point.ComputeCoordinate();
        }, this, null, NotifyFlags.None, "X");
    }

    [JsonPropertyName(nameof(Timestamp))]
    public DateTime? Timestamp { get; set; }

    public override string? ToString() => $"{Data}#{Value}";
}

public sealed class IntegerPoint : ChartPoint2<int>
{
    /// <summary>
    /// Coordinate is computed here because the base constructor never calls ComputeCoordinate.
    /// </summary>
    public IntegerPoint(int x, PageValue data, DateTime? stamp = null)
        : base(x, data)
    {
        Timestamp = stamp;
        Coordinate = ComputeCoordinate();
    }

    protected override Coordinate ComputeCoordinate() => new(Value, Data.CurrentValue);
}

public sealed class DateTimePoint : ChartPoint2<DateTime>
{
    public DateTimePoint(DateTime x, PageValue data)
        : base(x, data)
    {
        // Timestamp is copied from x only here; later changes to Value leave it as it was.
        Timestamp = x;
        Coordinate = ComputeCoordinate();
    }

    /// <summary>
    /// The X coordinate is the DateTime's tick count.
    /// </summary>
    protected override Coordinate ComputeCoordinate() => new(Value.Ticks, Data.CurrentValue);
}
