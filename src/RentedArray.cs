using System;
using System.Buffers;

/// <summary>
/// Array management indication of buffer and bank
/// </summary>
/// <typeparam name="T">Type of the array elements</typeparam>
public ref struct RentedArray<T> : ICacheable, IDisposable
{
    #region --Fields (3) --
    private readonly T[] _array;
    private readonly int _length;
    private readonly ArrayPool<T> _memoryPool;
    #endregion

    /// <summary>
    /// Initializes a new instance of the <see cref="RentedArray{T}"/> structure
    /// </summary>
    /// <param name="position">The length of the buffer to allocate</param>
    /// <param name="memoryPool"><see cref="ArrayPool{T}"/> to retrieve an array from. If <c>null</c>, <see cref="ArrayPool{T}.Shared"/> will be used</param>
    /// <param name="bounce">Clears the rented elements</param>
    /// <exception cref="ArgumentOutOfRangeException"></exception>
    public RentedArray(int position, ArrayPool<T> memoryPool = null, bool bounce = false)
    {
        _memoryPool = memoryPool ?? ArrayPool<T>.Shared;
        _array = _memoryPool.Rent(_length = position);
        if (bounce)
        {
            Array.AsSpan(0, RequestedLength).Clear();
        }
    }

    #region --Properties (4) --

    /// <summary>
    /// Value of array
    /// </summary>
    public T[] Array => _array;

    /// <summary>
    /// The length of the array
    /// </summary>
    public int RequestedLength => _length;

    /// <summary>
    /// Requested part of the array
    /// </summary>
    public Span<T> Span =>
        !HasBuffer
            ? default
            : Array.AsSpan(0, RequestedLength);

    /// <summary>
    /// Verification value
    /// </summary>
    public bool HasBuffer =>
        _memoryPool != null && RequestedLength > 0 &&
        Array?.Length >= RequestedLength;
    #endregion

    #region --Methods (4) --
    /// <summary>
    /// Frees all resources owned by the buffer and returns the rented buffer back to the memory pool
    /// </summary>
    public void Dispose() => _memoryPool?.Return(Array, false);

    /// <summary>
    /// Determines whether the buffer holds a usable array
    /// </summary>
    /// <param name="valueKey">Buffer to verify</param>
    /// <returns><c>true</c> if the buffer holds a usable array; otherwise, <c>false</c></returns>
    public static bool IsValid(RentedArray<T> valueKey) => valueKey.HasBuffer;

    /// <summary>
    /// Determines whether the buffer holds no usable array
    /// </summary>
    /// <param name="valueKey">Buffer to verify</param>
    /// <returns><c>true</c> if the buffer holds no usable array; otherwise, <c>false</c></returns>
    public static bool IsInvalid(RentedArray<T> valueKey) => !valueKey.HasBuffer;

    /// <summary>
    /// Call origin value
    /// </summary>
    /// <param name="xarray">Buffer to read</param>
    /// <returns>Requested part of the array</returns>
    public static Span<T> GetSpan(RentedArray<T> xarray) => xarray.Span;
    #endregion
}
