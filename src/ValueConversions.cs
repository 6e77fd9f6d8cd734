/*
 * Reinterprets a reference to a value type as a reference to an unsigned integer of 1, 2, 4 or 8
 * bytes and back, without copying, so writes through the returned reference change the original
 * storage. The ToX methods unbox an object only when its runtime type matches exactly, and return
 * the supplied default for null or any other type.
 */
using System;
using System.Runtime.CompilerServices;

/// <summary>
/// Переинтерпретация ссылок на значения и мягкое извлечение упакованных значений.
/// </summary>
public static class ValueConversions
{
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static ref byte AsByteRef<T>(ref T value) where T : struct
    {
        // No size check is made: the returned reference starts at the first byte of value, and the
        // caller must keep reads within the size of T.
        return ref Unsafe.As<T, byte>(ref value);
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static ref ushort AsUShortRef<T>(ref T value) where T : struct
    {
        return ref Unsafe.As<T, ushort>(ref value);
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static ref uint AsUIntRef<T>(ref T value) where T : struct
    {
        return ref Unsafe.As<T, uint>(ref value);
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static ref ulong AsULongRef<T>(ref T value) where T : struct
    {
        return ref Unsafe.As<T, ulong>(ref value);
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static ref T AsRefFromByte<T>(ref byte value) where T : struct
    {
        // T spans sizeof(T) bytes starting at value, so the storage behind the argument must be at
        // least that large.
        return ref Unsafe.As<byte, T>(ref value);
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static ref T AsRefFromUShort<T>(ref ushort value) where T : struct
    {
        return ref Unsafe.As<ushort, T>(ref value);
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static ref T AsRefFromUInt<T>(ref uint value) where T : struct
    {
        return ref Unsafe.As<uint, T>(ref value);
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static ref T AsRefFromULong<T>(ref ulong value) where T : struct
    {
        return ref Unsafe.As<ulong, T>(ref value);
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static TTo Reinterpret<TFrom, TTo>(TFrom value) where TFrom : struct where TTo : struct
    {
        // TTo must be no larger than TFrom, since the bytes are read from the local copy of value.
        return Unsafe.As<TFrom, TTo>(ref value);
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static int ToInt(object value, int defaultValue = 0)
    {
        // Only a boxed int matches; a boxed long or short returns defaultValue.
        return value is int result ? result : defaultValue;
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static long ToLong(object value, long defaultValue = 0L)
    {
        return value is long result ? result : defaultValue;
    }

    /// <summary>
    /// Извлекает целое число любого знакового типа (long, int, short, sbyte) как long.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static long ToLongFromNumeric(object value, long defaultValue = 0L)
    {
        switch (value)
        {
            // Each case widens without loss, while unsigned types, byte and any other type fall
            // through to defaultValue.
            case long l: return l;
            case int i: return i;
            case short s: return s;
            case sbyte b: return b;
            default: return defaultValue;
        }
    }

    /// <summary>
    /// Извлекает целое число любого знакового типа (long, int, short, sbyte) как int.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static int ToIntFromNumeric(object value, int defaultValue = 0)
    {
        switch (value)
        {
            // In an unchecked context the cast keeps the low 32 bits, so 4294967297L becomes 1.
            case long l: return (int)l;
            case int i: return i;
            case short s: return s;
            case sbyte b: return b;
            default: return defaultValue;
        }
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static bool ToBool(object value, bool defaultValue = false)
    {
        return value is bool result ? result : defaultValue;
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static double ToDouble(object value, double defaultValue = 0d)
    {
        // A boxed float, int or decimal is not a double and returns defaultValue.
        return value is double result ? result : defaultValue;
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static DateTime ToDateTime(object value, DateTime defaultValue = default)
    {
        // A boxed DateTimeOffset or a date string does not match and yields defaultValue.
        return value is DateTime result ? result : defaultValue;
    }
}
