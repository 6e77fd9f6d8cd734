/*
 * Repeats a single value, either through SingleItemEnumerator or a fixed number of times.
 */
using System.Collections.Generic;

public static class Sequences
{
    public static IEnumerable<T> RepeatInfinite<T>(T value)
    {
        return new SingleItemEnumerator<T>(value);
    }
    
    /// <summary>
    /// A count of zero or less yields nothing.
    /// </summary>
    public static IEnumerable<T> RepeatCount<T>(T value, int count)
    {
        for (int i = 0; i < count; i++)
        {
            yield return value;
        }
    }
}
