/*
 * Generic helpers for ordering, clamping, null-aware comparison and type checks. The sequence
 * comparisons read elements through a reference to the first item plus a length via Unsafe.Add, so
 * array, span or field storage can all be passed. The null-aware comparisons rank null or missing
 * values after every present value.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

/// <summary>
/// Вспомогательные функции сравнения и проверки на равенство.
/// </summary>
public static class ComparisonHelpers
{
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static T Min<T>(T left, T right) where T : IComparable<T>
    {
        // On a tie left is returned, while Max below returns right on a tie, so Min and Max of
        // equal values pick different arguments.
        if (left.CompareTo(right) > 0)
            return right;
        return left;
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static T Max<T>(T left, T right) where T : IComparable<T>
    {
        if (left.CompareTo(right) > 0)
            return left;
        return right;
    }

    /// <summary>
    /// Проверяет, что значение лежит в диапазоне [min..max] включительно.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static bool InRange<T>(T value, T min, T max) where T : IComparable<T>
    {
        // If min is greater than max, no value passes both checks, so the result is false.
        return value.CompareTo(min) >= 0 && value.CompareTo(max) <= 0;
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static T Clamp<T>(T value, T min, T max) where T : IComparable<T>
    {
        // The lower bound is tested first: with min 5 and max 3, value 4 yields 5.
        if (value.CompareTo(min) < 0)
            return min;
        if (value.CompareTo(max) > 0)
            return max;
        return value;
    }

    public static IComparerAdapter<T> WrapComparer<T>(IComparer<T> comparer)
    {
        if (comparer is null)
            return null;
        return (IComparerAdapter<T>)new ReverseComparer<T>(comparer);
    }

    /// <summary>
    /// Сравнивает ссылки; null считается больше любого значения.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static int CompareRefs<T>(T left, T right) where T : class, IComparable<T>
    {
        // Null ranks last: non-null left against null right gives -1, null left against non-null
        // right gives 1, and two nulls give 0.
        if (left is not null)
            return right is not null ? left.CompareTo(right) : -1;
        return right is not null ? 1 : 0;
    }

    /// <summary>
    /// Сравнивает nullable-значения; отсутствующее значение считается больше любого.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static int CompareNullables<T>(T? left, T? right) where T : struct, IComparable<T>
    {
        if (left.HasValue)
            return right.HasValue ? left.Value.CompareTo(right.Value) : -1;
        return right.HasValue ? 1 : 0;
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static bool EqualsRefs<T>(T left, T right, bool nullsEqual = true) where T : class, IEquatable<T>
    {
        if (left is not null)
            return right is not null && (ReferenceEquals(left, right) || left.Equals(right));
        // Two nulls are equal only when nullsEqual is true; a single null is never equal to a
        // value.
        return right is null & nullsEqual;
    }

    /// <summary>
    /// Проверяет, что оба значения одновременно заданы или одновременно равны null.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static bool SameNullness<T>(T left, T right)
    {
        if (left is not null)
            return right is not null;
        return right is null;
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static bool IsNullOrType<T>(object value)
    {
        if (value is T)
            return true;
        // Null counts as a match only when T is a reference type or a nullable value type, since
        // only then is default(T) null.
        if (value is null)
            return default(T) is null;
        return false;
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static bool TryAs<T>(object value, out T result)
    {
        // The out value stays default(T) on every path except a successful type match.
        result = default;
        if (value is T typed)
        {
            result = typed;
            return true;
        }
        if (value is null)
            return default(T) is null;
        return false;
    }

    /// <summary>
    /// Лексикографически сравнивает две последовательности, заданные ссылкой на первый элемент и длиной.
    /// </summary>
    public static int CompareArrays<TComparer, T>(TComparer comparer, ref T left, int leftLength, ref T right, int rightLength)
        where TComparer : IComparer<T>
    {
        // Elements are compared only up to the shorter length, and if all of them match, the
        // shorter sequence ranks first; for example, [1,2] against [1,2,3] gives 2.CompareTo(3),
        // which is -1.
        int length = leftLength;
        if (length > rightLength)
            length = rightLength;

        for (int i = 0; i < length; i++)
        {
            T rightItem = Unsafe.Add(ref right, i);
            int result = comparer.Compare(Unsafe.Add(ref left, i), rightItem);
            if (result != 0)
                return result;
        }

        return leftLength.CompareTo(rightLength);
    }

    /// <summary>
    /// Находит первое расхождение двух последовательностей одинаковой длины.
    /// </summary>
    public static SequenceMismatch FindFirstMismatch<TComparer, T>(TComparer comparer, ref T left, int leftLength, ref T right, int rightLength)
        where TComparer : IEqualityComparer<T>
    {
        // Sequences of different length are reported without comparing any element.
        if (leftLength != rightLength)
            return new SequenceMismatch(Dial.LengthDiffers, 0, 0, 0);

        for (int i = 0; i < leftLength; i++)
        {
            T rightItem = Unsafe.Add(ref right, i);
            if (!comparer.Equals(Unsafe.Add(ref left, i), rightItem))
                return new SequenceMismatch(Dial.ElementDiffers, i, i, i);
        }

        // The default value means every element matched.
        return default;
    }

    /// <summary>
    /// Сравнивает две коллекции, у которых элементы хранятся либо в списке, либо в одиночном значении.
    /// </summary>
    public static bool ReadOnlyListsEqual<TCollection, T>(TCollection left, TCollection right,
        IReadOnlyList<T> leftItems, IReadOnlyList<T> rightItems,
        in T leftValue, in T rightValue, IEqualityComparer comparer)
        where TCollection : IReadOnlyCollection<T>
    {
        if (left.Count != right.Count)
            return false;

        // With no list on either side, the inline values are compared using the typed comparer if
        // given, then the untyped one, then EqualityComparer<T>.Default.
        if (leftItems is null && rightItems is null)
        {
            if (comparer is IEqualityComparer<T> typed)
                return typed.Equals(leftValue, rightValue);
            if (comparer is not null)
                return comparer.Equals(leftValue, rightValue);
            return EqualityComparer<T>.Default.Equals(leftValue, rightValue);
        }

        // An untyped comparer that is not IEqualityComparer<T> becomes null here, so SequenceEqual
        // then uses the default element comparer.
        if (rightItems is not null && leftItems is not null
            && leftItems.SequenceEqual(rightItems, comparer as IEqualityComparer<T>))
            return true;

        // A missing or empty left list matches only a missing or empty right list; a non-empty
        // left list against a missing or different right list is unequal.
        if (leftItems is null || leftItems.Count == 0)
            return (rightItems?.Count ?? 0) == 0;

        return false;
    }
}
