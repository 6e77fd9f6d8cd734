using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

public static partial class ByteConverter
{
    /// <summary>The bytes of a span of values, without copying.</summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static ReadOnlySpan<byte> AsBytes<T>(ReadOnlySpan<T> values) where T : struct => MemoryMarshal.AsBytes(values);

    /// <summary>The bytes read as values of T, without copying.</summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static ReadOnlySpan<T> Cast<T>(ReadOnlySpan<byte> bytes) where T : struct => MemoryMarshal.Cast<byte, T>(bytes);

    /// <summary>The start of the bytes as a reference to a T.</summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static ref T AsRef<T>(Span<byte> bytes) where T : struct => ref MemoryMarshal.AsRef<T>(bytes);

    /// <summary>Reads a T from the start of the bytes; false when there are fewer bytes than a T takes.</summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static bool TryRead<T>(ReadOnlySpan<byte> bytes, out T value) where T : struct => MemoryMarshal.TryRead(bytes, out value);
}
