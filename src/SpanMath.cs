using System;
using System.Numerics;
using System.Numerics.Tensors;

public static class SpanMath
{
    /// <summary>
    /// Сумма значений; <paramref name="empty"/> — для пустого набора.
    /// </summary>
    public static T Sum<T>(ReadOnlySpan<T> values, T empty) where T : INumberBase<T>
        => values.IsEmpty ? empty : TensorPrimitives.Sum(values);

    /// <summary>
    /// Косинусное сходство двух рядов по их общей длине (1 — совпадают по форме);
    /// <paramref name="undefined"/> — если сходство не определено (пустой ряд или нулевой вектор).
    /// </summary>
    public static T Similarity<T>(ReadOnlySpan<T> first, ReadOnlySpan<T> second, T undefined) where T : IRootFunctions<T>
    {
        int length = Math.Min(first.Length, second.Length);
        if (length == 0)
            return undefined;

        first = first.Slice(0, length);
        second = second.Slice(0, length);

        if (TensorPrimitives.Norm(first) == T.Zero || TensorPrimitives.Norm(second) == T.Zero)
            return undefined;

        return TensorPrimitives.CosineSimilarity(first, second);
    }
}
