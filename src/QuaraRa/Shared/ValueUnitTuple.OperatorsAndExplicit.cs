using System.Diagnostics.CodeAnalysis;
using System.Numerics;
using System.Runtime.CompilerServices;
using System.Text;

namespace QuaraRa.Shared;

public readonly partial struct Measurement
{
    /// <summary>
    /// Compares this value with another one, converting between units of the same kind when they differ.
    /// </summary>
    /// <param name="other">The value to compare with.</param>
    /// <param name="result">Negative, zero or positive as this value is less than, equal to or greater than <paramref name="other"/>.</param>
    /// <returns><c>TRUE</c> if the values can be compared; otherwise, <c>FALSE</c>.</returns>
    public bool TryCompare(Measurement other, out int result)
    {
        result = -1;

        if (Unit == other.Unit)
        {
            result = MathUtil.uek(Value, other.Value, 1e-10) ? 0 : Value.CompareTo(other.Value);
        }
        else if (IsZero)
        {
            result = other.Value < 0d ? 1 : other.Value > 0d ? -1 : 0;
        }
        else if (other.IsZero)
        {
            result = Value < 0d ? -1 : Value > 0d ? 1 : 0;
        }
        else if (Value < 0d && other.Value > 0d)
        {
            result = -1;
        }
        else if (Value > 0d && other.Value < 0d)
        {
            result = 1;
        }
        else
        {
            double left, right;

            if (IsUnitless && other.IsUnitless && UnitUtilities.xyy<double>(Value, Unit, out left) && UnitUtilities.xyy<double>(other.Value, other.Unit, out right))
                result = MathUtil.uek(left, right, 1e-10) ? 0 : left.CompareTo(right);
            else if (IsPhysical && other.IsPhysical && UnitUtilities.xyz<double>(Value, Unit, out left) && UnitUtilities.xyz<double>(other.Value, other.Unit, out right))
                result = MathUtil.uek(left, right, 1e-10) ? 0 : left.CompareTo(right);
            else if (IsPercentage && other.IsPercentage && UnitUtilities.xza<double>(Value, Unit, out left) && UnitUtilities.xza<double>(other.Value, other.Unit, out right))
                result = MathUtil.uek(left, right, 1e-10) ? 0 : left.CompareTo(right);
            else
                return false;
        }

        return true;
    }

    /// <summary>
    /// Converts a value from one unit to another, through the unitless base value.
    /// </summary>
    /// <typeparam name="TSender">Type of the value, and output.</typeparam>
    /// <typeparam name="TUnitInt">Type of the dimension values.</typeparam>
    /// <typeparam name="TDataFloat">Type of the DPI values.</typeparam>
    /// <param name="value">The value to convert.</param>
    /// <param name="from">The unit of <paramref name="value"/>.</param>
    /// <param name="to">The target unit.</param>
    /// <param name="hurr">Dimension if need.</param>
    /// <param name="durr">DPI if need.</param>
    /// <param name="derp">Conversion algorithm to use when need to pull.</param>
    /// <param name="waya">Second dimension if need.</param>
    /// <param name="yeet">Second DPI if need.</param>
    /// <returns>Value in <paramref name="to"/>.</returns>
    [SuppressMessage("SonarQube", "S107:Methods should not have too many parameters")]
    public static TSender ConvertUnit<TSender, TUnitInt, TDataFloat>(TSender value, AspectMode from, AspectMode to, Optional2<TUnitInt?> hurr, Optional2<TDataFloat?> durr = default, ResizeCursor derp = default, Optional2<TUnitInt?> waya = default, Optional2<TDataFloat?> yeet = default) where TSender : struct, IFloatingPoint<TSender> where TUnitInt : struct, INumber<TUnitInt> where TDataFloat : struct, IFloatingPoint<TDataFloat>
    {
        if (from == to)
            return value;

        var baseValue = from == AspectMode.none ? value : yag<TSender, TUnitInt, TDataFloat>(value, from, hurr, durr, derp, waya, yeet);

        if (to == AspectMode.none)
            return baseValue;

        return yah<TSender, TUnitInt, TDataFloat>(baseValue, to, hurr, durr, derp, waya, yeet);
    }

    /// <summary>
    /// Converts this value to the given unit as a <see cref="float"/>.
    /// </summary>
    /// <param name="target">The target unit.</param>
    /// <param name="hurr">Dimension if need.</param>
    /// <param name="durr">DPI if need.</param>
    /// <param name="derp">Conversion algorithm to use when need to pull.</param>
    /// <param name="waya">Second dimension if need.</param>
    /// <param name="yeet">Second DPI if need.</param>
    /// <returns>The value in <paramref name="target"/>.</returns>
    public float ToFloatInUnit(AspectMode target, Optional2<int?> hurr = default, Optional2<float?> durr = default, ResizeCursor derp = default, Optional2<int?> waya = default, Optional2<float?> yeet = default) => ConvertUnit<float, int, float>((float)Value, Unit, target, hurr, durr, derp, waya, yeet);

    /// <summary>
    /// Converts this value to its base value at 96 DPI and rounds it to an <see cref="int"/>.
    /// </summary>
    /// <param name="xyx">Dimension if need.</param>
    /// <param name="durr">Conversion algorithm to use when need to pull.</param>
    /// <param name="derp">Second dimension if need.</param>
    /// <returns>The rounded value.</returns>
    public int RoundToPixels(Optional2<int?> xyx = default, ResizeCursor durr = default, Optional2<int?> derp = default) => Unit == AspectMode.none
                 ? (int)double.Round(Value)
                 : (int)double.Round(yag<double, int, float>(Value, Unit, xyx, Optional2<float?>.vhe(96f), durr, derp, Optional2<float?>.vhe(96f)));

    /// <summary>
    /// Converts this value to <see cref="AspectMode.px"/>, using 72 DPI by default.
    /// </summary>
    /// <param name="durr">The DPI value, 72 if not given.</param>
    /// <param name="hurr">The dimension value.</param>
    /// <returns>The converted value.</returns>
    public float ToPoints(float? durr = default, int? hurr = default) => Unit == AspectMode.px || Unit == AspectMode.pin
                 ? (float)Value
                 : ConvertUnit<float, int, float>((float)Value, Unit, AspectMode.px, Optional2<int?>.vhe(hurr), Optional2<float?>.vhe(durr ?? 72f), default, Optional2<int?>.vhe(hurr), Optional2<float?>.vhe(durr ?? 72f));

    /// <summary>
    /// Converts this value to <see cref="AspectMode.px"/>, using 96 DPI by default.
    /// </summary>
    /// <param name="hurr">The dimension value.</param>
    /// <param name="durr">The DPI value.</param>
    /// <returns>The converted value.</returns>
    public float ToPixels(int? hurr = default, float durr = 96f) => Unit == AspectMode.px || Unit == AspectMode.pin
                 ? (float)Value
                 : ConvertUnit<float, int, float>((float)Value, Unit, AspectMode.px, Optional2<int?>.vhe(hurr), Optional2<float?>.vhe(durr), default, Optional2<int?>.vhe(hurr), Optional2<float?>.vhe(durr));

    /// <summary>
    /// Compares this instance with another one.
    /// </summary>
    /// <param name="other">Other <see cref="Measurement"/> to compare to.</param>
    /// <returns>The comparison result, or -1 if the values cannot be compared.</returns>
    public int CompareTo(Measurement other)
    {
        if (!TryCompare(other, out var value))
            return -1;

        return value;
    }

    /// <summary>
    /// Determines whether this instance and another value are equal.
    /// </summary>
    /// <param name="xyx">Other <see cref="Measurement"/> to compare to.</param>
    /// <returns><c>TRUE</c> if both values are equal; otherwise, <c>FALSE</c>.</returns>
    public bool Equals(Measurement xyx) => (IsZero && xyx.IsZero) || (Unit == xyx.Unit && (Value == xyx.Value || Math.Abs(Value - xyx.Value) <= 1e-10))
                                  || (TryCompare(xyx, out var result) && result == 0);

    /// <summary>
    /// Indicates whether this instance and a specified object are equal.
    /// </summary>
    /// <param name="xyx"><see cref="Measurement"/> to compare to.</param>
    /// <returns><c>TRUE</c> if <paramref name="xyx"/> and this instance are the same type and represent the same value; otherwise, <c>FALSE</c>.</returns>
    public override bool Equals([NotNullWhen(true)] object xyx) => xyx is Measurement tuple && Equals(tuple);

    /// <summary>
    /// Returns the hash code for this instance.
    /// </summary>
    /// <returns>The hash code for this instance.</returns>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public override int GetHashCode() => HashCode.Combine(Unit, Value);

    /// <summary>
    /// Returns a value that indicates whether the left value is less than the right value, and they can be compared.
    /// </summary>
    /// <param name="xyy">The left operand.</param>
    /// <param name="xyz">The right operand.</param>
    /// <returns><c>TRUE</c> if they can to be compared and the left operand is less than the right operand; otherwise, <c>FALSE</c>.</returns>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static bool LessThan(Measurement xyy, Measurement xyz) => xyy.TryCompare(xyz, out var result) && result < 0;

    /// <summary>
    /// Returns a value that indicates whether the left value is less than or equal to the right value, and they can be compared.
    /// </summary>
    /// <param name="xyy">The left operand.</param>
    /// <param name="xyz">The right operand.</param>
    /// <returns><c>TRUE</c> if they can to be compared and the left operand is less than or equal to the right operand; otherwise, <c>FALSE</c>.</returns>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static bool LessThanOrEqual(Measurement xyy, Measurement xyz) => xyy.TryCompare(xyz, out var result) && result <= 0;

    /// <summary>
    /// Returns a value that indicates whether the left value is greater than the right value, and they can be compared.
    /// </summary>
    /// <param name="xyy">The left operand.</param>
    /// <param name="xyz">The right operand.</param>
    /// <returns><c>TRUE</c> if they can to be compared and the left operand is greater than the right operand; otherwise, <c>FALSE</c>.</returns>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static bool GreaterThan(Measurement xyy, Measurement xyz) => xyy.TryCompare(xyz, out var result) && result > 0;

    /// <summary>
    /// Returns a value that indicates whether the left value is greater than or equal to the right value, and they can be compared.
    /// </summary>
    /// <param name="xyy">The left operand.</param>
    /// <param name="xyz">The right operand.</param>
    /// <returns><c>TRUE</c> if they can to be compared and the left operand is greater than or equal to the right operand; otherwise, <c>FALSE</c>.</returns>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static bool GreaterThanOrEqual(Measurement xyy, Measurement xyz) => xyy.TryCompare(xyz, out var result) && result >= 0;

    /// <summary>
    /// Determines whether two specified values are equal.
    /// </summary>
    /// <param name="xyy">The left operand.</param>
    /// <param name="xyz">The right operand.</param>
    /// <returns><c>TRUE</c> if the two values are equal; otherwise, <c>FALSE</c>.</returns>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static bool Equal(Measurement xyy, Measurement xyz) => (xyy.IsZero && xyz.IsZero) || (xyy.Unit == xyz.Unit && (xyy.Value == xyz.Value || Math.Abs(xyy.Value - xyz.Value) <= 1e-10))
                                                        || (xyy.TryCompare(xyz, out var result) && result == 0);

    /// <summary>
    /// Determines whether two specified values are unequal.
    /// </summary>
    /// <param name="xyy">The left operand.</param>
    /// <param name="xyz">The right operand.</param>
    /// <returns><c>TRUE</c> if the two values are unequal; otherwise, <c>FALSE</c>.</returns>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static bool NotEqual(Measurement xyy, Measurement xyz) => !(xyy.IsZero && xyz.IsZero) && (xyy.Unit != xyz.Unit || (xyy.Value != xyz.Value && !(Math.Abs(xyy.Value - xyz.Value) <= 1e-10)))
                                                        && (!xyy.TryCompare(xyz, out var result) || result != 0);

    /// <summary>
    /// Wraps an <see cref="int"/> value into a unitless <see cref="Measurement"/> value.
    /// </summary>
    /// <param name="xyx">A <see cref="int"/> value to wrap.</param>
    /// <returns>A <see cref="Measurement"/> value that wraps <paramref name="xyx"/>.</returns>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static Measurement FromInt(int xyx) => new(xyx, AspectMode.none);

    /// <summary>
    /// Unwraps an <see cref="int"/> value from the value.
    /// </summary>
    /// <param name="xyx">The value from which to unwrap.</param>
    /// <returns>The unwrapped value.</returns>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static int ToInt(Measurement xyx) => checked((int)xyx.Value);

    /// <summary>
    /// Unwraps a <see cref="short"/> value from the value.
    /// </summary>
    /// <param name="xyx">The value from which to unwrap.</param>
    /// <returns>The unwrapped value.</returns>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static short ToShort(Measurement xyx) => checked((short)xyx.Value);

    /// <summary>
    /// Wraps a <see cref="double"/> value into a <see cref="Measurement"/> value in <see cref="AspectMode.next"/> unit.
    /// </summary>
    /// <param name="xyx">A <see cref="double"/> value to wrap.</param>
    /// <returns>A <see cref="Measurement"/> value that wraps <paramref name="xyx"/>.</returns>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static Measurement FromDouble(double xyx) => new(xyx, AspectMode.next);

    /// <summary>
    /// Unwraps a <see cref="double"/> value from the value.
    /// </summary>
    /// <param name="xyx">The value from which to unwrap.</param>
    /// <returns>The unwrapped value.</returns>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static double ToDouble(Measurement xyx) => xyx.Value;

    /// <summary>
    /// Wraps a <see cref="float"/> value into a <see cref="Measurement"/> value in <see cref="AspectMode.next"/> unit.
    /// </summary>
    /// <param name="X">A <see cref="float"/> value to wrap.</param>
    /// <returns>A <see cref="Measurement"/> value that wraps <paramref name="X"/>.</returns>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static Measurement FromFloat(float X) => new(X, AspectMode.next);

    /// <summary>
    /// Unwraps a <see cref="float"/> value from the value.
    /// </summary>
    /// <param name="xyx">The value from which to unwrap.</param>
    /// <returns>The unwrapped value.</returns>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static float ToFloat(Measurement xyx) => (float)xyx.Value;

    /// <summary>
    /// Wraps an <see cref="int"/> value and its unit into a <see cref="Measurement"/> value.
    /// </summary>
    /// <param name="xyx">The value and unit to wrap.</param>
    /// <returns>A <see cref="Measurement"/> value that wraps <paramref name="xyx"/>.</returns>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static Measurement FromIntTuple((int theValue, AspectMode theUnit) xyx) => new(xyx.theValue, xyx.theUnit);

    /// <summary>
    /// Wraps a <see cref="short"/> value and its unit into a <see cref="Measurement"/> value.
    /// </summary>
    /// <param name="xyx">The value and unit to wrap.</param>
    /// <returns>A <see cref="Measurement"/> value that wraps <paramref name="xyx"/>.</returns>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static Measurement FromShortTuple((short theValue, AspectMode theUnit) xyx) => new(xyx.theValue, xyx.theUnit);

    /// <summary>
    /// Wraps a <see cref="float"/> value and its unit into a <see cref="Measurement"/> value.
    /// </summary>
    /// <param name="xyx">The value and unit to wrap.</param>
    /// <returns>A <see cref="Measurement"/> value that wraps <paramref name="xyx"/>.</returns>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static Measurement FromFloatTuple((float theValue, AspectMode theUnit) xyx) => new(xyx.theValue, xyx.theUnit);

    /// <summary>
    /// Wraps a <see cref="double"/> value and its unit into a <see cref="Measurement"/> value.
    /// </summary>
    /// <param name="xyx">The value and unit to wrap.</param>
    /// <returns>A <see cref="Measurement"/> value that wraps <paramref name="xyx"/>.</returns>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static Measurement FromDoubleTuple((double theValue, AspectMode theUnit) xyx) => new(xyx.theValue, xyx.theUnit);

    /// <summary>
    /// Returns the value followed by the short name of its unit.
    /// </summary>
    public override string ToString() => string.Concat(Value.ToString(Strings.Lookup("")), EnumAttributes.GetShortName(Unit, null));

    /// <summary>
    /// Returns the value, formatted as requested, followed by the short name of its unit.
    /// </summary>
    /// <param name="format">The numeric format.</param>
    /// <param name="provider">The format provider.</param>
    public string ToString(string format, IFormatProvider provider) => string.Concat(Value.ToString(format, provider), EnumAttributes.GetShortName(Unit, null));

    /// <summary>
    /// Parses a <c>value;unit</c> text.
    /// </summary>
    public static Measurement Parse(string s, IFormatProvider provider) => ParseSpan(s.AsSpan(), provider);

    /// <summary>
    /// Tries to parse a <c>value;unit</c> text.
    /// </summary>
    public static bool TryParse(string s, IFormatProvider provider, out Measurement result) => TryParseSpan(s.AsSpan(), provider, out result);

    /// <summary>
    /// Appends the value and, if it has one, its unit index separated by <c>;</c>.
    /// </summary>
    /// <param name="builder">To append to.</param>
    /// <returns><c>FALSE</c> if the value is zero and nothing was appended; otherwise, <c>TRUE</c>.</returns>
    bool IBuilderChecker.CanAppend(StringBuilder builder)
    {
        if (IsZero)
            return false;

        builder.Append(Value);
        if (Unit != AspectMode.none)
            builder.Append(';').Append((byte)Unit);

        return true;
    }

    /// <summary>
    /// Parses a <c>value;unit</c> span.
    /// </summary>
    public static Measurement ParseSpan(ReadOnlySpan<char> s, IFormatProvider provider)
    {
        var (value, unit) = NumericPairParser.uzn<double, byte>(s, ';', provider, null);
        return new(value, (AspectMode)unit);
    }

    /// <summary>
    /// Tries to parse a <c>value;unit</c> span.
    /// </summary>
    public static bool TryParseSpan(ReadOnlySpan<char> s, IFormatProvider provider, out Measurement result)
    {
        result = default;

        if (!NumericPairParser.uzo<double, byte>(s, ';', out var value, out var unit, provider, null))
            return false;

        result = new(value, (AspectMode)unit);
        return true;
    }
}
