using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

/// <summary>
/// Thread-local random number helpers.
/// </summary>
public static class RandomUtilities
{
    /// <summary>
    /// Random source of the current thread.
    /// </summary>
    public static ThreadLocalSource<RandomSource> ThreadRandom => threadSource.Value;

    /// <summary>
    /// The seed is incremented atomically for each new thread, so every thread's RandomSource
    /// starts from a different seed.
    /// </summary>
    private static int seed = System.Environment.TickCount;
    /// <summary>
    /// Each thread builds its own source lazily on first use, so no locking is needed on the random
    /// calls.
    /// </summary>
    private static readonly ThreadLocal<ThreadLocalSource<RandomSource>> threadSource = new ThreadLocal<ThreadLocalSource<RandomSource>>(() => new ThreadLocalSource<RandomSource>(new RandomSource(Interlocked.Increment(ref seed))));
    private static readonly ThreadLocal<ThreadLocalSource<RandomSourceFactory>> threadFactorySource = new ThreadLocal<ThreadLocalSource<RandomSourceFactory>>(() => new ThreadLocalSource<RandomSourceFactory>(new RandomSourceFactory()));

    /// <summary>
    /// Generate a random integer in range [0, max).
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
    public static int NextBelow(int max)
    {
        // The upper bound is exclusive; the range is [0, max).
        return ThreadRandom.Next(0, max);
    }

    /// <summary>
    /// Pick a random element from a list. Returns default if list is empty.
    /// </summary>
    public static T0 PickRandom<T0>(IReadOnlyList<T0> items, T0 fallback = default)
    {
        // A null or empty list returns the fallback instead of throwing.
        if (items == null || items.Count < 1)
            return fallback;
        return items[ThreadRandom.Next(items.Count)];
    }

    /// <summary>
    /// Alias for PickRandom.
    /// </summary>
    public static T0 PickRandomFallback<T0>(IReadOnlyList<T0> items, T0 fallback = default)
    {
        return PickRandom(items, fallback);
    }

    /// <summary>
    /// Generate a random string of specified length.
    /// </summary>
    public static string RandomString(int length, IReadOnlyList<char> alphabet = null)
    {
        // A zero or negative length gives an empty string.
        if (length <= 0)
            return "";
        
        // When no alphabet is given, the secondary digit alphabet from the base converter is used.
        IReadOnlyList<char> chars = alphabet ?? Alphabets.LowerDigits;
        var count = chars.Count;
        var builder = new System.Text.StringBuilder();
        
        for (var i = 1; i <= length; i++)
        {
            builder.Append(chars[NextBelow(count)]);
        }
        
        return builder.ToString();
    }

    // Byte lookup table built from the values 0-255
    public static readonly byte[] byteTable = (byte[])EnumerableHelpers.Shuffle<byte>(Enumerable.Range(0, 256).Select(i => (byte)i).ToArray(), default(IndexRange<int>), null);
}
