using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace QuaraRa.Shared;

/// <summary>
/// Represents a numeric value paired with a continuous numeric unit index.
/// </summary>
[StructLayout(LayoutKind.Explicit, Pack = 1)]
public readonly partial struct Measurement : IDefaultable<Measurement>, IEquatableValue<double>, IPairFactory<Measurement, double, AspectMode>, IAppendableValue<Measurement>, IParsable<Measurement>, IBuilderChecker, ISpanParsable<Measurement>, IComposable, ICacheable, IComparableValue<Measurement>, IComparable<Measurement>, IEquatable<Measurement>, IFormattable
{
    private static readonly Measurement zero;

    /// <summary>
    /// The empty value representing no value and unknown unit, i.e. the NaN value.
    /// </summary>
    private static readonly Measurement empty = new(double.NaN, AspectMode.none);

    [FieldOffset(0)]
    private readonly double value;

    [FieldOffset(8)]
    private readonly AspectMode unit;

    /// <summary>
    /// Creates a value with its unit.
    /// </summary>
    /// <param name="value">The numeric value.</param>
    /// <param name="unit">The unit index.</param>
    public Measurement(double value, AspectMode unit = AspectMode.none)
    {
        this.value = value;
        this.unit = unit;
    }

    /// <summary>
    /// Gets the default zero value.
    /// </summary>
    public static Measurement GetZero() => zero;

    /// <summary>
    /// Gets the numeric value.
    /// </summary>
    public double Value => value;

    /// <summary>
    /// Gets the unit index.
    /// </summary>
    public AspectMode Unit => unit;

    /// <summary>
    /// Gets a value indicating whether the value is zero within tolerance.
    /// </summary>
    public bool IsZero
    {
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        get => Math.Abs(0d - Value) <= 1e-10;
    }

    /// <summary>
    /// Gets a value indicating whether the value is exactly zero.
    /// </summary>
    public bool IsExactlyZero
    {
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        get => Math.Abs(0d - Value) <= double.Epsilon;
    }

    /// <summary>
    /// Gets a value indicating whether the value is greater than zero.
    /// </summary>
    public bool IsPositive
    {
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        get => Value > 1e-10;
    }

    /// <summary>
    /// Gets a value indicating whether the unit carries no dimension.
    /// </summary>
    public bool IsUnitless
    {
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        get => UnitUtilities.IsUnitless(Unit);
    }

    /// <summary>
    /// Gets a value indicating whether the unit is a physical length unit.
    /// </summary>
    public bool IsPhysical
    {
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        get => UnitUtilities.IsPhysicalUnit(Unit);
    }

    /// <summary>
    /// Gets a value indicating whether the unit is a percentage unit.
    /// </summary>
    public bool IsPercentage
    {
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        get => UnitUtilities.IsPercentageUnit(Unit);
    }

    /// <summary>
    /// Determines whether the left operand is less than the right operand.
    /// </summary>
    /// <param name="theCompare">The left operand.</param>
    /// <param name="theWith">The right operand.</param>
    /// <returns><c>TRUE</c> if the left operand is less than the right operand; otherwise, <c>FALSE</c>.</returns>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static bool IsLessThanInt(Measurement theCompare, int theWith) => theCompare.Value < theWith;

    /// <summary>
    /// Determines whether the left operand is less than or equal to the right operand.
    /// </summary>
    /// <param name="theCompare">The left operand.</param>
    /// <param name="theWith">The right operand.</param>
    /// <returns><c>TRUE</c> if the left operand is less than or equal to the right operand; otherwise, <c>FALSE</c>.</returns>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static bool IsLessOrEqualInt(Measurement theCompare, int theWith) => Math.Abs(theCompare.Value - theWith) <= 1e-10 || theCompare.Value <= theWith;

    /// <summary>
    /// Determines whether the left operand is greater than the right operand.
    /// </summary>
    /// <param name="theCompare">The left operand.</param>
    /// <param name="theWith">The right operand.</param>
    /// <returns><c>TRUE</c> if the left operand is greater than the right operand; otherwise, <c>FALSE</c>.</returns>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static bool IsGreaterThanInt(Measurement theCompare, int theWith) => theCompare.Value > theWith;

    /// <summary>
    /// Determines whether the left operand is greater than or equal to the right operand.
    /// </summary>
    /// <param name="theCompare">The left operand.</param>
    /// <param name="theWith">The right operand.</param>
    /// <returns><c>TRUE</c> if the left operand is greater than or equal to the right operand; otherwise, <c>FALSE</c>.</returns>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static bool IsGreaterOrEqualInt(Measurement theCompare, int theWith) => Math.Abs(theCompare.Value - theWith) <= 1e-10 || theCompare.Value >= theWith;

    /// <summary>
    /// Determines whether two specified values are equal.
    /// </summary>
    /// <param name="theCompare">The left operand.</param>
    /// <param name="theWith">The right operand.</param>
    /// <returns><c>TRUE</c> if the two values are equal; otherwise, <c>FALSE</c>.</returns>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static bool IsEqualToInt(Measurement theCompare, int theWith) => Math.Abs(theCompare.Value - theWith) <= 1e-10;

    /// <summary>
    /// Determines whether two specified values are unequal.
    /// </summary>
    /// <param name="theCompare">The left operand.</param>
    /// <param name="theWith">The right operand.</param>
    /// <returns><c>TRUE</c> if the two values are unequal; otherwise, <c>FALSE</c>.</returns>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static bool IsNotEqualToInt(Measurement theCompare, int theWith) => Math.Abs(theCompare.Value - theWith) > 1e-10;

    /// <summary>
    /// Determines whether the left operand is less than the right operand.
    /// </summary>
    /// <param name="theCompare">The left operand.</param>
    /// <param name="theWith">The right operand.</param>
    /// <returns><c>TRUE</c> if the left operand is less than the right operand; otherwise, <c>FALSE</c>.</returns>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static bool IsLessThanFloat(Measurement theCompare, float theWith) => theCompare.Value < theWith;

    /// <summary>
    /// Determines whether the left operand is less than or equal to the right operand.
    /// </summary>
    /// <param name="theCompare">The left operand.</param>
    /// <param name="theWith">The right operand.</param>
    /// <returns><c>TRUE</c> if the left operand is less than or equal to the right operand; otherwise, <c>FALSE</c>.</returns>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static bool IsLessOrEqualFloat(Measurement theCompare, float theWith) => Math.Abs(theCompare.Value - theWith) <= 1e-10f || theCompare.Value <= theWith;

    /// <summary>
    /// Determines whether the left operand is greater than the right operand.
    /// </summary>
    /// <param name="theCompare">The left operand.</param>
    /// <param name="theWith">The right operand.</param>
    /// <returns><c>TRUE</c> if the left operand is greater than the right operand; otherwise, <c>FALSE</c>.</returns>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static bool IsGreaterThanFloat(Measurement theCompare, float theWith) => theCompare.Value > theWith;

    /// <summary>
    /// Determines whether the left operand is greater than or equal to the right operand.
    /// </summary>
    /// <param name="theCompare">The left operand.</param>
    /// <param name="theWith">The right operand.</param>
    /// <returns><c>TRUE</c> if the left operand is greater than or equal to the right operand; otherwise, <c>FALSE</c>.</returns>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static bool IsGreaterOrEqualFloat(Measurement theCompare, float theWith) => Math.Abs(theCompare.Value - theWith) <= 1e-10f || theCompare.Value >= theWith;

    /// <summary>
    /// Determines whether two specified values are equal.
    /// </summary>
    /// <param name="theCompare">The left operand.</param>
    /// <param name="theWith">The right operand.</param>
    /// <returns><c>TRUE</c> if the two values are equal; otherwise, <c>FALSE</c>.</returns>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static bool IsEqualToFloat(Measurement theCompare, float theWith) => Math.Abs(theCompare.Value - theWith) <= 1e-10f;

    /// <summary>
    /// Determines whether two specified values are unequal.
    /// </summary>
    /// <param name="theCompare">The left operand.</param>
    /// <param name="theWith">The right operand.</param>
    /// <returns><c>TRUE</c> if the two values are unequal; otherwise, <c>FALSE</c>.</returns>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static bool IsNotEqualToFloat(Measurement theCompare, float theWith) => Math.Abs(theCompare.Value - theWith) > 1e-10f;

    /// <summary>
    /// Determines whether the left operand is less than the right operand.
    /// </summary>
    /// <param name="theCompare">The left operand.</param>
    /// <param name="theWith">The right operand.</param>
    /// <returns><c>TRUE</c> if the left operand is less than the right operand; otherwise, <c>FALSE</c>.</returns>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static bool IsLessThanDouble(Measurement theCompare, double theWith) => theCompare.Value < theWith;

    /// <summary>
    /// Determines whether the left operand is less than or equal to the right operand.
    /// </summary>
    /// <param name="theCompare">The left operand.</param>
    /// <param name="theWith">The right operand.</param>
    /// <returns><c>TRUE</c> if the left operand is less than or equal to the right operand; otherwise, <c>FALSE</c>.</returns>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static bool IsLessOrEqualDouble(Measurement theCompare, double theWith) => Math.Abs(theCompare.Value - theWith) <= 1e-10 || theCompare.Value <= theWith;

    /// <summary>
    /// Determines whether the left operand is greater than the right operand.
    /// </summary>
    /// <param name="theCompare">The left operand.</param>
    /// <param name="theWith">The right operand.</param>
    /// <returns><c>TRUE</c> if the left operand is greater than the right operand; otherwise, <c>FALSE</c>.</returns>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static bool IsGreaterThanDouble(Measurement theCompare, double theWith) => theCompare.Value > theWith;

    /// <summary>
    /// Determines whether the left operand is greater than or equal to the right operand.
    /// </summary>
    /// <param name="theCompare">The left operand.</param>
    /// <param name="theWith">The right operand.</param>
    /// <returns><c>TRUE</c> if the left operand is greater than or equal to the right operand; otherwise, <c>FALSE</c>.</returns>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static bool IsGreaterOrEqualDouble(Measurement theCompare, double theWith) => Math.Abs(theCompare.Value - theWith) <= 1e-10 || theCompare.Value >= theWith;

    /// <summary>
    /// Determines whether two specified values are equal.
    /// </summary>
    /// <param name="theCompare">The left operand.</param>
    /// <param name="theWith">The right operand.</param>
    /// <returns><c>TRUE</c> if the two values are equal; otherwise, <c>FALSE</c>.</returns>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static bool IsEqualToDouble(Measurement theCompare, double theWith) => Math.Abs(theCompare.Value - theWith) <= 1e-10;

    /// <summary>
    /// Determines whether two specified values are unequal.
    /// </summary>
    /// <param name="theCompare">The left operand.</param>
    /// <param name="theWith">The right operand.</param>
    /// <returns><c>TRUE</c> if the two values are unequal; otherwise, <c>FALSE</c>.</returns>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static bool IsNotEqualToDouble(Measurement theCompare, double theWith) => Math.Abs(theCompare.Value - theWith) > 1e-10;

    double IPairFactory<Measurement, double, AspectMode>.SerializableItem1 => Value;

    AspectMode IPairFactory<Measurement, double, AspectMode>.SerializableItem2 => Unit;

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    static Measurement IPairFactory<Measurement, double, AspectMode>.CreatePair(double theValue, AspectMode theUnit) => new(theValue, theUnit);
}
