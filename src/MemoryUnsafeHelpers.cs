using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

/// <summary>
/// Provides functionality for various use of immutable array
/// </summary>
internal sealed class MemoryUnsafeHelpers
{
    #region --Methods (2) --
    /// <summary>
    /// Provides a <see cref="ReadOnlySpan{T}" /> that begins at a specified reference for the specified length of elements
    /// </summary>
    /// <typeparam name="T">Primary type</typeparam>
    /// <typeparam name="T1">Resulting type of value</typeparam>
    /// <param name="reference">A reference from the type to a data type for the structure</param>
    /// <param name="length">Length end in the data array</param>
    /// <returns>Collection</returns>
    internal static ReadOnlySpan<T1> CreateReadOnlySpanFrom<T, T1>(ref readonly T reference, int length) =>
        MemoryMarshal.CreateReadOnlySpan(ref Unsafe.As<T, T1>(ref Unsafe.AsRef(in reference)), length);

    /// <summary>
    /// Provides return a reference to a value of type T that is offset by a given number of elements
    /// </summary>
    /// <typeparam name="T">Source type of value</typeparam>
    /// <typeparam name="T1">Resulting type of value</typeparam>
    /// <param name="source">A reference to a value in memory</param>
    /// <param name="length">Offset/length of value signly or in some elements</param>
    /// <returns>Converted reference by calculating offset</returns>
    internal static ref T1 ElementRefAt<T, T1>(ref T source, int length) =>
        ref Unsafe.Add<T1>(ref Unsafe.As<T, T1>(ref source), length);
    #endregion
}
