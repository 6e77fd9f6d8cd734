using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

internal sealed class UnsafeSpans {
    /// <summary>
    /// Reinterprets `length` elements starting at `source` as a read-only span of another type.
    /// </summary>
    internal static ReadOnlySpan<TTo> AsReadOnlySpan<TFrom, TTo>(in TFrom source, int length) {
        return MemoryMarshal.CreateReadOnlySpan(ref Unsafe.As<TFrom, TTo>(ref Unsafe.AsRef(in source)), length);
    }

    /// <summary>
    /// Gets a reference to the element at `index`, reinterpreting `source` as another type.
    /// </summary>
    internal static ref TTo ElementRef<TFrom, TTo>(ref TFrom source, int index) {
        return ref Unsafe.Add(ref Unsafe.As<TFrom, TTo>(ref source), index);
    }

    internal static void ThrowSwitchFailure(object value) {
        throw new SwitchExpressionException(value);
    }
}
