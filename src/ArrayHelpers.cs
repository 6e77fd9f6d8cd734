using System;
using System.Buffers;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

/// <summary>
/// Provides helper methods for arrays
/// </summary>
public static class ArrayHelpers
{
    #region --Methods (12) --


    /// <summary>
    /// Searches for the specified object and returns the index of its first occurrence in the interval of a one-dimensional array
    /// </summary>
    /// <param name="util">Value of array</param>
    /// <param name="value">Value to search</param>
    /// <param name="range">Interval</param>
    /// <typeparam name="T">Type of array</typeparam>
    /// <returns>Index of the value or -1</returns>
    public static int IndexOfInRange<T>(this T[] util, T value, IndexRange<int> range = default)
    {
        if (!CoreUtilities.SequenceExists(ref range, util, out var start, out _, out var length))
            return -1;

        return Array.IndexOf(util, value, start, length);
    }

    /// <summary>
    /// Determines whether any elements of an array satisfy a predicate
    /// </summary>
    /// <param name="util">Value of array</param>
    /// <param name="predicate">Conditional function</param>
    /// <param name="range">Array trim</param>
    /// <typeparam name="T">Type os array</typeparam>
    /// <returns><c>true</c> if any elements of an array satisfy a predicate</returns>
    public static bool AnyMatch<T>(this T[] util, Func<T, bool> predicate, IndexRange<int> range = default)
    {
        if (range.IsDefault)
        {

            for (int i = 0; i < util.Length; i++)
            {
                if (predicate(util[i]))
                {
                    return true;
                }
            }

            return false;
        }

        if (!CoreUtilities.SequenceExists(ref range, util, out var start, out var end, out _))
            return false;

        for (var i = start; i <= end; i++)
        {
            if (predicate(util[i]))
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Projects each element of an array into a new a predicate
    /// </summary>
    /// <typeparam name="T0">Source array value type</typeparam>
    /// <typeparam name="T1">Projected value array type</typeparam>
    /// <param name="util">Value of array</param>
    /// <param name="predicate">Transformation function</param>
    /// <param name="range">Array trim</param>
    /// <returns>An <see cref="Array"/> that contains each element of the source array transformed by the predecate method</returns>
    public static T1[] SelectInRange<T0, T1>(this T0[] util, Func<T0, T1> predicate, IndexRange<int> range = default)
    {
        if (predicate is null || !CoreUtilities.SequenceExists(ref range, util, out var start, out var end, out var length))
            return [];

        var array = GC.AllocateUninitializedArray<T1>(length);

        for (int i = start, j = 0; i <= end; i++, j++)
        {
            array[j] = predicate.Invoke(util[i]);
        }

        return array;
    }

    /// <summary>
    /// Determines whether an array has any elements
    /// </summary>
    /// <typeparam name="T">Primary type</typeparam>
    /// <param name="array">Verified array</param>
    /// <returns><c>true</c> if exists</returns>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static bool HasItems<T>(this T[] array) => array is not null && array.Length != 0;

    /// <summary>
    /// Determines whether an array is empty
    /// </summary>
    /// <param name="array">Current verified array</param>
    /// <typeparam name="T">Type of array</typeparam>
    /// <returns><c>true</c> if an array not exists</returns>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static bool IsNullOrEmpty<T>(this T[] array) => array is null || array.Length == 0;

    /// <summary>
    /// Rents an array from a memory pool
    /// </summary>
    /// <typeparam name="T">Type of array</typeparam>
    /// <param name="length">Array dimension</param>
    /// <param name="array">Rented array</param>
    /// <param name="pool">Pool to rent from</param>
    /// <param name="reset">Clears the rented elements</param>
    /// <returns>Rented array owner</returns>
    public static RentedArray<T> RentArray<T>(int length, out T[] array, ArrayPool<T> pool = null, bool reset = false)
    {
        var buffer = new RentedArray<T>(length, pool, reset);
        array = buffer.Array;
        return buffer;
    }

    /// <summary>
    /// Provides an enumerator of the array elements
    /// </summary>
    /// <typeparam name="T">Type of array</typeparam>
    /// <param name="array">Current array</param>
    /// <returns>Array enumerator</returns>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static IEnumerator<T> GetEnumeratorOf<T>(this T[] array) => ((IEnumerable<T>)array).GetEnumerator();

    /// <summary>
    /// Wraps a single value in an array
    /// </summary>
    /// <typeparam name="T">Type of value</typeparam>
    /// <param name="value">Value to wrap</param>
    /// <returns>Array of one element</returns>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static T[] WrapInArray<T>(this T value) => [value];

    /// <summary>
    /// Provides the element at the specified index or a fallback value
    /// </summary>
    /// <typeparam name="T">Type of array</typeparam>
    /// <param name="array">Current array</param>
    /// <param name="index">Index of the element</param>
    /// <param name="fallback">Value returned when the index is out of the array</param>
    /// <returns>Element or fallback value</returns>
    public static T ElementAtOrDefault<T>(this T[] array, int index, T fallback = default)
    {
        if (array is null || index < 0 || array.Length <= index)
        {
            return fallback;
        }

        return array[index];
    }

    /// <summary>
    /// Removes from the interval of an array all values that match any of the specified values
    /// </summary>
    /// <remarks>
    /// Uses the <see cref="IEquatable{T}"/> implementation of the array elements
    /// </remarks>
    /// <param name="array">Current array</param>
    /// <param name="result">Values to remove</param>
    /// <param name="range">Interval</param>
    /// <typeparam name="T">The type of the array element elements</typeparam>
    /// <returns>Unity array of values</returns>
    public static T[] RemoveMatchingValues<T>(this T[] array, IndexRange<int> range, params T[] result)
        where T : IEquatable<T>
    {
        if (result.IsNullOrEmpty() || !CoreUtilities.SequenceExists(ref range, array, out var start, out var end, out var length))
            return array;

        length = 0;
        for (var i = start; i < array.Length; i++)
        {
            var next = false;
            for (var j = 0; i <= end && j < result.Length; j++)
            {
                if (array[i].Equals(result[j]))
                {
                    next = true;
                    length++;
                    break;
                }
            }

            if (!next && length > 0)
            {
                array[i - length] = array[i];
            }
        }

        if (length > 0)
        {
            Array.Resize(ref array, array.Length - length);
        }

        return array;
    }

    /// <summary>
    /// Removes from array all values equal to the specified value
    /// </summary>
    /// <remarks>
    /// Uses the <see cref="IEquatable{T}"/> implementation of the array elements
    /// </remarks>
    /// <param name="array">Current array</param>
    /// <param name="predicate">Value to remove</param>
    /// <param name="range">Interval</param>
    /// <typeparam name="T">The type of the array element elements</typeparam>
    /// <returns>Unity array</returns>
    public static T[] RemoveAllEqual<T>(this T[] array, T predicate, IndexRange<int> range = default)
        where T : IEquatable<T>
    {
        if (!CoreUtilities.SequenceExists(ref range, array, out var start, out var end, out _))
            return array;

        var count = 0;
        if (array.Length is 1 && array[0].Equals(predicate))
        {
            count = 1;
        }
        else
        {
            for (var i = start; i < array.Length; i++)
            {
                if (i <= end && array[i].Equals(predicate))
                {
                    count++;
                    continue;
                }

                if (count > 0)
                {
                    array[i - count] = array[i];
                }
            }
        }

        if (count > 0)
        {
            Array.Resize(ref array, array.Length - count);
        }

        return array;
    }

    /// <summary>
    /// Reverses the sequence of the elements in a range of the array
    /// </summary>
    /// <typeparam name="T">The type of the array element elements</typeparam>
    /// <param name="array">Values storaged array</param>
    /// <param name="start">Start element index</param>
    /// <param name="length">Number of elements to reverse</param>
    /// <returns>The same array</returns>
    public static T[] ReverseRange<T>(this T[] array, int start = default, int? length = null)
    {
        Array.Reverse(array, start, length is null ? array.Length - start : length.Value);
        return array;
    }
    #endregion
}
