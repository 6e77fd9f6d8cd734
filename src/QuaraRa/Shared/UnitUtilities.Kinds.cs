using System.Numerics;

namespace QuaraRa.Shared;

public static partial class UnitUtilities
{
    /// <summary>A unitless value as it compares with other unitless values: the value itself.</summary>
    /// <returns>False if <paramref name="unit"/> is not unitless.</returns>
    public static bool TryGetUnitlessValue<T>(T value, AspectMode unit, out T result) where T : INumber<T>
    {
        result = value;
        return IsUnitless(unit);
    }

    /// <summary>A physical length in inches; pixels count at 96 DPI, points at 72 to the inch.</summary>
    /// <returns>False if <paramref name="unit"/> is not a length unit.</returns>
    public static bool TryGetInches<T>(T value, AspectMode unit, out T result) where T : INumber<T>
    {
        double perInch = unit switch
        {
            AspectMode.px or AspectMode.pin => 96d,
            AspectMode.pt => 72d,
            AspectMode.Millimeter => 25.4d,
            AspectMode.cm or AspectMode.pcm => 2.54d,
            AspectMode.inch or AspectMode.pinch => 1d,
            _ => double.NaN,
        };
        result = T.CreateTruncating(double.CreateTruncating(value) / perInch);
        return !double.IsNaN(perInch);
    }

    /// <summary>A percentage as a fraction (50 becomes 0.5).</summary>
    /// <returns>False if <paramref name="unit"/> is not a percentage unit.</returns>
    public static bool TryGetFraction<T>(T value, AspectMode unit, out T result) where T : INumber<T>
    {
        result = T.CreateTruncating(double.CreateTruncating(value) / 100d);
        return IsPercentageUnit(unit);
    }
}
