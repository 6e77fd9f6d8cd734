using System;
using System.Collections.Generic;

public static class EnumerableHelpers
{
    /// <summary>
    /// Перемешивает элементы списка внутри диапазона на месте (Фишер — Йейтс) и возвращает тот же список.
    /// </summary>
    public static IList<T> Shuffle<T>(IList<T> items, IndexRange<int> range = default, Random random = null)
    {
        if (items == null || !range.TryResolve(items.Count, out int first, out int last, out _))
            return items;

        random ??= Random.Shared;

        for (int i = last; i > first; i--)
        {
            int j = random.Next(first, i + 1);
            (items[i], items[j]) = (items[j], items[i]);
        }

        return items;
    }
}
