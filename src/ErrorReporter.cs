/*
 * Both helpers always throw. The first names the enum type and the value, and the second passes
 * the value and type name on.
 */
using System;
using System.ComponentModel;

/// <summary>Throws for values a switch does not know.</summary>
public static class ErrorReporter
{
    public static void ThrowInvalidEnumValue<T>(T value) where T : struct, Enum
        => throw new InvalidEnumArgumentException($"{typeof(T).Name}: {value}");

    public static void ReportInvalidValue<T>(T value)
        => throw new ArgumentOutOfRangeException(nameof(value), value, typeof(T).Name);
}
