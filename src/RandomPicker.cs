using System;
using System.Collections.Generic;
using System.Linq;

/// <summary>Picks items at random.</summary>
public static class RandomPicker
{
    /// <summary>One of <paramref name="items"/> at random, or <paramref name="fallback"/> when there are none.</summary>
    public static T PickOrDefault<T>(IEnumerable<T> items, T fallback)
    {
        var list = items as IReadOnlyList<T> ?? items?.ToList();
        return list is null || list.Count == 0 ? fallback : list[Random.Shared.Next(list.Count)];
    }
}
