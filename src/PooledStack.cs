using System;
using System.Buffers;
using System.Runtime.CompilerServices;

/// <summary>
/// Growable list of values kept in an array rented from the shared pool
/// </summary>
/// <typeparam name="T">Type of the values</typeparam>
public ref struct PooledStack<T>
{
    #region --Fields (3) --
    private T[] _array;
    private Span<T> _span;
    private int _count;
    #endregion

    #region --Properties (1) --

    /// <summary>
    /// Added values
    /// </summary>
    public ReadOnlySpan<T> Items
    {
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        get => _span.Slice(0, _count);
    }
    #endregion

    #region --Methods (5) --

    /// <summary>
    /// Creates a new instance with a rented array
    /// </summary>
    /// <returns>Empty instance</returns>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static PooledStack<T> Create()
    {
        PooledStack<T> stack;
        stack._span = stack._array = ArrayPool<T>.Shared.Rent(128);
        stack._count = 0;
        return stack;
    }

    /// <summary>
    /// Adds a value
    /// </summary>
    /// <param name="item">Value to add</param>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public void Add(T item)
    {
        var span = _span;
        var count = _count;
        if ((uint)count < (uint)span.Length)
        {
            span[count] = item;
            _count = count + 1;
            return;
        }

        Grow(item);
    }

    /// <summary>
    /// Removes all values
    /// </summary>
    public void Clear()
    {
        Array.Clear(_array, 0, _count);
        _count = 0;
    }

    /// <summary>
    /// Rents a larger array and adds a value
    /// </summary>
    /// <param name="item">Value to add</param>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void Grow(T item)
    {
        var array = ArrayPool<T>.Shared.Rent(_count << 2);
        Array.Copy(_array, 0, array, 0, _count);
        Array.Clear(_array, 0, _count);
        ArrayPool<T>.Shared.Return(_array, false);
        _span = _array = array;
        _span[_count++] = item;
    }

    /// <summary>
    /// Clears the values and returns the array to the pool
    /// </summary>
    public void Release()
    {
        Array.Clear(_array, 0, _count);
        ArrayPool<T>.Shared.Return(_array, false);
    }
    #endregion
}
