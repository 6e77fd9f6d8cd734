using System;
using System.Runtime.InteropServices;

public static partial class StringJoiner
{
    /// <summary>Where two sequences first differ, by <paramref name="comparer"/>.</summary>
    public static SequenceMismatch FindMismatch<T, TComparer>(ReadOnlySpan<T> left, ReadOnlySpan<T> right, TComparer comparer)
        where TComparer : IFullComparer<T>
        => ComparisonHelpers.FindFirstMismatch(comparer, ref MemoryMarshal.GetReference(left), left.Length, ref MemoryMarshal.GetReference(right), right.Length);
}
