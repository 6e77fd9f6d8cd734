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
            result = MathUtil.NearlyEqual(Value, other.Value, 1e-10) ? 0 : Value.CompareTo(other.Value);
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

            if (IsUnitless && other.IsUnitless && UnitUtilities.TryGetUnitlessValue<double>(Value, Unit, out left) && UnitUtilities.TryGetUnitlessValue<double>(other.Value, other.Unit, out right))
                result = MathUtil.NearlyEqual(left, right, 1e-10) ? 0 : left.CompareTo(right);
            else if (IsPhysical && other.IsPhysical && UnitUtilities.TryGetInches<double>(Value, Unit, out left) && UnitUtilities.TryGetInches<double>(other.Value, other.Unit, out right))
                result = MathUtil.NearlyEqual(left, right, 1e-10) ? 0 : left.CompareTo(right);
            else if (IsPercentage && other.IsPercentage && UnitUtilities.TryGetFraction<double>(Value, Unit, out left) && UnitUtilities.TryGetFraction<double>(other.Value, other.Unit, out right))
                result = MathUtil.NearlyEqual(left, right, 1e-10) ? 0 : left.CompareTo(right);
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
    /// <param name="dimension">Dimension if need.</param>
    /// <param name="dpi">DPI if need.</param>
    /// <param name="algorithm">Conversion algorithm to use when need to pull.</param>
    /// <param name="secondDimension">Second dimension if need.</param>
    /// <param name="secondDpi">Second DPI if need.</param>
    /// <returns>Value in <paramref name="to"/>.</returns>
    [SuppressMessage("SonarQube", "S107:Methods should not have too many parameters")]
    public static TSender ConvertUnit<TSender, TUnitInt, TDataFloat>(TSender value, AspectMode from, AspectMode to, Optional2<TUnitInt?> dimension, Optional2<TDataFloat?> dpi = default, ResizeCursor algorithm = default, Optional2<TUnitInt?> secondDimension = default, Optional2<TDataFloat?> secondDpi = default) where TSender : struct, IFloatingPoint<TSender> where TUnitInt : struct, INumber<TUnitInt> where TDataFloat : struct, IFloatingPoint<TDataFloat>
    {
        if (from == to)
            return value;

        var baseValue = from == AspectMode.none ? value : ToBaseValue<TSender, TUnitInt, TDataFloat>(value, from, dimension, dpi, algorithm, secondDimension, secondDpi);

        if (to == AspectMode.none)
            return baseValue;

        return FromBaseValue<TSender, TUnitInt, TDataFloat>(baseValue, to, dimension, dpi, algorithm, secondDimension, secondDpi);
    }

    /// <summary>
    /// Converts this value to the given unit as a <see cref="float"/>.
    /// </summary>
    /// <param name="target">The target unit.</param>
    /// <param name="dimension">Dimension if need.</param>
    /// <param name="dpi">DPI if need.</param>
    /// <param name="algorithm">Conversion algorithm to use when need to pull.</param>
    /// <param name="secondDimension">Second dimension if need.</param>
    /// <param name="secondDpi">Second DPI if need.</param>
    /// <returns>The value in <paramref name="target"/>.</returns>
    public float ToFloatInUnit(AspectMode target, Optional2<int?> dimension = default, Optional2<float?> dpi = default, ResizeCursor algorithm = default, Optional2<int?> secondDimension = default, Optional2<float?> secondDpi = default) => ConvertUnit<float, int, float>((float)Value, Unit, target, dimension, dpi, algorithm, secondDimension, secondDpi);

    /// <summary>
    /// Converts this value to its base value at 96 DPI and rounds it to an <see cref="int"/>.
    /// </summary>
    /// <param name="dimension">Dimension if need.</param>
    /// <param name="algorithm">Conversion algorithm to use when need to pull.</param>
    /// <param name="secondDimension">Second dimension if need.</param>
    /// <returns>The rounded value.</returns>
    public int RoundToPixels(Optional2<int?> dimension = default, ResizeCursor algorithm = default, Optional2<int?> secondDimension = default) => Unit == AspectMode.none
                 ? (int)double.Round(Value)
                 : (int)double.Round(ToBaseValue<double, int, float>(Value, Unit, dimension, Optional2<float?>.Uniform(96f), algorithm, secondDimension, Optional2<float?>.Uniform(96f)));

    /// <summary>
    /// Converts this value to <see cref="AspectMode.px"/>, using 72 DPI by default.
    /// </summary>
    /// <param name="dpi">The DPI value, 72 if not given.</param>
    /// <param name="dimension">The dimension value.</param>
    /// <returns>The converted value.</returns>
    public float ToPoints(float? dpi = default, int? dimension = default) => Unit == AspectMode.px || Unit == AspectMode.pin
                 ? (float)Value
                 : ConvertUnit<float, int, float>((float)Value, Unit, AspectMode.px, Optional2<int?>.Uniform(dimension), Optional2<float?>.Uniform(dpi ?? 72f), default, Optional2<int?>.Uniform(dimension), Optional2<float?>.Uniform(dpi ?? 72f));

    /// <summary>
    /// Converts this value to <see cref="AspectMode.px"/>, using 96 DPI by default.
    /// </summary>
    /// <param name="dimension">The dimension value.</param>
    /// <param name="dpi">The DPI value.</param>
    /// <returns>The converted value.</returns>
    public float ToPixels(int? dimension = default, float dpi = 96f) => Unit == AspectMode.px || Unit == AspectMode.pin
                 ? (float)Value
                 : ConvertUnit<float, int, float>((float)Value, Unit, AspectMode.px, Optional2<int?>.Uniform(dimension), Optional2<float?>.Uniform(dpi), default, Optional2<int?>.Uniform(dimension), Optional2<float?>.Uniform(dpi));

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
    /// <param name="other">Other <see cref="Measurement"/> to compare to.</param>
    /// <returns><c>TRUE</c> if both values are equal; otherwise, <c>FALSE</c>.</returns>
    public bool Equals(Measurement other) => (IsZero && other.IsZero) || (Unit == other.Unit && (Value == other.Value || Math.Abs(Value - other.Value) <= 1e-10))
                                  || (TryCompare(other, out var result) && result == 0);

    /// <summary>
    /// Indicates whether this instance and a specified object are equal.
    /// </summary>
    /// <param name="obj"><see cref="Measurement"/> to compare to.</param>
    /// <returns><c>TRUE</c> if <paramref name="obj"/> and this instance are the same type and represent the same value; otherwise, <c>FALSE</c>.</returns>
    public override bool Equals([NotNullWhen(true)] object obj) => obj is Measurement tuple && Equals(tuple);

    /// <summary>
    /// Returns the hash code for this instance.
    /// </summary>
    /// <returns>The hash code for this instance.</returns>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public override int GetHashCode() => IsZero ? 0 : HashCode.Combine(IsUnitless, IsPhysical, IsPercentage);

    /// <summary>
    /// Returns a value that indicates whether the left value is less than the right value, and they can be compared.
    /// </summary>
    /// <param name="left">The left operand.</param>
    /// <param name="right">The right operand.</param>
    /// <returns><c>TRUE</c> if they can to be compared and the left operand is less than the right operand; otherwise, <c>FALSE</c>.</returns>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static bool LessThan(Measurement left, Measurement right) => left.TryCompare(right, out var result) && result < 0;

    /// <summary>
    /// Returns a value that indicates whether the left value is less than or equal to the right value, and they can be compared.
    /// </summary>
    /// <param name="left">The left operand.</param>
    /// <param name="right">The right operand.</param>
    /// <returns><c>TRUE</c> if they can to be compared and the left operand is less than or equal to the right operand; otherwise, <c>FALSE</c>.</returns>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static bool LessThanOrEqual(Measurement left, Measurement right) => left.TryCompare(right, out var result) && result <= 0;

    /// <summary>
    /// Returns a value that indicates whether the left value is greater than the right value, and they can be compared.
    /// </summary>
    /// <param name="left">The left operand.</param>
    /// <param name="right">The right operand.</param>
    /// <returns><c>TRUE</c> if they can to be compared and the left operand is greater than the right operand; otherwise, <c>FALSE</c>.</returns>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static bool GreaterThan(Measurement left, Measurement right) => left.TryCompare(right, out var result) && result > 0;

    /// <summary>
    /// Returns a value that indicates whether the left value is greater than or equal to the right value, and they can be compared.
    /// </summary>
    /// <param name="left">The left operand.</param>
    /// <param name="right">The right operand.</param>
    /// <returns><c>TRUE</c> if they can to be compared and the left operand is greater than or equal to the right operand; otherwise, <c>FALSE</c>.</returns>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static bool GreaterThanOrEqual(Measurement left, Measurement right) => left.TryCompare(right, out var result) && result >= 0;

    /// <summary>
    /// Determines whether two specified values are equal.
    /// </summary>
    /// <param name="left">The left operand.</param>
    /// <param name="right">The right operand.</param>
    /// <returns><c>TRUE</c> if the two values are equal; otherwise, <c>FALSE</c>.</returns>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static bool Equal(Measurement left, Measurement right) => (left.IsZero && right.IsZero) || (left.Unit == right.Unit && (left.Value == right.Value || Math.Abs(left.Value - right.Value) <= 1e-10))
                                                        || (left.TryCompare(right, out var result) && result == 0);

    /// <summary>
    /// Determines whether two specified values are unequal.
    /// </summary>
    /// <param name="left">The left operand.</param>
    /// <param name="right">The right operand.</param>
    /// <returns><c>TRUE</c> if the two values are unequal; otherwise, <c>FALSE</c>.</returns>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static bool NotEqual(Measurement left, Measurement right) => !(left.IsZero && right.IsZero) && (left.Unit != right.Unit || (left.Value != right.Value && !(Math.Abs(left.Value - right.Value) <= 1e-10)))
                                                        && (!left.TryCompare(right, out var result) || result != 0);

    /// <summary>
    /// Wraps an <see cref="int"/> value into a unitless <see cref="Measurement"/> value.
    /// </summary>
    /// <param name="value">A <see cref="int"/> value to wrap.</param>
    /// <returns>A <see cref="Measurement"/> value that wraps <paramref name="value"/>.</returns>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static Measurement FromInt(int value) => new(value, AspectMode.none);

    /// <summary>
    /// Unwraps an <see cref="int"/> value from the value.
    /// </summary>
    /// <param name="value">The value from which to unwrap.</param>
    /// <returns>The unwrapped value.</returns>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static int ToInt(Measurement value) => checked((int)value.Value);

    /// <summary>
    /// Unwraps a <see cref="short"/> value from the value.
    /// </summary>
    /// <param name="value">The value from which to unwrap.</param>
    /// <returns>The unwrapped value.</returns>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static short ToShort(Measurement value) => checked((short)value.Value);

    /// <summary>
    /// Wraps a <see cref="double"/> value into a <see cref="Measurement"/> value in <see cref="AspectMode.next"/> unit.
    /// </summary>
    /// <param name="value">A <see cref="double"/> value to wrap.</param>
    /// <returns>A <see cref="Measurement"/> value that wraps <paramref name="value"/>.</returns>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static Measurement FromDouble(double value) => new(value, AspectMode.next);

    /// <summary>
    /// Unwraps a <see cref="double"/> value from the value.
    /// </summary>
    /// <param name="value">The value from which to unwrap.</param>
    /// <returns>The unwrapped value.</returns>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static double ToDouble(Measurement value) => value.Value;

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
    /// <param name="value">The value from which to unwrap.</param>
    /// <returns>The unwrapped value.</returns>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static float ToFloat(Measurement value) => (float)value.Value;

    /// <summary>
    /// Wraps an <see cref="int"/> value and its unit into a <see cref="Measurement"/> value.
    /// </summary>
    /// <param name="value">The value and unit to wrap.</param>
    /// <returns>A <see cref="Measurement"/> value that wraps <paramref name="value"/>.</returns>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static Measurement FromIntTuple((int theValue, AspectMode theUnit) value) => new(value.theValue, value.theUnit);

    /// <summary>
    /// Wraps a <see cref="short"/> value and its unit into a <see cref="Measurement"/> value.
    /// </summary>
    /// <param name="value">The value and unit to wrap.</param>
    /// <returns>A <see cref="Measurement"/> value that wraps <paramref name="value"/>.</returns>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static Measurement FromShortTuple((short theValue, AspectMode theUnit) value) => new(value.theValue, value.theUnit);

    /// <summary>
    /// Wraps a <see cref="float"/> value and its unit into a <see cref="Measurement"/> value.
    /// </summary>
    /// <param name="value">The value and unit to wrap.</param>
    /// <returns>A <see cref="Measurement"/> value that wraps <paramref name="value"/>.</returns>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static Measurement FromFloatTuple((float theValue, AspectMode theUnit) value) => new(value.theValue, value.theUnit);

    /// <summary>
    /// Wraps a <see cref="double"/> value and its unit into a <see cref="Measurement"/> value.
    /// </summary>
    /// <param name="value">The value and unit to wrap.</param>
    /// <returns>A <see cref="Measurement"/> value that wraps <paramref name="value"/>.</returns>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static Measurement FromDoubleTuple((double theValue, AspectMode theUnit) value) => new(value.theValue, value.theUnit);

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

        if (!NumericPairParser.TryParseWithUnit<double, byte>(s, ';', out var value, out var unit, provider, null))
            return false;

        result = new(value, (AspectMode)unit);
        return true;
    }
}
