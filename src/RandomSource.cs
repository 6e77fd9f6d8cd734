using System;

/// <summary>A seeded random source.</summary>
public class RandomSource(int seed) : IRandomSource
{
    private readonly Random random = new(seed);

    public int Next() => random.Next();

    public int Next(int maxValue) => random.Next(maxValue);

    public int Next(int minValue, int maxValue) => random.Next(minValue, maxValue);

    public double NextDouble() => random.NextDouble();

    public void NextBytes(Span<byte> buffer) => random.NextBytes(buffer);
}

/// <summary>A random source drawing from the shared generator, for code that makes its own sources.</summary>
public sealed class RandomSourceFactory : IRandomSource
{
    public int Next() => Random.Shared.Next();

    public int Next(int maxValue) => Random.Shared.Next(maxValue);

    public int Next(int minValue, int maxValue) => Random.Shared.Next(minValue, maxValue);

    public double NextDouble() => Random.Shared.NextDouble();

    public void NextBytes(Span<byte> buffer) => Random.Shared.NextBytes(buffer);
}

/// <summary>The random source of one thread.</summary>
public sealed class ThreadLocalSource<T>(T source) where T : class, IRandomSource
{
    public int Next(int maxValue) => source.Next(maxValue);

    public int Next(int minValue, int maxValue) => source.Next(minValue, maxValue);
}
