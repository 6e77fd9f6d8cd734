using System.Numerics;

namespace QuaraRa.Shared;

public readonly partial struct Measurement
{
    /// <summary>The DPI a physical length is turned into pixels at when none is given.</summary>
    private const double DefaultDpi = 96d;

    /// <summary>
    /// Converts a value in <paramref name="unit"/> to its base value: pixels for lengths (other lengths at the
    /// DPI of the axis <paramref name="cursor"/> picks, 96 when none is given), a share of the axis' dimension for
    /// font-relative (times the dimension) and percentage units (hundredths of it), the value itself otherwise.
    /// </summary>
    /// <param name="dimension">The dimension (width, height) relative units refer to.</param>
    /// <param name="dpi">The DPI (horizontal, vertical) of physical units.</param>
    /// <param name="cursor">Vertical: the Y values of the pairs are used, else the X values.</param>
    /// <param name="secondDimension">The dimension used when <paramref name="dimension"/> has none on the axis.</param>
    /// <param name="secondDpi">The DPI used when <paramref name="dpi"/> has none on the axis.</param>
    public static TSender ToBaseValue<TSender, TUnitInt, TDataFloat>(TSender value, AspectMode unit, Optional2<TUnitInt?> dimension, Optional2<TDataFloat?> dpi = default, ResizeCursor cursor = default, Optional2<TUnitInt?> secondDimension = default, Optional2<TDataFloat?> secondDpi = default) where TSender : struct, IFloatingPoint<TSender> where TUnitInt : struct, INumber<TUnitInt> where TDataFloat : struct, IFloatingPoint<TDataFloat>
        => TSender.CreateTruncating(double.CreateTruncating(value) * UnitFactor(unit, dimension, dpi, cursor, secondDimension, secondDpi));

    /// <summary>Converts a base value (see <see cref="ToBaseValue{TSender, TUnitInt, TDataFloat}"/>) to <paramref name="unit"/>.</summary>
    public static TSender FromBaseValue<TSender, TUnitInt, TDataFloat>(TSender value, AspectMode unit, Optional2<TUnitInt?> dimension, Optional2<TDataFloat?> dpi = default, ResizeCursor cursor = default, Optional2<TUnitInt?> secondDimension = default, Optional2<TDataFloat?> secondDpi = default) where TSender : struct, IFloatingPoint<TSender> where TUnitInt : struct, INumber<TUnitInt> where TDataFloat : struct, IFloatingPoint<TDataFloat>
        => TSender.CreateTruncating(double.CreateTruncating(value) / UnitFactor(unit, dimension, dpi, cursor, secondDimension, secondDpi));

    /// <summary>The base value of one <paramref name="unit"/>.</summary>
    private static double UnitFactor<TUnitInt, TDataFloat>(AspectMode unit, Optional2<TUnitInt?> dimension, Optional2<TDataFloat?> dpi, ResizeCursor cursor, Optional2<TUnitInt?> secondDimension, Optional2<TDataFloat?> secondDpi) where TUnitInt : struct, INumber<TUnitInt> where TDataFloat : struct, IFloatingPoint<TDataFloat>
    {
        bool vertical = cursor == ResizeCursor.Vertical;
        if (unit is AspectMode.px or AspectMode.pin)
        {
            return 1d;
        }
        if (UnitUtilities.IsPhysicalUnit(unit))
        {
            TDataFloat? given = (vertical ? dpi.Y : dpi.X) ?? (vertical ? secondDpi.Y : secondDpi.X);
            double perInch = given.HasValue ? double.CreateTruncating(given.Value) : DefaultDpi;
            return UnitUtilities.TryGetInches(1d, unit, out double inches) ? inches * perInch : 1d;
        }
        if (UnitUtilities.IsFontRelativeUnit(unit) || UnitUtilities.IsPercentageUnit(unit))
        {
            TUnitInt? given = (vertical ? dimension.Y : dimension.X) ?? (vertical ? secondDimension.Y : secondDimension.X);
            double size = given.HasValue ? double.CreateTruncating(given.Value) : 1d;
            return UnitUtilities.IsPercentageUnit(unit) ? size / 100d : size;
        }
        return 1d;
    }
}
