/*
 * Mirrors the signatures of System.Random's Next overloads, NextDouble and span-based NextBytes.
 */
using System;

public interface IRandomSource
{
    int Next();

    int Next(int maxValue);

    int Next(int minValue, int maxValue);

    double NextDouble();

    void NextBytes(Span<byte> buffer);
}
