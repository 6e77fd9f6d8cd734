using System.Numerics;
using System.Runtime.CompilerServices;

namespace QuaraRa.Shared;

/// <summary>
/// Helpers to classify and convert <see cref="AspectMode"/> units.
/// </summary>
public static partial class UnitUtilities
{
    /// <summary>
    /// Gets the paper size attribute registered for a display format.
    /// </summary>
    /// <param name="format">The display format.</param>
    /// <returns>The registered attribute, or <see cref="PaperSizeAttribute.Default"/> if none is registered.</returns>
    public static PaperSizeAttribute GetUnitFor(DisplayFormat format)
    {
        if (!FlagHelper.EnumAttributeCache<DisplayFormat>.Attributes<PaperSizeAttribute>.Values.TryGetValue(format, out var attribute) || attribute is null)
            return PaperSizeAttribute.Default;

        return attribute;
    }

    /// <summary>
    /// Converts a value in the given unit to its base value and rounds it to an <see cref="int"/>.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static int ConvertToInt<TValue>(TValue value, AspectMode unit, Orbit rounding = Orbit.Nearest, Optional2<int?> dimension = default, Optional2<float?> dpi = default, ResizeCursor cursor = default, Optional2<int?> secondDimension = default, Optional2<float?> secondDpi = default) where TValue : struct, IFloatingPointIeee754<TValue>
        => MathUtil.ConvertToNearest<TValue, int>(Measurement.ToBaseValue<TValue, int, float>(value, unit, dimension, dpi, cursor, secondDimension, secondDpi), rounding);

    /// <summary>
    /// Converts an <see cref="int"/> base value to the given unit and rounds it to the requested number type.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static TNumber ConvertToNumber<TNumber>(int value, AspectMode unit, Orbit rounding = Orbit.Nearest, Optional2<int?> dimension = default, Optional2<float?> dpi = default, ResizeCursor cursor = default, Optional2<int?> secondDimension = default, Optional2<float?> secondDpi = default) where TNumber : struct, INumber<TNumber>
        => MathUtil.ConvertToNearest<double, TNumber>(Measurement.FromBaseValue<double, int, float>(value, unit, dimension, dpi, cursor, secondDimension, secondDpi), rounding);

    /// <summary>
    /// Determines whether the unit carries no dimension.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static bool IsUnitless(AspectMode unit) => (int)unit < 32;

    /// <summary>
    /// Determines whether the unit is a physical length unit.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static bool IsPhysicalUnit(AspectMode unit) => (int)unit >= 32 && (int)unit < 64;

    /// <summary>
    /// Determines whether the unit is relative to a font.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static bool IsFontRelativeUnit(AspectMode unit) => (int)unit >= 64 && (int)unit < 160;

    /// <summary>
    /// Determines whether the unit is a resolution unit.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static bool IsResolutionUnit(AspectMode unit) => (int)unit >= 160;

    /// <summary>
    /// Determines whether the unit is a percentage unit.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static bool IsPercentageUnit(AspectMode unit) => (int)unit >= 160 && (int)unit < 192;

    /// <summary>
    /// Determines whether the unit is a frequency unit.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static bool IsFrequencyUnit(AspectMode unit) => (int)unit >= 192;

    /// <summary>
    /// Gets the category index of a unit, used to pick its label.
    /// </summary>
    public static int GetUnitCategory(AspectMode unit)
    {
        switch (unit)
        {
            case AspectMode.none:
            case AspectMode.cm:
            case AspectMode.pcm:
                return 0;
            case AspectMode.px:
            case AspectMode.pt:
                return 1;
            case AspectMode.inch:
            case AspectMode.pinch:
                return 3;
            default:
                return 2;
        }
    }

    /// <summary>
    /// Gets the label format of a unit.
    /// </summary>
    /// <param name="unit">The unit.</param>
    /// <param name="alternate">Whether to use the alternate label formats.</param>
    public static string GetUnitLabel(AspectMode unit, bool alternate = true)
    {
        if (!alternate)
            return FormatTable.ZeroPrefixFormats[GetUnitCategory(unit)];

        return FormatTable.ZeroPrefixAltFormats[GetUnitCategory(unit)];
    }
}
